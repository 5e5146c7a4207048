// Stands in for the chart rendering engine: the 2D (GDI) and OpenGL devices, their previews and
// primitives, and the SVG settings. The GDI device draws through System.Drawing; the OpenGL
// device has no OpenGL here: it accepts every call and draws nothing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Graphics2D
{
	using Xceed.Chart.Graphics2D.Shapes;

	/// <summary>
	/// The 2D device: the shapes and the line draw with the fill, line properties and shadow
	/// activated last, in surface coordinates; the camera maps the chart's model coordinates
	/// into the viewport.
	/// </summary>
	public class GraphicsDeviceGDI : GraphicsDeviceBase
	{
		internal FillEffectBase m_ActiveFillEffect;
		internal LinePropertiesBase m_ActiveLineProperties;
		internal ShadowBase m_ActiveShadow;
		internal int m_nLineOffset;
		public float m_fModelScaleX = 1;
		public float m_fModelScaleY = 1;
		private Camera m_Camera;
		private Line m_Line;
		private ShapeBase m_Rectangle, m_Ellipse, m_Triangle, m_InvertedTriangle, m_Cross, m_DiagonalCross, m_Pentagram;

		public GraphicsDeviceGDI()
		{
			m_Camera = new Camera( this );
			m_Line = new Line( this );
			m_Rectangle = new ShapeBase( this );
			m_Ellipse = new EllipseShape( this );
			m_Triangle = new PolygonShape( this, new PointF[] { new PointF( 0.5f, 0 ), new PointF( 1, 1 ), new PointF( 0, 1 ) } );
			m_InvertedTriangle = new PolygonShape( this, new PointF[] { new PointF( 0, 0 ), new PointF( 1, 0 ), new PointF( 0.5f, 1 ) } );
			m_Cross = new PolygonShape( this, new PointF[] { new PointF( 0.35f, 0 ), new PointF( 0.65f, 0 ), new PointF( 0.65f, 0.35f ),
				new PointF( 1, 0.35f ), new PointF( 1, 0.65f ), new PointF( 0.65f, 0.65f ), new PointF( 0.65f, 1 ), new PointF( 0.35f, 1 ),
				new PointF( 0.35f, 0.65f ), new PointF( 0, 0.65f ), new PointF( 0, 0.35f ), new PointF( 0.35f, 0.35f ) } );
			m_DiagonalCross = new PolygonShape( this, new PointF[] { new PointF( 0, 0.15f ), new PointF( 0.15f, 0 ), new PointF( 0.5f, 0.35f ),
				new PointF( 0.85f, 0 ), new PointF( 1, 0.15f ), new PointF( 0.65f, 0.5f ), new PointF( 1, 0.85f ), new PointF( 0.85f, 1 ),
				new PointF( 0.5f, 0.65f ), new PointF( 0.15f, 1 ), new PointF( 0, 0.85f ), new PointF( 0.35f, 0.5f ) } );
			PointF[] star = new PointF[ 10 ];
			for ( int i = 0; i < 10; i++ )
			{
				double angle = Math.PI * i / 5 - Math.PI / 2;
				float r = i % 2 == 0 ? 0.5f : 0.2f;
				star[ i ] = new PointF( ( float )( 0.5 + r * Math.Cos( angle ) ), ( float )( 0.5 + r * Math.Sin( angle ) ) );
			}
			m_Pentagram = new PolygonShape( this, star );
		}

		public Camera Camera { get { return m_Camera; } }
		public Line Line { get { return m_Line; } }
		public ShapeBase Rectangle { get { return m_Rectangle; } }
		public ShapeBase Ellipse { get { return m_Ellipse; } }
		public ShapeBase Triangle { get { return m_Triangle; } }
		public ShapeBase InvertedTriangle { get { return m_InvertedTriangle; } }
		public ShapeBase Cross { get { return m_Cross; } }
		public ShapeBase DiagonalCross { get { return m_DiagonalCross; } }
		public ShapeBase Pentagram { get { return m_Pentagram; } }

		public SmoothingMode SmoothingMode
		{
			get { return m_Graphics == null ? SmoothingMode.Default : m_Graphics.SmoothingMode; }
			set { if ( m_Graphics != null ) m_Graphics.SmoothingMode = value; }
		}

		/// <summary>
		/// The fill of the shapes drawn next; null draws no fill.
		/// </summary>
		public void ActivateFillEffect( FillEffectBase fillEffect )
		{
			m_ActiveFillEffect = fillEffect;
		}

		/// <summary>
		/// The outline of the shapes and the line drawn next, moved by nOffset pixels; null draws
		/// no outline.
		/// </summary>
		public void ActivateLineProperties( LinePropertiesBase lineProperties, int nOffset )
		{
			m_ActiveLineProperties = lineProperties;
			m_nLineOffset = nOffset;
		}

		public void ActivateShadow( ShadowBase shadow )
		{
			m_ActiveShadow = shadow;
		}

		/// <summary>
		/// Model x to surface x.
		/// </summary>
		public float ModelScaleX( float x )
		{
			return m_Camera.m_fViewportCenterX + ( x + m_Camera.m_vecSceneOffset.x ) * m_fModelScaleX;
		}

		/// <summary>
		/// Model y to surface y; surface y grows downwards.
		/// </summary>
		public float ModelScaleY( float y )
		{
			return m_Camera.m_fViewportCenterY - ( y + m_Camera.m_vecSceneOffset.y ) * m_fModelScaleY;
		}

		/// <summary>
		/// A model length along x in pixels.
		/// </summary>
		public float ModelScaleXNR( float x )
		{
			return x * m_fModelScaleX;
		}

		public float ModelScaleYNR( float y )
		{
			return y * m_fModelScaleY;
		}

		/// <summary>
		/// The surface rectangle between two model corners.
		/// </summary>
		public RectangleF MapNormRectPoints( float x1, float y1, float x2, float y2 )
		{
			float l = ModelScaleX( x1 ), r = ModelScaleX( x2 );
			float t = ModelScaleY( y2 ), b = ModelScaleY( y1 );
			return RectangleF.FromLTRB( Math.Min( l, r ), Math.Min( t, b ), Math.Max( l, r ), Math.Max( t, b ) );
		}
	}

	/// <summary>
	/// Maps the chart's model space into the viewport of its device: the scene, of
	/// m_vecSceneDimensions, is centred on the model origin once moved by m_vecSceneOffset; the
	/// camera centres it in the view's margins rectangle (percents of the viewport).
	/// </summary>
	public class Camera
	{
		public Vector m_vecSceneOffset;
		public Vector m_vecSceneDimensions;
		public float m_fModelScaleX = 1;
		public float m_fModelScaleY = 1;
		internal float m_fViewportCenterX;
		internal float m_fViewportCenterY;
		private GraphicsDeviceBase m_Device;

		public Camera( GraphicsDeviceBase device )
		{
			m_Device = device;
		}

		public void Activate( ViewBase view, bool bFitToViewport )
		{
			Activate( view, bFitToViewport, false );
		}

		/// <summary>
		/// Computes the scales that fit the scene into the view's margins, zoomed by the view: in
		/// MinMax mode both axes take the smaller scale, so the scene keeps its proportions; in
		/// Stretch mode each axis fills the margins.
		/// </summary>
		public void Activate( ViewBase view, bool bFitToViewport, bool b3D )
		{
			Size size = m_Device.CameraSurfaceDimensions;
			RectangleF margin = m_Device.m_CameraViewportMargin;
			float fViewportWidth = size.Width - margin.Left - margin.Right;
			float fViewportHeight = size.Height - margin.Top - margin.Bottom;
			RectangleF rect = new RectangleF( margin.Left, margin.Top, fViewportWidth, fViewportHeight );
			if ( view != null )
			{
				RectangleF percents = view.GetMarginsRect();
				rect = new RectangleF( margin.Left + fViewportWidth * percents.X / 100, margin.Top + fViewportHeight * percents.Y / 100,
					fViewportWidth * percents.Width / 100, fViewportHeight * percents.Height / 100 );
			}
			float fZoom = view == null || view.m_fZoom == 0 ? 1 : view.m_fZoom / 100f;
			m_fModelScaleX = m_vecSceneDimensions.x == 0 ? 1 : rect.Width / m_vecSceneDimensions.x * fZoom;
			m_fModelScaleY = m_vecSceneDimensions.y == 0 ? 1 : rect.Height / m_vecSceneDimensions.y * fZoom;
			if ( view != null && view.m_nMarginMode == MarginMode.MinMax )
				m_fModelScaleX = m_fModelScaleY = Math.Min( m_fModelScaleX, m_fModelScaleY );
			m_fViewportCenterX = rect.Left + rect.Width / 2;
			m_fViewportCenterY = rect.Top + rect.Height / 2;
			if ( view != null )
			{
				view.m_fScaleX = m_fModelScaleX;
				view.m_fScaleY = m_fModelScaleY;
				view.m_fCenterX = m_fViewportCenterX;
				view.m_fCenterY = m_fViewportCenterY;
				view.m_fOffsetX = m_vecSceneOffset.x;
				view.m_fOffsetY = m_vecSceneOffset.y;
			}
		}

		/// <summary>
		/// Keeps the projection for later picking; the scales already stay until the next
		/// Activate.
		/// </summary>
		public void StoreProjection()
		{
		}
	}

	/// <summary>
	/// The GDI device of the editor previews.
	/// </summary>
	public class PreviewSceneGDI : GraphicsDeviceGDI
	{
		public Preview m_Preview;

		protected override void RenderScene( Size size )
		{
			if ( m_Preview != null && m_Preview.m_Background != null )
			{
				m_Preview.m_Background.Render( this );
				m_Preview.m_Background.RenderFrameForeground( this );
			}
		}
	}
}

namespace Xceed.Chart.Graphics2D.Shapes
{
	using Xceed.Chart.Graphics2D;

	/// <summary>
	/// A 2D shape drawn in m_Rect with the fill, line and shadow active on its device.
	/// </summary>
	public class ShapeBase
	{
		public RectangleF m_Rect;
		protected GraphicsDeviceGDI m_Device;

		public ShapeBase( GraphicsDeviceGDI device )
		{
			m_Device = device;
		}

		protected virtual PointF[] GetPoints()
		{
			RectangleF r = Normalized();
			return new PointF[] { new PointF( r.Left, r.Top ), new PointF( r.Right, r.Top ),
				new PointF( r.Right, r.Bottom ), new PointF( r.Left, r.Bottom ) };
		}

		protected RectangleF Normalized()
		{
			return RectangleF.FromLTRB( Math.Min( m_Rect.Left, m_Rect.Right ), Math.Min( m_Rect.Top, m_Rect.Bottom ),
				Math.Max( m_Rect.Left, m_Rect.Right ), Math.Max( m_Rect.Top, m_Rect.Bottom ) );
		}

		public virtual void Render()
		{
			PointF[] points = GetPoints();
			m_Device.FillPolygon( points, m_Device.m_ActiveFillEffect );
			m_Device.DrawPolygon( points, m_Device.m_ActiveLineProperties );
			RecordOutlineOfNoFill( points );
		}

		// A shape drawn with no fill is hit on its outline alone.
		protected void RecordOutlineOfNoFill( PointF[] points )
		{
			if ( m_Device.m_ActiveFillEffect == null )
				m_Device.RecordOutline( points, m_Device.m_ActiveLineProperties );
		}

		/// <summary>
		/// Draws the shape moved by the active shadow's offset in the shadow color.
		/// </summary>
		public void RenderShadow()
		{
			ShadowBase shadow = m_Device.m_ActiveShadow;
			if ( shadow == null || shadow.m_nType == ShadowType.None )
				return;
			PointF[] points = GetPoints();
			for ( int i = 0; i < points.Length; i++ )
				points[ i ] = new PointF( points[ i ].X + shadow.m_Offset.X, points[ i ].Y + shadow.m_Offset.Y );
			m_Device.FillPolygon( points, new FillEffectBase( shadow.m_Color ) );
		}
	}

	/// <summary>
	/// An ellipse; as a polygon (its outline, its shadow) it has 32 corners.
	/// </summary>
	public class EllipseShape : PolygonShape
	{
		public EllipseShape( GraphicsDeviceGDI device ) : base( device, Circle( 32 ) ) { }

		public override void Render()
		{
			m_Device.FillEllipse( Normalized(), m_Device.m_ActiveFillEffect );
			m_Device.DrawEllipse( Normalized(), m_Device.m_ActiveLineProperties );
			RecordOutlineOfNoFill( GetPoints() );
		}

		// n corners on the circle that fills the unit square.
		private static PointF[] Circle( int n )
		{
			PointF[] corners = new PointF[ n ];
			for ( int i = 0; i < n; i++ )
			{
				double angle = 2 * Math.PI * i / n;
				corners[ i ] = new PointF( ( float )( 1 + Math.Cos( angle ) ) / 2, ( float )( 1 + Math.Sin( angle ) ) / 2 );
			}
			return corners;
		}
	}

	/// <summary>
	/// A shape given by its corners in fractions of m_Rect.
	/// </summary>
	public class PolygonShape : ShapeBase
	{
		private PointF[] m_Corners;

		public PolygonShape( GraphicsDeviceGDI device, PointF[] corners ) : base( device )
		{
			m_Corners = corners;
		}

		protected override PointF[] GetPoints()
		{
			RectangleF r = Normalized();
			PointF[] points = new PointF[ m_Corners.Length ];
			for ( int i = 0; i < points.Length; i++ )
				points[ i ] = new PointF( r.Left + m_Corners[ i ].X * r.Width, r.Top + m_Corners[ i ].Y * r.Height );
			return points;
		}
	}

	/// <summary>
	/// A line from v1 to v2 drawn with the active line properties of its device.
	/// </summary>
	public class Line
	{
		public PointF v1;
		public PointF v2;
		private GraphicsDeviceGDI m_Device;

		public Line( GraphicsDeviceGDI device )
		{
			m_Device = device;
		}

		public void Render()
		{
			float fOffset = m_Device.m_nLineOffset;
			m_Device.DrawLine( new PointF( v1.X + fOffset, v1.Y + fOffset ), new PointF( v2.X + fOffset, v2.Y + fOffset ), m_Device.m_ActiveLineProperties );
		}
	}
}

namespace Xceed.Chart.GraphicsGL
{
	using Xceed.Chart.Core;
	using Xceed.Chart.GeneralUtilities;
	using Xceed.Chart.Graphics2D;

	/// <summary>
	/// The OpenGL device: there is no OpenGL here, so it accepts every call, keeps the state the
	/// callers read back, and draws nothing.
	/// </summary>
	public class GLDevice : GraphicsDeviceBase
	{
		private Camera m_Camera;
		private GLLine m_Line = new GLLine();
		private GLQuad m_Quad = new GLQuad();
		private GLQuad m_Quad2S = new GLQuad();
		private GLLineArray m_LineArray = new GLLineArray();
		private GLEllipse m_Ellipse = new GLEllipse();
		private GLAxisParallelPrimitive m_Bar = new GLAxisParallelPrimitive(), m_Cone = new GLAxisParallelPrimitive(),
			m_Cross = new GLAxisParallelPrimitive(), m_Cylinder = new GLAxisParallelPrimitive(), m_DiagonalCross = new GLAxisParallelPrimitive(),
			m_InvertedCone = new GLAxisParallelPrimitive(), m_InvertedPyramid = new GLAxisParallelPrimitive(), m_Pyramid = new GLAxisParallelPrimitive(),
			m_Sphere = new GLAxisParallelPrimitive(), m_Sphere1 = new GLAxisParallelPrimitive(), m_Sphere2 = new GLAxisParallelPrimitive(),
			m_Sphere3 = new GLAxisParallelPrimitive(), m_Star = new GLAxisParallelPrimitive();
		public GLAxisParallelPrimitive m_CacheAxisParallelPrim;

		public GLDevice()
		{
			m_Camera = new Camera( this );
		}

		public override RenderDevice GetDeviceType()
		{
			return RenderDevice.OpenGL;
		}

		public DeviceRenderMode RenderMode { get { return DeviceRenderMode.OpenGl; } }
		public Camera Camera { get { return m_Camera; } }
		public GLLine Line { get { return m_Line; } }
		public GLQuad Quad { get { return m_Quad; } }
		public GLQuad Quad2S { get { return m_Quad2S; } }
		public GLLineArray LineArray { get { return m_LineArray; } }
		public GLEllipse Ellipse { get { return m_Ellipse; } }
		public GLAxisParallelPrimitive Bar { get { return m_Bar; } }
		public GLAxisParallelPrimitive Cone { get { return m_Cone; } }
		public GLAxisParallelPrimitive Cross { get { return m_Cross; } }
		public GLAxisParallelPrimitive Cylinder { get { return m_Cylinder; } }
		public GLAxisParallelPrimitive DiagonalCross { get { return m_DiagonalCross; } }
		public GLAxisParallelPrimitive InvertedCone { get { return m_InvertedCone; } }
		public GLAxisParallelPrimitive InvertedPyramid { get { return m_InvertedPyramid; } }
		public GLAxisParallelPrimitive Pyramid { get { return m_Pyramid; } }
		public GLAxisParallelPrimitive Sphere { get { return m_Sphere; } }
		public GLAxisParallelPrimitive Sphere1 { get { return m_Sphere1; } }
		public GLAxisParallelPrimitive Sphere2 { get { return m_Sphere2; } }
		public GLAxisParallelPrimitive Sphere3 { get { return m_Sphere3; } }
		public GLAxisParallelPrimitive Star { get { return m_Star; } }

		/// <summary>
		/// No textures without OpenGL.
		/// </summary>
		public GLTexture CurrentTexture { get { return null; } }

		public bool AlphaPassIsRequested { get; set; }
		public RenderPass CurrentPass { get; set; }

		public void Activate2DLines( bool bSmooth ) { }
		public void Deactivate2DLines() { }
		public void ActivateLineProperties( LinePropertiesBase lineProperties ) { }
		public void ActivateFillEffect( FillEffectBase fillEffect ) { }
		public void ActivateLightModel( LightModelBase lightModel ) { }
		public void ActivateOffsetNF( LinePropertiesBase lineProperties ) { }
		public bool CanRenderFE( FillEffectBase fillEffect ) { return false; }
		public void ActivateAlphaRendering() { }
		public void DeactivateAlphaRendering() { }
		public void ActivateLineRendering() { }
		public void DeactivateLineRendering() { }
		public void ActivatePolygonRendering() { }
		public void DeactivatePolygonRendering() { }
		public void BeginTransform() { }
		public void EndTransform() { }
		public void SetTranslationNF( float x, float y, float z ) { }
		public void SetRotationNF( float fAngle, float x, float y, float z ) { }
		public void PolygonOffsetNF( float fFactor, float fUnits ) { }
		public void EnablePolygonOffsetNF() { }
		public void DisablePolygonOffsetNF() { }
		public bool EnableTwoSidedRenderingNF() { return false; }
		public void DisableTwoSidedRenderingNF( bool bPrevious ) { }
		public void EnableColorMaterialNF() { }
		public void DisableColorMaterialNF() { }
		public void FlushArrays() { }
		public void RenderPrimitive( GLAxisParallelPrimitive primitive, FillEffectBase fillEffect, LinePropertiesBase lineProperties ) { }
	}

	public class GLPreviewScene : GLDevice
	{
	}

	/// <summary>
	/// A texture of the OpenGL scenes.
	/// </summary>
	public class GLTexture
	{
		public void SetTextureGenerationPlanes( ref Vector origin, ref Vector u, ref Vector v ) { }
	}

	/// <summary>
	/// A primitive of the OpenGL scenes; it draws nothing.
	/// </summary>
	public class GLPrimitive
	{
		public virtual void Render() { }
		public virtual void RenderBorder() { }
	}

	/// <summary>
	/// The ellipse of the OpenGL scenes; as a 2D shape (m_Rect) it is drawn by the GDI scenes.
	/// </summary>
	public class GLEllipse : GLAxisParallelPrimitive
	{
		public RectangleF m_Rect;
	}

	/// <summary>
	/// Lines collected and then drawn together.
	/// </summary>
	public class GLLineArray
	{
		private System.Collections.ArrayList m_Lines = new System.Collections.ArrayList();

		public void AddLine( float x1, float y1, float z1, float x2, float y2, float z2 )
		{
			m_Lines.Add( new Vector[] { new Vector( x1, y1, z1 ), new Vector( x2, y2, z2 ) } );
		}

		public void AddLine( ref Vector v1, ref Vector v2 )
		{
			m_Lines.Add( new Vector[] { v1, v2 } );
		}

		public void RenderBorder()
		{
			m_Lines.Clear();
		}
	}

	public sealed class GLSurfacePolygon
	{
		private GLSurfacePolygon() { }

		public static void Color( Color color ) { }
		public static void Vertex( ref Vector vertex ) { }
	}
}

namespace Xceed.Chart.Core
{
	using Xceed.Chart.GraphicsGL;

	/// <summary>
	/// A box along the axes, at Center with Dimensions; drawn by the OpenGL scenes only.
	/// </summary>
	public class GLAxisParallelPrimitive : GLPrimitive
	{
		public Vector Center;
		public Vector Dimensions;
	}

	public class GLLine : GLPrimitive
	{
		public Vector v1;
		public Vector v2;

		public void RenderBorderOverlap() { }
		public void RenderBorderSinglePass() { }
	}

	public class GLQuad : GLPrimitive
	{
		public Vector v1;
		public Vector v2;
		public Vector v3;
		public Vector v4;

		public void FloorSpecialRender( float x1, float x2, float z1, float z2, float y1, float y2 ) { }
	}

	/// <summary>
	/// An edge of the chart walls, from v1 to v2.
	/// </summary>
	public struct WallEdge
	{
		public Vector v1;
		public Vector v2;
		public bool bMustRender;

		public void Draw( GLLineArray lineArray )
		{
			if ( bMustRender )
				lineArray.AddLine( ref v1, ref v2 );
		}
	}

	/// <summary>
	/// The wall coordinates of a chart: x1..x4 from the outer left to the outer right, y1..y3
	/// from the outer bottom to the top, z1..z3 from the outer back to the front. An edge named
	/// x23y3z2 runs along x from x2 to x3 at y3 and z2. The walls clear an edge's bMustRender
	/// once they have drawn it, so that the next wall does not draw it again.
	/// </summary>
	public struct WallsRenderInfo
	{
		public float x1, x2, x3, x4;
		public float y1, y2, y3;
		public float z1, z2, z3;

		public WallEdge x12y1z2, x12y3z2, x14y3z1, x23y1z2, x23y1z3, x23y2z2, x23y2z3, x23y3z2, x23y3z3, x34y1z2, x34y3z2, y12x2z2, y12x2z3, y12x3z2, y12x3z3, y13x1z1, y13x1z2, y13x4z1, y13x4z2, y23x2z2, y23x2z3, y23x3z2, y23x3z3, z12x1y1, z12x1y3, z12x4y1, z12x4y3, z23x2y1, z23x2y2, z23x2y3, z23x3y1, z23x3y2, z23x3y3;

		private WallEdge X( float xa, float xb, float y, float z ) { return Edge( new Vector( xa, y, z ), new Vector( xb, y, z ) ); }
		private WallEdge Y( float ya, float yb, float x, float z ) { return Edge( new Vector( x, ya, z ), new Vector( x, yb, z ) ); }
		private WallEdge Z( float za, float zb, float x, float y ) { return Edge( new Vector( x, y, za ), new Vector( x, y, zb ) ); }

		private WallEdge Edge( Vector a, Vector b )
		{
			WallEdge edge = new WallEdge();
			edge.v1 = a;
			edge.v2 = b;
			edge.bMustRender = a.x != b.x || a.y != b.y || a.z != b.z;
			return edge;
		}

		/// <summary>
		/// Sets every edge from the coordinates; an edge of no length is not drawn.
		/// </summary>
		public void SetEdges()
		{
			x12y1z2 = X( x1, x2, y1, z2 );
			x12y3z2 = X( x1, x2, y3, z2 );
			x14y3z1 = X( x1, x4, y3, z1 );
			x23y1z2 = X( x2, x3, y1, z2 );
			x23y1z3 = X( x2, x3, y1, z3 );
			x23y2z2 = X( x2, x3, y2, z2 );
			x23y2z3 = X( x2, x3, y2, z3 );
			x23y3z2 = X( x2, x3, y3, z2 );
			x23y3z3 = X( x2, x3, y3, z3 );
			x34y1z2 = X( x3, x4, y1, z2 );
			x34y3z2 = X( x3, x4, y3, z2 );
			y12x2z2 = Y( y1, y2, x2, z2 );
			y12x2z3 = Y( y1, y2, x2, z3 );
			y12x3z2 = Y( y1, y2, x3, z2 );
			y12x3z3 = Y( y1, y2, x3, z3 );
			y13x1z1 = Y( y1, y3, x1, z1 );
			y13x1z2 = Y( y1, y3, x1, z2 );
			y13x4z1 = Y( y1, y3, x4, z1 );
			y13x4z2 = Y( y1, y3, x4, z2 );
			y23x2z2 = Y( y2, y3, x2, z2 );
			y23x2z3 = Y( y2, y3, x2, z3 );
			y23x3z2 = Y( y2, y3, x3, z2 );
			y23x3z3 = Y( y2, y3, x3, z3 );
			z12x1y1 = Z( z1, z2, x1, y1 );
			z12x1y3 = Z( z1, z2, x1, y3 );
			z12x4y1 = Z( z1, z2, x4, y1 );
			z12x4y3 = Z( z1, z2, x4, y3 );
			z23x2y1 = Z( z2, z3, x2, y1 );
			z23x2y2 = Z( z2, z3, x2, y2 );
			z23x2y3 = Z( z2, z3, x2, y3 );
			z23x3y1 = Z( z2, z3, x3, y1 );
			z23x3y2 = Z( z2, z3, x3, y2 );
			z23x3y3 = Z( z2, z3, x3, y3 );
		}
	}
}

namespace Xceed.Chart.GraphicsCore.SVG
{
	/// <summary>
	/// Settings of SVG output.
	/// </summary>
	[Serializable]
	public class SVGRenderSettings
	{
	}
}
