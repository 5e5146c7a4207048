// Stands in for the chart rendering engine: the 2D (GDI) and OpenGL devices, their previews and
// primitives, and the SVG settings. The GDI device draws through System.Drawing; the OpenGL
// device has no OpenGL here: it accepts every call and draws nothing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Graphics2D
{
	/// <summary>
	/// The 2D device.
	/// </summary>
	public class GraphicsDeviceGDI : GraphicsDeviceBase
	{
		private LinePropertiesBase m_LineProperties;
		private float m_fLineOffset;

		public SmoothingMode SmoothingMode
		{
			get { return m_Graphics == null ? SmoothingMode.Default : m_Graphics.SmoothingMode; }
			set { if ( m_Graphics != null ) m_Graphics.SmoothingMode = value; }
		}

		/// <summary>
		/// The line properties the lines below draw with; fOffset moves them half a pixel.
		/// </summary>
		public void ActivateLineProperties( LinePropertiesBase lineProperties, int nOffset )
		{
			m_LineProperties = lineProperties;
			m_fLineOffset = nOffset;
		}

		/// <summary>
		/// Draws a line with the active line properties.
		/// </summary>
		public void DrawActiveLine( PointF a, PointF b )
		{
			a.X += m_fLineOffset; a.Y += m_fLineOffset;
			b.X += m_fLineOffset; b.Y += m_fLineOffset;
			DrawLine( a, b, m_LineProperties );
		}
	}

	/// <summary>
	/// The GDI device of the editor previews.
	/// </summary>
	public class PreviewSceneGDI : PreviewScene
	{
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
		internal FillEffectBase m_FillEffect;
		internal LinePropertiesBase m_LineProperties;
		internal ShadowBase m_Shadow;

		public ShapeBase( GraphicsDeviceGDI device )
		{
			m_Device = device;
		}

		protected virtual PointF[] GetPoints()
		{
			return new PointF[] { new PointF( m_Rect.Left, m_Rect.Top ), new PointF( m_Rect.Right, m_Rect.Top ),
				new PointF( m_Rect.Right, m_Rect.Bottom ), new PointF( m_Rect.Left, m_Rect.Bottom ) };
		}

		public virtual void Render()
		{
			PointF[] points = GetPoints();
			m_Device.FillPolygon( points, m_FillEffect );
			m_Device.DrawPolygon( points, m_LineProperties );
		}

		/// <summary>
		/// Draws the shape offset by the shadow in the shadow color.
		/// </summary>
		public void RenderShadow()
		{
			if ( m_Shadow == null || m_Shadow.m_nType == ShadowType.None )
				return;
			PointF[] points = GetPoints();
			for ( int i = 0; i < points.Length; i++ )
				points[ i ] = new PointF( points[ i ].X + m_Shadow.m_Offset.X, points[ i ].Y + m_Shadow.m_Offset.Y );
			FillEffectBase shadowFill = new FillEffectBase( m_Shadow.m_Color );
			m_Device.FillPolygon( points, shadowFill );
		}
	}

	public class EllipseShape : ShapeBase
	{
		public EllipseShape( GraphicsDeviceGDI device ) : base( device ) { }

		public override void Render()
		{
			m_Device.FillEllipse( m_Rect, m_FillEffect );
			m_Device.DrawEllipse( m_Rect, m_LineProperties );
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
			PointF[] points = new PointF[ m_Corners.Length ];
			for ( int i = 0; i < points.Length; i++ )
				points[ i ] = new PointF( m_Rect.Left + m_Corners[ i ].X * m_Rect.Width, m_Rect.Top + m_Corners[ i ].Y * m_Rect.Height );
			return points;
		}
	}

	/// <summary>
	/// A line from v1 to v2 drawn with the active line properties of its device.
	/// </summary>
	public class Line
	{
		public Vector v1;
		public Vector v2;
		private GraphicsDeviceGDI m_Device;

		public Line( GraphicsDeviceGDI device )
		{
			m_Device = device;
		}

		public void Render()
		{
			m_Device.DrawActiveLine( new PointF( v1.x, v1.y ), new PointF( v2.x, v2.y ) );
		}
	}
}

namespace Xceed.Chart.GraphicsGL
{
	/// <summary>
	/// The OpenGL device: there is no OpenGL here, so it accepts every call and draws nothing.
	/// </summary>
	public class GLDevice : GraphicsDeviceBase
	{
		public override RenderDevice GetDeviceType()
		{
			return RenderDevice.OpenGL;
		}

		public void Activate2DLines( bool bSmooth ) { }
		public void Deactivate2DLines() { }
		public void ActivateLineProperties( LinePropertiesBase lineProperties ) { }
	}

	public class GLPreviewScene : GLDevice
	{
	}

	/// <summary>
	/// A primitive of the OpenGL scenes; it draws nothing.
	/// </summary>
	public class GLPrimitive
	{
		public Vector Center;
		public Vector Dimensions;

		public virtual void Render() { }
		public virtual void RenderBorder() { }
	}

	public class GLEllipse : GLPrimitive
	{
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
