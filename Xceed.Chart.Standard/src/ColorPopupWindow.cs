using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Palettes the colour popup can show.
	/// </summary>
	public enum ColorSelectMode
	{
		Standard
	}

	/// <summary>
	/// Colour popup of a colour button: opens the colour selection form under the button and
	/// raises ColorChanged when the user picks a colour.
	/// </summary>
	internal class ColorPopupWindow
	{
		public event EventHandler ColorChanged;
		public event EventHandler WindowPopup;

		public ColorSelectMode ColorMode
		{
			get { return m_nColorMode; }
			set { m_nColorMode = value; }
		}

		public Color Color
		{
			get { return m_Color; }
		}

		public bool Visible
		{
			get { return m_Form != null; }
		}

		/// <summary>
		/// Sets the colour the popup starts from, without raising ColorChanged.
		/// </summary>
		public void InitColor( Color color )
		{
			m_Color = color;
		}

		/// <summary>
		/// Shows the popup below the owner's screen rectangle until the user picks or cancels.
		/// </summary>
		public void ShowPopupWindow( Rectangle rectOwner, Control owner )
		{
			if ( WindowPopup != null )
				WindowPopup( this, EventArgs.Empty );

			m_Form = new ColorSelectForm( new Point( rectOwner.Left, rectOwner.Bottom ), m_Color );

			try
			{
				if ( m_Form.ShowDialog( owner ) == DialogResult.OK )
				{
					m_Color = m_Form.Color;

					if ( ColorChanged != null )
						ColorChanged( this, EventArgs.Empty );
				}
			}
			finally
			{
				m_Form.Dispose();
				m_Form = null;
			}
		}

		public void HidePopupWindow()
		{
			if ( m_Form != null )
				m_Form.Close();
		}

		protected ColorSelectMode m_nColorMode;
		protected Color m_Color;
		protected ColorSelectForm m_Form;
	}
}
