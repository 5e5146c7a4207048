// Stands in for the chart rendering engine: the fills that paint a fill effect into a bitmap
// (solid, gradient, pattern, image, advanced gradient), texture mapping, image filters, material,
// and the enumerations of the appearance objects.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Xceed.Chart.Graphics2D.Renderer2D;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.GraphicsCore
{
	public enum ImageFrameType
	{
		iftStandardFrame, iftEmbed, iftRounded
	}

	public enum LightSourceType
	{
		Directional = 0, DirectionalLightSource = 0,
		Positional = 1
	}

	public enum TextType
	{
		Simple, XMLFormatted
	}

	public enum AGPointShape
	{
		ELLIPTIC, RECTANGULAR, LINEAR
	}

	/// <summary>
	/// A color with its components as fractions from 0 to 1.
	/// </summary>
	[Serializable]
	public struct RGBAColor
	{
		public float R;
		public float G;
		public float B;
		public float A;

		public RGBAColor( Color color ) : this()
		{
			Color = color;
		}

		public Color Color
		{
			get { return System.Drawing.Color.FromArgb( ToByte( A ), ToByte( R ), ToByte( G ), ToByte( B ) ); }
			set
			{
				R = value.R / 255f;
				G = value.G / 255f;
				B = value.B / 255f;
				A = value.A / 255f;
			}
		}

		internal static int ToByte( float f )
		{
			return ( int )Math.Round( Math.Max( 0, Math.Min( 1, f ) ) * 255 );
		}
	}

	/// <summary>
	/// A solid fill; the other fills derive from it.
	/// </summary>
	[Serializable]
	public class FillType : IDisposable
	{
		protected Color m_Color;

		public FillType()
			: this( Color.White )
		{
		}

		public FillType( Color color )
		{
			m_Color = color;
		}

		protected virtual void Paint( Graphics graphics, Rectangle rect )
		{
			using ( Brush brush = new SolidBrush( m_Color ) )
				graphics.FillRectangle( brush, rect );
		}

		/// <summary>
		/// A bitmap of the given size painted with the fill.
		/// </summary>
		public Bitmap GetBitmap( Size size, PixelFormat format )
		{
			Bitmap bitmap = new Bitmap( Math.Max( size.Width, 1 ), Math.Max( size.Height, 1 ), format );
			using ( Graphics graphics = Graphics.FromImage( bitmap ) )
				Paint( graphics, new Rectangle( 0, 0, bitmap.Width, bitmap.Height ) );
			return bitmap;
		}

		/// <summary>
		/// The preview of the fill; with bOpaque the colors lose their transparency.
		/// </summary>
		public Bitmap CreatePreviewBitmap( Size size, bool bOpaque )
		{
			Bitmap bitmap = GetBitmap( size, PixelFormat.Format32bppArgb );
			if ( !bOpaque )
				return bitmap;
			Bitmap opaque = new Bitmap( bitmap.Width, bitmap.Height, PixelFormat.Format24bppRgb );
			using ( Graphics graphics = Graphics.FromImage( opaque ) )
			{
				graphics.Clear( Color.White );
				graphics.DrawImage( bitmap, 0, 0, bitmap.Width, bitmap.Height );
			}
			bitmap.Dispose();
			return opaque;
		}

		public virtual void Dispose()
		{
		}
	}

	public class GradientFill : FillType
	{
		private GradientStyle m_Style;
		private GradientVariant m_Variant;
		private Color m_EndColor;

		public GradientFill( GradientStyle style, GradientVariant variant, Color beginColor, Color endColor )
			: base( beginColor )
		{
			m_Style = style;
			m_Variant = variant;
			m_EndColor = endColor;
		}

		internal static LinearGradientMode GetMode( GradientStyle style )
		{
			switch ( style )
			{
				case GradientStyle.Vertical: return LinearGradientMode.Vertical;
				case GradientStyle.DiagonalUp: return LinearGradientMode.BackwardDiagonal;
				case GradientStyle.DiagonalDown:
				case GradientStyle.FromCorner: return LinearGradientMode.ForwardDiagonal;
			}
			return LinearGradientMode.Horizontal;
		}

		protected override void Paint( Graphics graphics, Rectangle rect )
		{
			Color begin = m_Color, end = m_EndColor;
			// the even variants run the other way
			if ( m_Variant == GradientVariant.Variant2 || m_Variant == GradientVariant.Variant4 )
			{
				begin = m_EndColor;
				end = m_Color;
			}
			if ( m_Style == GradientStyle.FromCenter )
			{
				using ( GraphicsPath path = new GraphicsPath() )
				{
					path.AddEllipse( rect );
					using ( PathGradientBrush brush = new PathGradientBrush( path ) )
					{
						brush.CenterColor = begin;
						brush.SurroundColors = new Color[] { end };
						graphics.Clear( end );
						graphics.FillRectangle( brush, rect );
					}
				}
				return;
			}
			using ( Brush brush = new LinearGradientBrush( rect, begin, end, GetMode( m_Style ) ) )
				graphics.FillRectangle( brush, rect );
		}
	}

	public class PatternFill : FillType
	{
		private HatchStyle m_Hatch;
		private Color m_BackColor;

		public PatternFill( HatchStyle hatch, Color foreColor, Color backColor )
			: base( foreColor )
		{
			m_Hatch = hatch;
			m_BackColor = backColor;
		}

		protected override void Paint( Graphics graphics, Rectangle rect )
		{
			using ( Brush brush = new HatchBrush( m_Hatch, m_Color, m_BackColor ) )
				graphics.FillRectangle( brush, rect );
		}
	}

	public class ImageFill : FillType
	{
		private Image m_Image;
		private bool m_bAlpha;
		private byte m_nAlpha;

		public ImageFill( Image image, bool bEnableAlpha, byte nAlpha )
		{
			m_Image = image;
			m_bAlpha = bEnableAlpha;
			m_nAlpha = nAlpha;
		}

		protected override void Paint( Graphics graphics, Rectangle rect )
		{
			if ( m_Image == null )
				return;
			ImageAttributes attributes = new ImageAttributes();
			if ( m_bAlpha )
			{
				ColorMatrix matrix = new ColorMatrix();
				matrix.Matrix33 = m_nAlpha / 255f;
				attributes.SetColorMatrix( matrix );
			}
			graphics.DrawImage( m_Image, rect, 0, 0, m_Image.Width, m_Image.Height, GraphicsUnit.Pixel, attributes );
		}
	}

	[Serializable]
	public class AdvancedGradientPoint : ICloneable
	{
		public Color Color;
		public float X;
		public float Y;
		public float Angle;
		public float Intensity;
		public AGPointShape Shape;

		public AdvancedGradientPoint()
			: this( Color.White, 50, 50, 0, 50, AGPointShape.ELLIPTIC )
		{
		}

		public AdvancedGradientPoint( Color color, float x, float y, float angle, float intensity, AGPointShape shape )
		{
			Color = color;
			X = x;
			Y = y;
			Angle = angle;
			Intensity = intensity;
			Shape = shape;
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}

	/// <summary>
	/// A background color lit by points; each point spreads its color around its position (in
	/// percent of the size) over Intensity percent of the size.
	/// </summary>
	[Serializable]
	public class AdvancedGradientFill : FillType, ICloneable
	{
		public ArrayList Points;

		public AdvancedGradientFill()
			: base( Color.Black )
		{
			Points = new ArrayList();
		}

		public Color BackgroundColor
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public object Clone()
		{
			AdvancedGradientFill copy = new AdvancedGradientFill();
			copy.m_Color = m_Color;
			foreach ( AdvancedGradientPoint point in Points )
				copy.Points.Add( point.Clone() );
			return copy;
		}

		public void SetPredefindedAdvancedGradient( AdvancedGradientScheme scheme, int nVariant )
		{
			Points.Clear();
			switch ( scheme )
			{
				case AdvancedGradientScheme.WhiteOnBlack:
					m_Color = Color.Black;
					Points.Add( new AdvancedGradientPoint( Color.White, 50, 50, 0, 50, AGPointShape.ELLIPTIC ) );
					break;
				case AdvancedGradientScheme.FromTopLeft:
					m_Color = Color.Navy;
					Points.Add( new AdvancedGradientPoint( Color.White, 0, 0, 0, 80, AGPointShape.ELLIPTIC ) );
					break;
				default:
					m_Color = Color.DarkRed;
					Points.Add( new AdvancedGradientPoint( Color.Yellow, 30, 30, 0, 60, AGPointShape.ELLIPTIC ) );
					Points.Add( new AdvancedGradientPoint( Color.Orange, 70, 70, 0, 40, AGPointShape.ELLIPTIC ) );
					break;
			}
			// the variant moves the points round the centre
			foreach ( AdvancedGradientPoint point in Points )
			{
				for ( int i = 0; i < ( nVariant & 3 ); i++ )
				{
					float x = point.X;
					point.X = 100 - point.Y;
					point.Y = x;
				}
			}
		}

		protected override void Paint( Graphics graphics, Rectangle rect )
		{
			graphics.Clear( m_Color );
			foreach ( AdvancedGradientPoint point in Points )
			{
				float cx = rect.Left + rect.Width * point.X / 100f;
				float cy = rect.Top + rect.Height * point.Y / 100f;
				float rx = Math.Max( rect.Width * point.Intensity / 100f, 1 );
				float ry = Math.Max( rect.Height * point.Intensity / 100f, 1 );
				using ( GraphicsPath path = new GraphicsPath() )
				{
					if ( point.Shape == AGPointShape.ELLIPTIC )
						path.AddEllipse( cx - rx, cy - ry, 2 * rx, 2 * ry );
					else
						path.AddRectangle( new RectangleF( cx - rx, cy - ry, 2 * rx, 2 * ry ) );
					using ( PathGradientBrush brush = new PathGradientBrush( path ) )
					{
						brush.CenterColor = point.Color;
						brush.SurroundColors = new Color[] { Color.FromArgb( 0, point.Color ) };
						graphics.FillPath( brush, path );
					}
				}
			}
		}
	}

	/// <summary>
	/// How a texture is laid on a surface.
	/// </summary>
	[Serializable]
	public class FillEffectMapping : ICloneable
	{
		public MapMode MapMode;
		public MapLayout MapLayout;
		public float HorizontalScale;
		public float VerticalScale;

		public FillEffectMapping()
		{
			MapMode = MapMode.Plain;
			MapLayout = MapLayout.Stretch;
			HorizontalScale = 1;
			VerticalScale = 1;
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}

	[Serializable]
	public class ImageFiltersCollection : RebindableArrayList, ICloneable
	{
		public ImageFiltersCollection()
			: base( typeof( Filter ) )
		{
		}

		public override object Clone()
		{
			ImageFiltersCollection copy = new ImageFiltersCollection();
			foreach ( Filter filter in this )
				copy.AddNoRebind( filter.Clone() );
			return copy;
		}

		/// <summary>
		/// The largest room any of the filters needs around the picture.
		/// </summary>
		public SizeF GetMaxRequiredExtraBitmapSize()
		{
			SizeF size = SizeF.Empty;
			foreach ( Filter filter in this )
			{
				SizeF extra = filter.GetRequiredExtraBitmapSize();
				size = new SizeF( Math.Max( size.Width, extra.Width ), Math.Max( size.Height, extra.Height ) );
			}
			return size;
		}
	}
}

namespace Xceed.Chart.Graphics2D.Renderer2D
{
	using Xceed.Chart.GraphicsCore;

	/// <summary>
	/// A filter applied to the bitmap of a fill; it needs room around the picture.
	/// </summary>
	[Serializable]
	public abstract class Filter : ICloneable
	{
		public int m_nSize = 4;

		public abstract ImageFilterType GetFilterType();

		public virtual SizeF GetRequiredExtraBitmapSize()
		{
			return new SizeF( 2 * m_nSize, 2 * m_nSize );
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}

	[Serializable]
	public class BlurFilter : Filter
	{
		public override ImageFilterType GetFilterType() { return ImageFilterType.Blur; }
	}

	[Serializable]
	public class GlowFilter : Filter
	{
		public override ImageFilterType GetFilterType() { return ImageFilterType.Glow; }
	}

	[Serializable]
	public class LightingFilter : Filter
	{
		public override ImageFilterType GetFilterType() { return ImageFilterType.Lighting; }

		public override SizeF GetRequiredExtraBitmapSize()
		{
			return SizeF.Empty;
		}
	}

	[Serializable]
	public class BevelAndEmbossFilter : Filter
	{
		public override ImageFilterType GetFilterType() { return ImageFilterType.BevelAndEmboss; }

		public override SizeF GetRequiredExtraBitmapSize()
		{
			return SizeF.Empty;
		}
	}

}

namespace Xceed.Chart.GeneralUtilities
{
	using Xceed.Chart.GraphicsCore;

	/// <summary>
	/// The light reflecting properties of a surface.
	/// </summary>
	[Serializable]
	public class Material : ICloneable
	{
		public RGBAColor Ambient;
		public RGBAColor Diffuse;
		public RGBAColor Specular;
		public RGBAColor Emissive;
		public float Shininess;

		public Material()
		{
			Ambient = new RGBAColor( Color.FromArgb( 255, 51, 51, 51 ) );
			Diffuse = new RGBAColor( Color.FromArgb( 255, 204, 204, 204 ) );
			Specular = new RGBAColor( Color.Black );
			Emissive = new RGBAColor( Color.Black );
		}

		/// <summary>
		/// Sets ambient and diffuse to the color with the given components in the range 0 to 1.
		/// </summary>
		public void SetAmbientDiffuse( float r, float g, float b, float a )
		{
			Color color = Color.FromArgb( RGBAColor.ToByte( a ), RGBAColor.ToByte( r ), RGBAColor.ToByte( g ), RGBAColor.ToByte( b ) );
			Ambient.Color = color;
			Diffuse.Color = color;
		}

		public object Clone()
		{
			Material copy = ( Material )MemberwiseClone();
			copy.Ambient = new RGBAColor( Ambient.Color );
			copy.Diffuse = new RGBAColor( Diffuse.Color );
			copy.Specular = new RGBAColor( Specular.Color );
			copy.Emissive = new RGBAColor( Emissive.Color );
			return copy;
		}
	}
}

namespace Xceed.Chart.Geometry
{
	/// <summary>
	/// Point transformations in the plane.
	/// </summary>
	public sealed class GeometryObject
	{
		private GeometryObject()
		{
		}

		/// <summary>
		/// Rotates the points by fAngle radians around center.
		/// </summary>
		public static void RotatePointsAt( PointF[] points, float fAngle, PointF center )
		{
			double cos = Math.Cos( fAngle ), sin = Math.Sin( fAngle );
			for ( int i = 0; i < points.Length; i++ )
			{
				double dx = points[ i ].X - center.X, dy = points[ i ].Y - center.Y;
				points[ i ] = new PointF( ( float )( center.X + dx * cos - dy * sin ), ( float )( center.Y + dx * sin + dy * cos ) );
			}
		}

		public static void TranslatePoints( PointF[] points, float dx, float dy )
		{
			for ( int i = 0; i < points.Length; i++ )
				points[ i ] = new PointF( points[ i ].X + dx, points[ i ].Y + dy );
		}
	}
}
