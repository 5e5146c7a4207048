// Stand-in for the ActiveX web browser wrapper (a host program, not rebuilt here). It is an
// ordinary Control rather than an AxHost, which Mono cannot host: it takes what its form sets and
// calls, loads no page and shows the address it was last sent to.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private ContainerControl m_ContainingControl;
		private AxHost.State m_OcxState;

		/// <summary>The form that hosts the browser.</summary>
		public ContainerControl ContainingControl
		{
			get { return m_ContainingControl; }
			set { m_ContainingControl = value; }
		}

		/// <summary>The control's saved state; kept as it is given.</summary>
		public AxHost.State OcxState
		{
			get { return m_OcxState; }
			set { m_OcxState = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Takes the address as the current page; the other arguments are not used.</summary>
		public void Navigate( string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers )
		{
			Text = URL;
		}

		protected override void OnTextChanged( EventArgs e )
		{
			base.OnTextChanged( e );
			Invalidate();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			TextRenderer.DrawText( e.Graphics, Text, Font, ClientRectangle, ForeColor );
		}
	}
}
