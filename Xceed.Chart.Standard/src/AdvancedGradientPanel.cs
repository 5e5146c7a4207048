/*
 * Shows a preview image of an AdvancedGradientFill inside a BitmapPanel, rendered only when the
 * base painting code asks for a bitmap. The alias and gallery-storage flag are just held here for
 * callers. SetAlpha changes the fill's background alpha and drops the cached bitmap so the next
 * paint renders it again.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using Xceed.Chart.GraphicsCore;


namespace Xceed.Chart.Standard
{
	internal class AdvancedGradientPanel : BitmapPanel
	{
		protected bool m_bStoreInGallery;
		protected string m_sAlias;
		protected AdvancedGradientFill m_AdvancedGradientDescription;

		public AdvancedGradientPanel(ImageSelector imageSelector, int nDistanceFromBorder, AdvancedGradientFill advancedGradientDescription)
			: base(imageSelector, nDistanceFromBorder)
		{
			m_AdvancedGradientDescription = advancedGradientDescription;
			m_bStoreInGallery = false;
			m_sAlias = "";
		}

		public AdvancedGradientFill AdvancedGradientDescription
		{
			get
			{
				return m_AdvancedGradientDescription;
			}
			set
			{
				m_AdvancedGradientDescription = value;
			}
		}

		public bool StoreInGallery
		{
			get
			{
				return m_bStoreInGallery;
			}
			set
			{
				m_bStoreInGallery = value;
			}
		}

		public string Alias
		{
			get
			{
				return m_sAlias;
			}
			set
			{
				m_sAlias = value;
			}
		}

		protected override void OnRequestBitmap(Size szBitmapSize)
		{
			if (m_Bitmap != null)
				m_Bitmap.Dispose();

			// If the alpha channel is enabled, we have to filter AdvancedGradientDescription that
			// are not completely opaque.

			if ( this.m_bEnableAlphaChannel && m_AdvancedGradientDescription.BackgroundColor.A != 255 )
			{
				// With the alpha channel enabled and a background that is not fully opaque, the
				// preview is made from the fill itself so its transparency is kept.
				m_Bitmap = m_AdvancedGradientDescription.CreatePreviewBitmap(szBitmapSize, false);
			}
			else
			{
				// Otherwise a clone is rendered with the background alpha forced to 255, so the
				// panel's own fill keeps its alpha; for example alpha 128 becomes 255 only in the
				// copy.
				AdvancedGradientFill advancedGradientDescriptionCopy = (AdvancedGradientFill)m_AdvancedGradientDescription.Clone();
				advancedGradientDescriptionCopy.BackgroundColor = Color.FromArgb(255, advancedGradientDescriptionCopy.BackgroundColor);

				m_Bitmap = advancedGradientDescriptionCopy.GetBitmap(szBitmapSize, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			}
		}

		public override object Clone()
		{
			AdvancedGradientPanel panelCopy = (AdvancedGradientPanel)base.MemberwiseClone();
			
			// No need to clone the bitmap, because it will be recalculated only when needed, but everything else must be cloned.
			panelCopy.m_Bitmap = null;
			// The fill is deep-copied so a later SetAlpha on the copy leaves this panel's fill
			// unchanged.
			panelCopy.m_AdvancedGradientDescription = m_AdvancedGradientDescription == null ? null : (AdvancedGradientFill)m_AdvancedGradientDescription.Clone();

			return panelCopy;
		}

		public override void SetAlpha(int nAlpha)
		{
			m_AdvancedGradientDescription.BackgroundColor = Color.FromArgb(nAlpha, m_AdvancedGradientDescription.BackgroundColor);
			// Clear disposes the cached bitmap, so the next paint calls OnRequestBitmap with the
			// new alpha.
			this.Clear();
		}

		protected override bool IsBitmapSizeRelevant()
		{
			// Returning false means an existing bitmap is stretched to any panel size and is only
			// rebuilt after Clear.
			return false;
		}
	}
}
