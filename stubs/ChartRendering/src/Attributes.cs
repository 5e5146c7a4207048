// Stands in for the chart rendering engine: the appearance objects (fill, line, shadow, text,
// frames, backplane, background, lights, view) that the chart's Standard classes derive from. They
// hold the state the subclasses set and read; the GDI device draws from it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Xceed.Chart.GeneralUtilities;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.GraphicsCore
{
	/// <summary>
	/// Base of the rebindable appearance objects: copies through the replicator and passes
	/// rebinding on to its child fields.
	/// </summary>
	[Serializable]
	public class RebindableObjectBase : ICloneable, IRebindable
	{
		public virtual object Clone()
		{
			return new ReflectorReplicator().Replicate( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			new ReflectorReplicator().UpdateBackpointers( this, parent );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			new ReflectorReplicator().ClearBackpointers( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			new ReflectorReplicator().CreateNonSerializedObjects( this );
		}

		/// <summary>
		/// Takes the values of the public fields that type declares from source, with copies of
		/// the objects among them.
		/// </summary>
		protected void CopyFields( RebindableObjectBase source, Type type )
		{
			foreach ( System.Reflection.FieldInfo field in type.GetFields( System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly ) )
			{
				object value = field.GetValue( source );
				field.SetValue( this, value is ICloneable ? ( ( ICloneable )value ).Clone() : value );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return null;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
		}
	}

	[Serializable]
	public class FillEffectBase : RebindableObjectBase
	{
		public FillEffectType m_nType;
		public Color m_Color1;
		public Color m_Color2;
		public GradientStyle m_nGradientStyle;
		public GradientVariant m_nGradientVariant;
		public HatchStyle m_nHatchStyle;
		public string m_sImageFileName;
		public Bitmap m_Bitmap;
		public AdvancedGradientFill m_AdvancedGradient;
		public Material m_Material;
		public FillEffectMapping m_Mapping;
		public ImageFiltersCollection m_ImageFiltersCollection;
		[NonSerialized]
		public int m_nFastKey;
		[NonSerialized]
		private Image m_LoadedImage;
		[NonSerialized]
		private string m_sLoadedImageFileName;

		public FillEffectBase()
			: this( Color.White )
		{
		}

		public FillEffectBase( Color color )
		{
			m_nType = FillEffectType.SolidColor;
			m_Color1 = color;
			m_Color2 = Color.White;
			m_Material = new Material();
			m_Material.Diffuse.Color = color;
			m_Mapping = new FillEffectMapping();
		}

		public bool HasImageFilters()
		{
			return m_ImageFiltersCollection != null && m_ImageFiltersCollection.Count > 0;
		}

		/// <summary>
		/// True when the fill lets what is behind it show through.
		/// </summary>
		public bool IsTransparent()
		{
			switch ( m_nType )
			{
				case FillEffectType.Gradient:
				case FillEffectType.Pattern:
					return m_Color1.A < 255 || m_Color2.A < 255;
				default:
					return m_Material.Diffuse.Color.A < 255;
			}
		}

		/// <summary>
		/// The fill that paints this effect into a bitmap.
		/// </summary>
		public FillType GetFillType()
		{
			switch ( m_nType )
			{
				case FillEffectType.Gradient:
					return new GradientFill( m_nGradientStyle, m_nGradientVariant, m_Color1, m_Color2 );
				case FillEffectType.Pattern:
					return new PatternFill( m_nHatchStyle, m_Color1, m_Color2 );
				case FillEffectType.Image:
					return new ImageFill( GetImage(), false, 255 );
				case FillEffectType.AdvancedGradient:
					if ( m_AdvancedGradient != null )
						return ( AdvancedGradientFill )m_AdvancedGradient.Clone();
					break;
			}
			return new FillType( m_Material.Diffuse.Color );
		}

		public void SetSolidColor( Color color )
		{
			SetSolidColorNH( color );
		}

		public void SetGradient( GradientStyle gradientStyle, GradientVariant gradientVariant, Color beginColor, Color endColor )
		{
			SetGradientNH( gradientStyle, gradientVariant, beginColor, endColor );
		}

		public void SetImage( string sImageFileName )
		{
			SetImageNH( sImageFileName );
		}

		public void SetBitmap( Bitmap bitmap )
		{
			BeginFill( FillEffectType.Image );
			m_sImageFileName = null;
			m_Bitmap = bitmap;
		}

		public void SetPattern( HatchStyle hatchStyle, Color beginColor, Color endColor )
		{
			SetPatternNH( hatchStyle, beginColor, endColor );
		}

		// the NH variants change the fill without recording history
		public void SetSolidColorNH( Color color )
		{
			m_nType = FillEffectType.SolidColor;
			m_Material.Diffuse.Color = color;
			m_Material.Ambient.Color = color;
			m_nFastKey = 0;
		}

		public void SetGradientNH( GradientStyle gradientStyle, GradientVariant gradientVariant, Color beginColor, Color endColor )
		{
			BeginFill( FillEffectType.Gradient );
			m_nGradientStyle = gradientStyle;
			m_nGradientVariant = gradientVariant;
			m_Color1 = beginColor;
			m_Color2 = endColor;
		}

		public void SetImageNH( string sImageFileName )
		{
			BeginFill( FillEffectType.Image );
			m_sImageFileName = sImageFileName;
			m_Bitmap = null;
		}

		public void SetPatternNH( HatchStyle hatchStyle, Color beginColor, Color endColor )
		{
			BeginFill( FillEffectType.Pattern );
			m_nHatchStyle = hatchStyle;
			m_Color1 = beginColor;
			m_Color2 = endColor;
		}

		/// <summary>
		/// A fill that takes its colors from its own settings: plain mapping and a white material.
		/// </summary>
		private void BeginFill( FillEffectType type )
		{
			m_nType = type;
			m_Mapping = new FillEffectMapping();
			m_Material.SetAmbientDiffuse( 1, 1, 1, 1 );
			m_nFastKey = 0;
		}

		/// <summary>
		/// The image of an image fill: the bitmap, or the picture in the image file; null without
		/// either.
		/// </summary>
		public Image GetImage()
		{
			if ( m_Bitmap != null )
				return m_Bitmap;
			if ( m_sImageFileName == null || !System.IO.File.Exists( m_sImageFileName ) )
				return null;
			if ( m_LoadedImage == null || m_sLoadedImageFileName != m_sImageFileName )
			{
				m_LoadedImage = Image.FromFile( m_sImageFileName );
				m_sLoadedImageFileName = m_sImageFileName;
			}
			return m_LoadedImage;
		}

		/// <summary>
		/// A brush that paints this fill over rect.
		/// </summary>
		public Brush CreateBrush( RectangleF rect )
		{
			switch ( m_nType )
			{
				case FillEffectType.Gradient:
					if ( rect.Width > 0 && rect.Height > 0 )
						return new LinearGradientBrush( rect, m_Color1, m_Color2, GradientFill.GetMode( m_nGradientStyle ) );
					break;
				case FillEffectType.Pattern:
					return new HatchBrush( m_nHatchStyle, m_Color1, m_Color2 );
				case FillEffectType.Image:
					Image image = GetImage();
					if ( image != null )
						return new TextureBrush( image, WrapMode.Tile );
					break;
			}
			return new SolidBrush( m_Material.Diffuse.Color );
		}
	}

	[Serializable]
	public class LinePropertiesBase : RebindableObjectBase
	{
		public Color m_Color;
		public int m_nWidth;
		public int m_nPattern;
		public int m_nFactor;

		public LinePropertiesBase()
			: this( 1, Color.Black )
		{
		}

		public LinePropertiesBase( int nWidth, Color color )
			: this( nWidth, color, ( int )LinePattern.Solid, 1 )
		{
		}

		public LinePropertiesBase( int nWidth, Color color, int nPattern, int nFactor )
		{
			m_nWidth = nWidth;
			m_Color = color;
			m_nPattern = nPattern;
			m_nFactor = nFactor;
		}

		/// <summary>
		/// False for a line that draws nothing: no width, no pattern or a transparent color.
		/// </summary>
		public bool CanRender()
		{
			return m_nWidth > 0 && m_nPattern != 0 && m_Color.A != 0;
		}

		public DashStyle DashStyleFromPattern( LinePattern pattern )
		{
			switch ( pattern )
			{
				case LinePattern.Solid: return DashStyle.Solid;
				case LinePattern.Dot: return DashStyle.Dot;
				case LinePattern.Dash: return DashStyle.Dash;
				case LinePattern.DashDot: return DashStyle.DashDot;
				case LinePattern.DashDotDot: return DashStyle.DashDotDot;
			}
			return DashStyle.Custom;
		}

		/// <summary>
		/// The dash array of a 16 bit stipple pattern (lowest bit first), each bit repeated nFactor
		/// times, in units of the pen width; it starts with a dash.
		/// </summary>
		public float[] CreateCustomLinePattern( int nWidth, int nFactor, int nPattern )
		{
			int nStart = 0;
			while ( nStart < 16 && ( ( nPattern >> nStart ) & 1 ) == 0 )
				nStart++;
			if ( nStart == 16 || ( nPattern & 0xFFFF ) == 0xFFFF )
				return new float[] { 1f, 0.0001f };

			ArrayList runs = new ArrayList();
			int bit = 1;
			int nRun = 0;
			for ( int i = 0; i < 16; i++ )
			{
				int current = ( nPattern >> ( ( nStart + i ) % 16 ) ) & 1;
				if ( current != bit )
				{
					runs.Add( nRun );
					bit = current;
					nRun = 0;
				}
				nRun++;
			}
			runs.Add( nRun );
			if ( runs.Count % 2 != 0 )
				runs.Add( 0 );

			float fUnit = ( float )Math.Max( nFactor, 1 ) / Math.Max( nWidth, 1 );
			float[] dashes = new float[ runs.Count ];
			for ( int i = 0; i < runs.Count; i++ )
				dashes[ i ] = Math.Max( ( int )runs[ i ] * fUnit, 0.0001f );
			return dashes;
		}

		public Pen CreatePen()
		{
			Pen pen = new Pen( m_Color, Math.Max( m_nWidth, 1 ) );
			DashStyle style = DashStyleFromPattern( ( LinePattern )m_nPattern );
			if ( m_nFactor == 1 && style != DashStyle.Custom )
				pen.DashStyle = style;
			else
				pen.DashPattern = CreateCustomLinePattern( m_nWidth, m_nFactor, m_nPattern );
			return pen;
		}
	}

	[Serializable]
	public class ShadowBase : RebindableObjectBase
	{
		public ShadowType m_nType;
		public Color m_Color;
		public PointF m_Offset;
		public float m_Scale;
		public SizeF m_ShadowArea;

		public ShadowBase()
		{
			m_nType = ShadowType.None;
			m_Color = Color.FromArgb( 128, 0, 0, 0 );
			m_Offset = new PointF( 2, 2 );
			m_Scale = 1;
			m_ShadowArea = new SizeF( 2, 2 );
		}

		/// <summary>
		/// The area an object drawn in rect covers once its shadow is added.
		/// </summary>
		public RectangleF GetInvalidRect( RectangleF rect, GraphicsDeviceBase device )
		{
			if ( m_nType == ShadowType.None )
				return rect;
			RectangleF shadow = rect;
			shadow.Offset( m_Offset );
			shadow.Inflate( m_ShadowArea );
			return RectangleF.Union( rect, shadow );
		}
	}

	[Serializable]
	public class TextBase : RebindableObjectBase
	{
		public TextType m_nTextType;
		public Font m_Font;
		public float m_fOrientation;
		public PointF m_Offset;
		public FillEffectBase m_FillEffect;
		public ShadowBase m_Shadow;
		public LinePropertiesBase m_Border;
		public int m_nTabSizeInSpaces;
		public bool m_bReplaceTabsWithSpaces;
		public BackplaneBase m_Backplane;
		public bool m_bTextOverlapsImage;
		public StringFormat m_StringFormat;
		[NonSerialized]
		public int m_nFastKey;

		public TextBase()
		{
			m_nTextType = TextType.Simple;
			m_Font = new Font( "Arial", 10 );
			m_StringFormat = new StringFormat();
			m_nTabSizeInSpaces = 4;
		}
	}

	[Serializable]
	public class StandardFrameBase : RebindableObjectBase
	{
		public LinePropertiesBase m_Border;
		public FrameBevelStyle m_nOuterStyle;
		public FrameBevelStyle m_nInnerStyle;
		public int m_nBevelWidth;
		public int m_nBevelDistance;
		public Color m_InnerLight;
		public Color m_InnerDark;
		public Color m_OuterLight;
		public Color m_OuterDark;
		public Color m_BevelDistanceColor;

		public StandardFrameBase()
		{
			m_nOuterStyle = FrameBevelStyle.Flat;
			m_nInnerStyle = FrameBevelStyle.Flat;
			m_nBevelWidth = 3;
			m_InnerLight = Color.White;
			m_InnerDark = Color.Gray;
			m_OuterLight = Color.White;
			m_OuterDark = Color.Gray;
			m_BevelDistanceColor = Color.LightGray;
		}

		public void InitFromFrameProperties( StandardFrameBase frame )
		{
			CopyFields( frame, typeof( StandardFrameBase ) );
		}

		/// <summary>
		/// Width of the frame on each side.
		/// </summary>
		public int GetFrameWidth()
		{
			int nWidth = m_Border != null && m_Border.CanRender() ? m_Border.m_nWidth : 0;
			if ( m_nOuterStyle != FrameBevelStyle.Flat )
				nWidth += m_nBevelWidth;
			if ( m_nInnerStyle != FrameBevelStyle.Flat )
				nWidth += m_nBevelWidth;
			return nWidth + m_nBevelDistance;
		}
	}

	[Serializable]
	public class ImageFrameBase : RebindableObjectBase
	{
		public ImageFrameType m_nType;
		public Color m_BackgroundColor;
		public FillEffectBase m_FillEffect;
		public LinePropertiesBase m_Border;
		public ShadowBase m_Shadow;
		public int m_nLightEffectSize;
		public Color m_LightColor;
		public Color m_ShadowColor;
		public float m_fOuterEdgePercent;
		public float m_fInnerEdgePercent;
		public float m_fTopCornersHeight;
		public float m_fLeftCornersWidth;
		public float m_fRightCornersWidth;
		public float m_fBottomCornersHeight;
		public float m_fLeftTubeSize;
		public float m_fTopTubeSize;
		public float m_fRightTubeSize;
		public float m_fBottomTubeSize;

		public ImageFrameBase()
		{
			m_BackgroundColor = SystemColors.Control;
			m_LightColor = Color.FromArgb( 125, 255, 255, 255 );
			m_ShadowColor = Color.FromArgb( 125, 0, 0, 0 );
			m_nLightEffectSize = 5;
			m_fOuterEdgePercent = m_fInnerEdgePercent = 50;
			m_fTopCornersHeight = m_fLeftCornersWidth = m_fRightCornersWidth = m_fBottomCornersHeight = 30;
			m_fLeftTubeSize = m_fRightTubeSize = 15;
			m_fTopTubeSize = m_fBottomTubeSize = 20;
		}

		public void InitFromFrameProperties( ImageFrameBase frame )
		{
			CopyFields( frame, typeof( ImageFrameBase ) );
		}
	}

	[Serializable]
	public class BackplaneBase : RebindableObjectBase
	{
		public bool m_bVisible;
		public BackplaneStyle m_nStyle;
		public int m_nEdgePercent;
		public SizeF m_Inflate;
		public FrameType m_FrameType;
		public StandardFrameBase m_StandardFrame;
		public ImageFrameBase m_ImageFrame;
		public FillEffectBase m_FillEffect;
		public ShadowBase m_Shadow;

		public BackplaneBase()
		{
			m_nStyle = BackplaneStyle.Rectangle;
			m_nEdgePercent = 30;
			m_Inflate = new SizeF( 3, 3 );
			m_FrameType = FrameType.StandardFrame;
		}

		/// <summary>
		/// The area the backplane behind rect covers, frame and shadow included.
		/// </summary>
		public RectangleF GetInvalidRect( RectangleF rect, GraphicsDeviceBase device )
		{
			if ( !m_bVisible )
				return rect;
			RectangleF plane = rect;
			plane.Inflate( m_Inflate );
			if ( m_FrameType == FrameType.StandardFrame && m_StandardFrame != null )
				plane.Inflate( m_StandardFrame.GetFrameWidth(), m_StandardFrame.GetFrameWidth() );
			if ( m_Shadow != null )
				plane = m_Shadow.GetInvalidRect( plane, device );
			return RectangleF.Union( rect, plane );
		}
	}

	[Serializable]
	public class BackgroundBase : RebindableObjectBase
	{
		public FrameType m_FrameType;
		public StandardFrameBase m_StandardFrame;
		public ImageFrameBase m_ImageFrame;
		public FillEffectBase m_FillEffect;

		public BackgroundBase()
		{
			m_FrameType = FrameType.StandardFrame;
		}

		/// <summary>
		/// Fills the device surface with the background fill.
		/// </summary>
		public virtual void Render( GraphicsDeviceBase device )
		{
			if ( m_FillEffect != null )
				device.FillSurface( m_FillEffect );
		}

		/// <summary>
		/// Draws the frame border over the finished picture.
		/// </summary>
		public virtual void RenderFrameForeground( GraphicsDeviceBase device )
		{
			if ( m_FrameType == FrameType.StandardFrame && m_StandardFrame != null && m_StandardFrame.m_Border != null )
				device.DrawSurfaceBorder( m_StandardFrame.m_Border );
		}
	}

	[Serializable]
	public class LightSourceBase : RebindableObjectBase
	{
		public LightSourceType m_nType;
		public Vector m_Position;
		public Vector m_Direction;
		public RGBAColor m_AmbientColor;
		public RGBAColor m_DiffuseColor;
		public RGBAColor m_SpecularColor;
		public float m_fConstantAttenuation;
		public float m_fLinearAttenuation;
		public float m_fQuadraticAttenuation;
		public float m_fSpotCutoff;
		public float m_fSpotExponent;

		public LightSourceBase()
		{
			m_nType = LightSourceType.Directional;
			m_Position = new Vector( 0, 0, 1 );
			m_Direction = new Vector( 0, 0, -1 );
			m_AmbientColor = new RGBAColor( Color.FromArgb( 64, 64, 64 ) );
			m_DiffuseColor = new RGBAColor( Color.White );
			m_SpecularColor = new RGBAColor( Color.White );
			m_fConstantAttenuation = 1;
			m_fSpotCutoff = 180;
		}

		public LightSourceType GetLightSourceType()
		{
			return m_nType;
		}

		public void SetLightSourceType( LightSourceType type )
		{
			m_nType = type;
		}
	}

	[Serializable]
	public class LightModelBase : RebindableObjectBase
	{
		public bool m_bEnableLighting;
		public bool m_bLocalViewpointLighting;
		public RGBAColor m_GlobalAmbientLight;
		public ArrayList m_LightSourceCollection;

		public LightModelBase()
		{
			m_bEnableLighting = true;
			m_GlobalAmbientLight = new RGBAColor( Color.FromArgb( 50, 50, 50 ) );
		}

		/// <summary>
		/// The light source type of the model; subclasses give their own.
		/// </summary>
		protected virtual LightSourceBase CreateLightSource()
		{
			return new LightSourceBase();
		}

		/// <summary>
		/// Replaces the light sources with those of the scheme.
		/// </summary>
		public void SetPredefinedScheme( LightScheme scheme )
		{
			m_bEnableLighting = true;
			if ( m_LightSourceCollection == null )
				return;
			m_LightSourceCollection.Clear();

			LightSourceBase light = CreateLightSource();
			light.m_nType = LightSourceType.Directional;
			switch ( scheme )
			{
				case LightScheme.Softness:
					light.m_Direction = new Vector( -0.3f, -0.3f, -1 );
					light.m_DiffuseColor.Color = Color.FromArgb( 200, 200, 200 );
					break;
				case LightScheme.Tomato:
					light.m_Direction = new Vector( 1, -1, -1 );
					light.m_DiffuseColor.Color = Color.FromArgb( 255, 120, 100 );
					break;
				default:
					light.m_Direction = new Vector( 0, 0, -1 );
					break;
			}
			m_LightSourceCollection.Add( light );
		}
	}

	[Serializable]
	public class ViewBase : RebindableObjectBase
	{
		public ProjectionType m_nProjection;
		public float m_fElevation;
		public float m_fRotation;
		public float m_fViewerRotation;
		public float m_fZoom;
		public float m_fPerspectiveAngle;
		public float m_fXDepth;
		public float m_fYDepth;
		public MarginMode m_nMarginMode;
		// left, top, width and height of the chart, in percents of the viewport
		private RectangleF m_MarginsRect;

		public ViewBase()
		{
			m_nProjection = ProjectionType.Orthogonal;
			m_fZoom = 100;
			m_nMarginMode = MarginMode.MinMax;
			m_MarginsRect = new RectangleF( 10, 10, 80, 80 );
			SetPredefinedProjection( PredefinedProjection.Orthogonal );
		}

		public void SetPredefinedProjection( PredefinedProjection projection )
		{
			m_nProjection = ProjectionType.Perspective;
			m_fViewerRotation = 0;
			switch ( projection )
			{
				case PredefinedProjection.Orthogonal:
				case PredefinedProjection.Planar:
					m_nProjection = ProjectionType.Orthogonal;
					m_fElevation = 0;
					m_fRotation = 0;
					break;
				case PredefinedProjection.Bottom:
					m_fElevation = -30;
					m_fRotation = -20;
					break;
				case PredefinedProjection.Angle45Elevation30:
					m_fElevation = 30;
					m_fRotation = 45;
					break;
				case PredefinedProjection.Pie3D:
					m_fElevation = 40;
					m_fRotation = 0;
					break;
				case PredefinedProjection.Predefined_Left:
					m_fElevation = 20;
					m_fRotation = 20;
					break;
				case PredefinedProjection.Predefined_Right:
					m_fElevation = 20;
					m_fRotation = -20;
					break;
				case PredefinedProjection.Predefined_Phoenix:
					m_fElevation = 25;
					m_fRotation = -35;
					break;
			}
		}

		public RectangleF GetMarginsRect()
		{
			return m_MarginsRect;
		}

		public void SetMarginsRect( RectangleF rect )
		{
			m_MarginsRect = rect;
		}

		// the 2D mapping of the camera that last activated this view: scales, the surface point of
		// the scene's centre and the scene offset
		[NonSerialized]
		internal float m_fScaleX = 1, m_fScaleY = 1, m_fCenterX, m_fCenterY, m_fOffsetX, m_fOffsetY;

		/// <summary>
		/// The surface position of a model point in the 2D mapping the camera last set up for
		/// this view.
		/// </summary>
		public PointF Project( float x, float y )
		{
			return new PointF( m_fCenterX + ( x + m_fOffsetX ) * m_fScaleX, m_fCenterY - ( y + m_fOffsetY ) * m_fScaleY );
		}
	}
}
