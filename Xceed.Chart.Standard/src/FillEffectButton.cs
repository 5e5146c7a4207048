/*
 * Draws a fill preview on an owner-drawn button and opens the fill editor when clicked. The
 * preview bitmap is built lazily in OnPaint at the current draw rectangle's size and kept until
 * Refresh disposes it, so a new fill or size shows only after Refresh. Assigning FillEffect or
 * confirming the editor raises FillEffectChanged and then refreshes.
 */
using System;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.Standard
{
	
	
	/// <summary>
	/// A button that is owner-drawed with an Xceed.Chart.FillEffect visual
	/// </summary>
	internal class FillEffectButton : BaseOwnerDrawButton
	{
		public FillEffectButton()
		{
			ButtonImageType = ButtonImageType.None;
			m_bDrawImageBoundRect = true;

			 m_FillEffect = new FillEffect();
		}

		#region properties

		public override void Refresh()
		{
			ClearBitmap();
			base.Refresh ();
		}

		public FillEffect FillEffect
		{
			get { return m_FillEffect; }
			set
			{
				m_FillEffect = value;
				OnFillEffectChanged();
				Refresh();
			}
		}
		
		protected void OnFillEffectChanged()
		{
			if ( FillEffectChanged == null )
				return;
			FillEffectChanged( this, null );
		}

		protected void ClearBitmap()
		{
			if(m_BitmapPreview != null)
			{
				m_BitmapPreview.Dispose();
				m_BitmapPreview = null;
			}
		}

		#endregion

		#region events
		
		public event EventHandler FillEffectChanged;

		#endregion

		#region methods
		
		protected override void OnPaint(Object sender, PaintEventArgs e)
		{
			Graphics gr = e.Graphics;
			Rectangle rect = GetDrawRectangle();
				
			if(m_FillEffect != null)
			{
				// Reuses the cached preview; Refresh clears it so the next paint rebuilds it.
				if(m_BitmapPreview == null)
					m_BitmapPreview = m_FillEffect.CreatePreviewBitmap(rect.Size);

				gr.DrawImage(m_BitmapPreview, rect );
			}
			
			base.OnPaint (sender, e);
		}
		
		protected override void OnClick(object sender, EventArgs e)
		{
			// ShowEditor already copies the edited fill into m_FillEffect; on Cancel the event is
			// not raised and nothing is repainted.
			if ( ! m_FillEffect.ShowEditor(FormStartPosition.CenterParent, new Point(0,0)) )
				return;

			OnFillEffectChanged();
			Refresh();
		}
		#endregion

		#region private/protected members
		
		protected FillEffect m_FillEffect;
		protected Bitmap m_BitmapPreview;


		#endregion

	}
	
}
