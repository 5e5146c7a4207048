/*
 * Draws a gradient preview bitmap for one gradient style and variant between two colors. When
 * alpha is enabled and either color is translucent, it builds a preview bitmap that keeps the
 * alpha. Otherwise it forces both colors opaque and fills a plain 32-bit ARGB bitmap. SetAlpha
 * rewrites the alpha of both colors, so the next request draws with the new transparency.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	internal class GradientPanel : BitmapPanel
	{
		protected GradientStyle   m_nGradientStyle;
		protected GradientVariant m_nGradientVariant;
		protected Color           m_BeginColor;
		protected Color           m_EndColor;

		public GradientPanel( ImageSelector imageSelector, int nDistanceFromBorder, GradientStyle gradientStyle, GradientVariant gradientVariant, Color beginColor, Color endColor ) 
			:base( imageSelector, nDistanceFromBorder )
		{
			m_nGradientStyle   = gradientStyle;
			m_nGradientVariant = gradientVariant;
			m_BeginColor       = beginColor;
			m_EndColor         = endColor;
		}


		protected override void OnRequestBitmap( Size szBitmapSize )
		{
			// The previous bitmap is released before a new one replaces it.
			if ( m_Bitmap != null )
				m_Bitmap.Dispose();

			GradientFill gradientFill;

			// Example: with alpha enabled and a begin color of alpha 128, the first branch runs;
			// if both alphas are 255 or alpha is disabled, the second runs.
			if ( m_bEnableAlphaChannel 
				&& (m_BeginColor.A != 255 || m_EndColor.A != 255) )
			{
				gradientFill = new GradientFill( m_nGradientStyle, m_nGradientVariant, m_BeginColor, m_EndColor );
				
				m_Bitmap = gradientFill.CreatePreviewBitmap( szBitmapSize, true );
			}
			else
			{
				// FromArgb(255, c) keeps the RGB of c and sets full opacity.
				gradientFill = new GradientFill( m_nGradientStyle, m_nGradientVariant, Color.FromArgb( 255, m_BeginColor ), Color.FromArgb( 255, m_EndColor ) );

				m_Bitmap = gradientFill.GetBitmap( szBitmapSize,	PixelFormat.Format32bppArgb );
			}

		}

		public override object Clone()
		{
			// MemberwiseClone copies the bitmap reference, so it is cleared to keep the clone from
			// sharing this panel's bitmap.
			GradientPanel gradientPanel = (GradientPanel)this.MemberwiseClone();

			if ( gradientPanel.m_Bitmap != null )
				gradientPanel.m_Bitmap = null;

			return gradientPanel;
		}

		public override void SetAlpha( int nAlpha )
		{
			// Only the alpha changes; the RGB of both colors is kept.
			m_BeginColor = Color.FromArgb( nAlpha , m_BeginColor );
			m_EndColor = Color.FromArgb( nAlpha, m_EndColor );

			Clear();
		}

	}
}
