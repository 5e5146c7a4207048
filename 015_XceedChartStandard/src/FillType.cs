using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// A fill that paints itself into a bitmap: GetBitmap gives the fill alone, CreatePreviewBitmap
	/// the fill over a checkerboard, so that transparency shows.
	/// </summary>
	public abstract class FillType : IDisposable
	{
		protected abstract void Paint( Graphics graphics, Rectangle rect );

		public Bitmap GetBitmap( Size size, PixelFormat pixelFormat )
		{
			Bitmap bitmap = new Bitmap( Math.Max( 1, size.Width ), Math.Max( 1, size.Height ), pixelFormat );

			using ( Graphics graphics = Graphics.FromImage( bitmap ) )
				Paint( graphics, new Rectangle( 0, 0, bitmap.Width, bitmap.Height ) );

			return bitmap;
		}

		public Bitmap CreatePreviewBitmap( Size size, bool bCheckerboard )
		{
			Bitmap bitmap = new Bitmap( Math.Max( 1, size.Width ), Math.Max( 1, size.Height ), PixelFormat.Format32bppArgb );

			using ( Graphics graphics = Graphics.FromImage( bitmap ) )
			{
				Rectangle rect = new Rectangle( 0, 0, bitmap.Width, bitmap.Height );

				if ( bCheckerboard )
				{
					using ( HatchBrush brush = new HatchBrush( System.Drawing.Drawing2D.HatchStyle.LargeCheckerBoard, Color.Gray, Color.White ) )
						graphics.FillRectangle( brush, rect );
				}

				Paint( graphics, rect );
			}

			return bitmap;
		}

		public virtual void Dispose()
		{
		}
	}

	/// <summary>
	/// Two-colour gradient in one of the gradient styles; the variant picks the colour order
	/// (variants 0 and 1) or a band in the middle (variants 2 and 3).
	/// </summary>
	public class GradientFill : FillType
	{
		public GradientFill( GradientStyle nStyle, GradientVariant nVariant, Color beginColor, Color endColor )
		{
			m_nStyle = nStyle;
			m_nVariant = nVariant;
			m_BeginColor = beginColor;
			m_EndColor = endColor;
		}

		protected override void Paint( Graphics graphics, Rectangle rect )
		{
			int nVariant = (int)m_nVariant;
			Color color1 = nVariant % 2 == 0 ? m_BeginColor : m_EndColor;
			Color color2 = nVariant % 2 == 0 ? m_EndColor : m_BeginColor;

			if ( m_nStyle == GradientStyle.FromCenter || m_nStyle == GradientStyle.FromCorner )
			{
				using ( GraphicsPath path = new GraphicsPath() )
				{
					path.AddRectangle( rect );

					using ( PathGradientBrush brush = new PathGradientBrush( path ) )
					{
						brush.CenterPoint = m_nStyle == GradientStyle.FromCenter ? new PointF( rect.Width / 2f, rect.Height / 2f ) : new PointF( 0, 0 );
						brush.CenterColor = color1;
						brush.SurroundColors = new Color[] { color2 };
						graphics.FillRectangle( brush, rect );
					}
				}
				return;
			}

			float fAngle = 0;

			if ( m_nStyle == GradientStyle.Horizontal )
				fAngle = 90;
			else if ( m_nStyle == GradientStyle.DiagonalUp )
				fAngle = -45;
			else if ( m_nStyle == GradientStyle.DiagonalDown )
				fAngle = 45;

			using ( LinearGradientBrush brush = new LinearGradientBrush( new Rectangle( rect.X - 1, rect.Y - 1, rect.Width + 2, rect.Height + 2 ), color1, color2, fAngle ) )
			{
				if ( nVariant >= 2 )
					brush.SetBlendTriangularShape( 0.5f );

				graphics.FillRectangle( brush, rect );
			}
		}

		protected GradientStyle m_nStyle;
		protected GradientVariant m_nVariant;
		protected Color m_BeginColor;
		protected Color m_EndColor;
	}

	/// <summary>
	/// Hatch pattern in a foreground (begin) and background (end) colour.
	/// </summary>
	public class PatternFill : FillType
	{
		public PatternFill( System.Drawing.Drawing2D.HatchStyle nHatchStyle, Color beginColor, Color endColor )
		{
			m_nHatchStyle = nHatchStyle;
			m_BeginColor = beginColor;
			m_EndColor = endColor;
		}

		protected override void Paint( Graphics graphics, Rectangle rect )
		{
			using ( HatchBrush brush = new HatchBrush( m_nHatchStyle, m_BeginColor, m_EndColor ) )
				graphics.FillRectangle( brush, rect );
		}

		protected System.Drawing.Drawing2D.HatchStyle m_nHatchStyle;
		protected Color m_BeginColor;
		protected Color m_EndColor;
	}

	/// <summary>
	/// An image stretched over the area; with the alpha channel on, it is drawn with the given
	/// alpha.
	/// </summary>
	public class ImageFill : FillType
	{
		public ImageFill( Bitmap bitmap, bool bEnableAlphaChannel, byte nAlpha )
		{
			m_Bitmap = bitmap;
			m_bEnableAlphaChannel = bEnableAlphaChannel;
			m_nAlpha = nAlpha;
		}

		protected override void Paint( Graphics graphics, Rectangle rect )
		{
			if ( m_Bitmap == null )
				return;

			using ( ImageAttributes attributes = new ImageAttributes() )
			{
				if ( m_bEnableAlphaChannel )
				{
					ColorMatrix matrix = new ColorMatrix();
					matrix.Matrix33 = m_nAlpha / 255f;
					attributes.SetColorMatrix( matrix );
				}

				graphics.DrawImage( m_Bitmap, rect, 0, 0, m_Bitmap.Width, m_Bitmap.Height, GraphicsUnit.Pixel, attributes );
			}
		}

		/// <summary>
		/// The bitmap stays the caller's; only the reference is dropped.
		/// </summary>
		public override void Dispose()
		{
			m_Bitmap = null;
		}

		protected Bitmap m_Bitmap;
		protected bool m_bEnableAlphaChannel;
		protected byte m_nAlpha;
	}
}
