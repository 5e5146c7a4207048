// Stands in for the chart rendering engine: the graphics devices. The GDI devices paint what maps
// one-to-one onto System.Drawing on the control or bitmap they are given, and record the bounds
// (the shape of a line or polygon) of each object the chart names while drawing it, for hit
// testing and image maps. Nothing more of
// the engine (3D, lighting, jittering, antialiasing passes) is rebuilt: those settings are kept
// and otherwise ignored.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Web;
using HtmlTextWriter = System.Web.UI.HtmlTextWriter;
using System.Windows.Forms;
using Xceed.Chart.GLCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.GraphicsCore
{
	/// <summary>
	/// Implemented by chart objects that react to the mouse: they describe themselves for the item
	/// id they set on the device before drawing.
	/// </summary>
	public interface IObjectEventSink
	{
		bool GetOpenInNewWindow( int nID );
		int GetCursorType( int nID );
		string GetURL( int nID );
		string GetTooltipText( int nID );
		bool GetChangeCursor( int nID );
		string GetServerEventDescription( int nID );
		string GetCustomMapAreaAttributes( int nID );
		ChartElement GetChartElement();
		void GetObjectDescription( int nID, ref ObjectDescription objectDescription );
	}

	/// <summary>
	/// Implemented by the control a device draws on.
	/// </summary>
	public interface IFormControlCallback
	{
		ViewBase GetView();
		object GetChart();
		Size GetControlDimensions();
		void OnViewChange();
		void OnMouseDownFCC( MouseEventArgs mouseEventArgs );
		void OnMouseMoveFCC( MouseEventArgs mouseEventArgs );
		void OnMouseUpFCC( MouseEventArgs mouseEventArgs );
		void OnMouseWheelFCC( MouseEventArgs mouseEventArgs );
		void OnMouseEnterFCC( EventArgs eventArgs );
		void OnMouseHoverFCC( EventArgs eventArgs );
		void OnMouseLeaveFCC( EventArgs eventArgs );
		void SetControlStyles( ControlStyles flag, bool value );
	}

	/// <summary>
	/// What a chart element is: its kind, the object and the indices that locate it.
	/// </summary>
	public class ObjectDescription
	{
		public ChartElement m_nChartElement;
		public object m_Object;
		public int[] m_arrIndices;

		public ObjectDescription()
		{
			m_nChartElement = ChartElement.None;
			m_arrIndices = new int[ 0 ];
		}

		/// <summary>
		/// Reads the form written by ToString: the element number, then the indices, separated by
		/// commas.
		/// </summary>
		public void FromString( string s )
		{
			string[] parts = s.Split( ',' );
			m_nChartElement = ( ChartElement )int.Parse( parts[ 0 ] );
			m_arrIndices = new int[ parts.Length - 1 ];
			for ( int i = 1; i < parts.Length; i++ )
				m_arrIndices[ i - 1 ] = int.Parse( parts[ i ] );
		}

		public override string ToString()
		{
			string s = ( ( int )m_nChartElement ).ToString();
			foreach ( int n in m_arrIndices )
				s += "," + n;
			return s;
		}
	}

	/// <summary>
	/// The event sink and item id of a drawn object.
	/// </summary>
	public class EventSinkDescription
	{
		public IObjectEventSink ObjectEventSink;
		public int ID;
	}

	/// <summary>
	/// Where and how a device writes an HTML image map.
	/// </summary>
	public class HTMLMapContext
	{
		internal string m_sMapID;
		internal string m_sFileID;
		internal Size m_Dimensions;
		internal int m_nGridCellSize;
		internal HtmlTextWriter m_Output;
		internal ChartElement m_SubscribedEvents;
		internal string m_sPostbackEventTemplate;
		internal bool m_bJScript;

		public HTMLMapContext( string sMapID, string sFileID, Size dimensions, int nGridCellSize, HtmlTextWriter output,
			ChartElement subscribedEvents, string sPostbackEventTemplate, bool bJScript )
		{
			m_sMapID = sMapID;
			m_sFileID = sFileID;
			m_Dimensions = dimensions;
			m_nGridCellSize = nGridCellSize;
			m_Output = output;
			m_SubscribedEvents = subscribedEvents;
			m_sPostbackEventTemplate = sPostbackEventTemplate;
			m_bJScript = bJScript;
		}

		/// <summary>
		/// The id of the image the map belongs to.
		/// </summary>
		public string ImageName { get { return m_sFileID; } }

		public string MapName { get { return m_sMapID; } }
	}

	/// <summary>
	/// The surface a device draws on: a control, or only a size for a device that renders to
	/// bitmaps.
	/// </summary>
	public class RenderSurface
	{
		public Control m_Control;
		public Size m_Size;
		// while a tool drags; kept only: this device redraws the whole picture, overlay included, on each paint
		public bool m_bOverlayDrawing;

		public void SetControlFlagsForOverlayDrawing()
		{
			m_bOverlayDrawing = true;
		}

		public void SetNormalControlFlags()
		{
			m_bOverlayDrawing = false;
		}

		public Size SurfaceDimensions
		{
			get
			{
				if ( m_Control != null )
					return m_Control.ClientSize;
				return m_Size;
			}
		}
	}

	/// <summary>
	/// Draws texts for the text objects.
	/// </summary>
	public class TextRenderer
	{
		private GraphicsDeviceBase m_Device;

		public TextRenderer( GraphicsDeviceBase device )
		{
			m_Device = device;
		}

		/// <summary>
		/// Draws s at position as the text's alignment places it: a right-aligned text ends there,
		/// a centred one is centred on it; it turns about position.
		/// </summary>
		public void Render( TextBase text, PointF position, float z, string s )
		{
			SizeF size = MeasureString( text, s );
			RectangleF rect = new RectangleF( position, size );
			rect.Offset( -size.Width * AlignedShare( text.m_StringFormat.Alignment ), -size.Height * AlignedShare( text.m_StringFormat.LineAlignment ) );
			Render( text, rect, position, z, s );
		}

		public void Render( TextBase text, RectangleF rect, float z, string s )
		{
			Render( text, rect, rect.Location, z, s );
		}

		// The share of the text's size that lies before its anchor.
		private static float AlignedShare( StringAlignment alignment )
		{
			return alignment == StringAlignment.Center ? 0.5f : alignment == StringAlignment.Far ? 1 : 0;
		}

		private void Render( TextBase text, RectangleF rect, PointF pivot, float z, string s )
		{
			m_Device.RecordArea( rect );
			Graphics graphics = m_Device.m_Graphics;
			if ( graphics == null || s == null )
				return;
			if ( text.m_Backplane != null && text.m_Backplane.m_bVisible )
				m_Device.BackplaneRenderer.Render( text.m_Backplane, rect, z, false );
			GraphicsState state = graphics.Save();
			if ( text.m_fOrientation != 0 )
			{
				graphics.TranslateTransform( pivot.X, pivot.Y );
				graphics.RotateTransform( -text.m_fOrientation );
				rect.Offset( -pivot.X, -pivot.Y );
			}
			using ( Brush brush = text.m_FillEffect != null ? text.m_FillEffect.CreateBrush( rect ) : new SolidBrush( Color.Black ) )
				graphics.DrawString( s, text.m_Font, brush, rect, text.m_StringFormat );
			graphics.Restore( state );
		}

		public SizeF MeasureString( TextBase text, string s )
		{
			if ( s == null )
				return SizeF.Empty;
			Graphics graphics = m_Device.m_Graphics;
			if ( graphics != null )
				return graphics.MeasureString( s, text.m_Font, new PointF( 0, 0 ), text.m_StringFormat );
			using ( Bitmap bitmap = new Bitmap( 1, 1 ) )
			using ( Graphics measure = Graphics.FromImage( bitmap ) )
				return measure.MeasureString( s, text.m_Font, new PointF( 0, 0 ), text.m_StringFormat );
		}
	}

	/// <summary>
	/// Draws backplanes: the fill, then the border of the standard frame.
	/// </summary>
	public class BackplaneRenderer
	{
		private GraphicsDeviceBase m_Device;

		public BackplaneRenderer( GraphicsDeviceBase device )
		{
			m_Device = device;
		}

		public void Render( BackplaneBase backplane, RectangleF rect, float z, bool bShadowOnly )
		{
			if ( !backplane.m_bVisible )
				return;
			rect.Inflate( backplane.m_Inflate );
			m_Device.RecordArea( rect );
			if ( !bShadowOnly && backplane.m_FillEffect != null )
				m_Device.FillRectangle( rect, backplane.m_FillEffect );
			if ( !bShadowOnly && backplane.m_FrameType == FrameType.StandardFrame && backplane.m_StandardFrame != null && backplane.m_StandardFrame.m_Border != null )
				m_Device.DrawRectangle( rect, backplane.m_StandardFrame.m_Border );
		}
	}

	/// <summary>
	/// Draws the selection of the zoom tools.
	/// </summary>
	public class SelectionRenderer
	{
		private GraphicsDeviceBase m_Device;

		public SelectionRenderer( GraphicsDeviceBase device )
		{
			m_Device = device;
		}

		public void Render( FillEffectBase fillEffect, LinePropertiesBase border, PointF[] points )
		{
			m_Device.FillPolygon( points, fillEffect );
			m_Device.DrawPolygon( points, border );
		}

		/// <summary>
		/// The selection through projected points: x and y are surface coordinates.
		/// </summary>
		public void Render( FillEffectBase fillEffect, LinePropertiesBase border, Vector[] points )
		{
			PointF[] surfacePoints = new PointF[ points.Length ];
			for ( int i = 0; i < points.Length; i++ )
				surfacePoints[ i ] = new PointF( points[ i ].x, points[ i ].y );
			Render( fillEffect, border, surfacePoints );
		}
	}

	/// <summary>
	/// A graphics device: draws the chart on a control or a bitmap.
	/// </summary>
	public class GraphicsDeviceBase : IRebindable, IRebindableParent, IDisposable
	{
		public RenderSurface m_RenderSurface;
		public RectangleF m_CameraViewportMargin;
		public object m_InteractivityOperations;
		public IFormControlCallback m_pFormControlCallback;
		public bool m_bTransparentBackground;
		public float m_fScale2DObjects = 1;
		public int m_nSourceFactor;
		public int m_nDestinationFactor;
		[NonSerialized]
		public Graphics m_Graphics;

		protected IRebindableParent m_Parent;
		private TextRenderer m_TextRenderer;
		private BackplaneRenderer m_BackplaneRenderer;
		private SelectionRenderer m_SelectionRenderer;

		// hit test records: bounds, sink, id and shape (a polygon, or null for the bounds) of each
		// object drawn, in drawing order
		private ArrayList m_Areas = new ArrayList();
		private IObjectEventSink m_CurrentSink;
		private int m_nCurrentID;
		private Size m_RenderSize;
		// the rectangle set by SetClip, and the clip of the graphics before it
		private RectangleF m_Clip;
		private bool m_bClip;
		private Region m_PreviousClip;

		public GraphicsDeviceBase()
		{
			m_TextRenderer = new TextRenderer( this );
			m_BackplaneRenderer = new BackplaneRenderer( this );
			m_SelectionRenderer = new SelectionRenderer( this );
		}

		public TextRenderer TextRenderer { get { return m_TextRenderer; } }
		public BackplaneRenderer BackplaneRenderer { get { return m_BackplaneRenderer; } }
		public SelectionRenderer SelectionRenderer { get { return m_SelectionRenderer; } }

		public bool CacheSelectionRendering { get; set; }
		public bool EnableAntialiasing { get; set; }
		public bool EnableJittering { get; set; }
		public float JitteringDeviation { get; set; }
		public int JitteringSteps { get; set; }
		public bool RenderLargeBitmapsOnPortions { get; set; }

		public float Scale2DObjects
		{
			get { return m_fScale2DObjects; }
			set { m_fScale2DObjects = value; }
		}

		public bool TransparentBackground
		{
			get { return m_bTransparentBackground; }
			set { m_bTransparentBackground = value; }
		}

		/// <summary>
		/// The size of the picture being drawn, else of the surface, else of the last picture.
		/// </summary>
		public Size CameraSurfaceDimensions
		{
			get
			{
				if ( m_Graphics == null && m_RenderSurface != null )
					return m_RenderSurface.SurfaceDimensions;
				return m_RenderSize;
			}
		}

		public virtual RenderDevice GetDeviceType()
		{
			return RenderDevice.GDIPlus;
		}

		/// <summary>
		/// Binds the device to the control it draws on; it draws on each paint of the control,
		/// whether or not a bitmap surface is asked for.
		/// </summary>
		public virtual void Init( bool bUseBitmapSurface, Control control, Size size, int nBitsPerPixel, bool bTransparentBackground )
		{
			m_RenderSurface = new RenderSurface();
			m_RenderSurface.m_Control = control;
			m_RenderSurface.m_Size = size;
			m_bTransparentBackground = bTransparentBackground;
			m_pFormControlCallback = control as IFormControlCallback;
			if ( control != null )
				control.Paint += new PaintEventHandler( Control_Paint );
		}

		private void Control_Paint( object sender, PaintEventArgs e )
		{
			Render( e.Graphics, ( ( Control )sender ).ClientSize );
		}

		/// <summary>
		/// Draws the picture with graphics; the scenes give the content.
		/// </summary>
		public void Render( Graphics graphics, Size size )
		{
			m_Areas.Clear();
			m_CurrentSink = null;
			m_RenderSize = size;
			m_Graphics = graphics;
			try
			{
				if ( !m_bTransparentBackground )
					graphics.Clear( Color.White );
				RenderScene( size );
			}
			finally
			{
				m_Graphics = null;
			}
		}

		/// <summary>
		/// The content of the picture; the base draws nothing.
		/// </summary>
		protected virtual void RenderScene( Size size )
		{
		}

		public void Invalidate()
		{
			if ( m_RenderSurface != null && m_RenderSurface.m_Control != null )
				m_RenderSurface.m_Control.Invalidate();
		}

		/// <summary>
		/// Redraws the control at once. The control's own Refresh may come back here (the chart
		/// control's does), so the control is invalidated and updated instead.
		/// </summary>
		public virtual void Refresh()
		{
			if ( m_RenderSurface != null && m_RenderSurface.m_Control != null )
			{
				m_RenderSurface.m_Control.Invalidate();
				m_RenderSurface.m_Control.Update();
			}
		}

		public void RenderToBitmap( Bitmap bitmap )
		{
			using ( Graphics graphics = Graphics.FromImage( bitmap ) )
				Render( graphics, bitmap.Size );
		}

		/// <summary>
		/// As RenderToBitmap; the records stay for hit testing against the bitmap.
		/// </summary>
		public void RenderToBitmapAndLeaveSurface( Bitmap bitmap )
		{
			RenderToBitmap( bitmap );
		}

		public void RenderToGrayBitmap( Bitmap bitmap )
		{
			RenderToBitmap( bitmap );
			for ( int y = 0; y < bitmap.Height; y++ )
			{
				for ( int x = 0; x < bitmap.Width; x++ )
				{
					Color c = bitmap.GetPixel( x, y );
					int gray = ( c.R * 30 + c.G * 59 + c.B * 11 ) / 100;
					bitmap.SetPixel( x, y, Color.FromArgb( c.A, gray, gray, gray ) );
				}
			}
		}

		public void ClearCachedObjects()
		{
			m_Areas.Clear();
		}

		public virtual void Dispose()
		{
			if ( m_RenderSurface != null )
			{
				if ( m_RenderSurface.m_Control != null )
					m_RenderSurface.m_Control.Paint -= new PaintEventHandler( Control_Paint );
				m_RenderSurface = null;
			}
		}

		#region hit testing

		/// <summary>
		/// The objects drawn from now on belong to sink, item nID.
		/// </summary>
		public void SetEventSink( IObjectEventSink sink, int nID )
		{
			m_CurrentSink = sink;
			m_nCurrentID = nID;
		}

		/// <summary>
		/// The background owns the whole surface when it is drawn first; set again later (for the
		/// frame) it owns only what it draws then.
		/// </summary>
		public void SetEventSinkBackground( IObjectEventSink sink )
		{
			SetEventSink( sink, 0 );
			// the background lies under all that is drawn, whenever its sink is set
			m_Areas.Insert( 0, new object[] { new RectangleF( PointF.Empty, CameraSurfaceDimensions ), sink, 0, null } );
		}

		/// <summary>
		/// Records that the current sink drew in rect.
		/// </summary>
		public void RecordArea( RectangleF rect )
		{
			if ( m_CurrentSink == null || m_bClip && !rect.IntersectsWith( m_Clip ) )
				return;
			if ( m_bClip )
				rect.Intersect( m_Clip );
			m_Areas.Add( new object[] { rect, m_CurrentSink, m_nCurrentID, null } );
		}

		/// <summary>
		/// Records that the current sink drew the polygon.
		/// </summary>
		public void RecordArea( PointF[] polygon )
		{
			if ( m_CurrentSink == null )
				return;
			polygon = m_bClip ? ClipPolygon( polygon, m_Clip ) : ( PointF[] )polygon.Clone();
			if ( polygon.Length > 0 )
				m_Areas.Add( new object[] { GetBounds( polygon ), m_CurrentSink, m_nCurrentID, polygon } );
		}

		/// <summary>
		/// What is drawn, and recorded for the hit test, from now on until ResetClip is cut to rect.
		/// </summary>
		public void SetClip( RectangleF rect )
		{
			m_Clip = rect;
			m_bClip = true;
			if ( m_Graphics == null )
				return;
			m_PreviousClip = m_Graphics.Clip;
			m_Graphics.IntersectClip( rect );
		}

		public void ResetClip()
		{
			m_bClip = false;
			if ( m_Graphics == null || m_PreviousClip == null )
				return;
			m_Graphics.Clip = m_PreviousClip;
			m_PreviousClip.Dispose();
			m_PreviousClip = null;
		}

		// The part of the polygon inside rect, cut by one side of rect after the other.
		private static PointF[] ClipPolygon( PointF[] points, RectangleF rect )
		{
			ArrayList result = new ArrayList( points );
			for ( int nSide = 0; nSide < 4; nSide++ )
			{
				ArrayList input = result;
				result = new ArrayList();
				for ( int i = 0; i < input.Count; i++ )
				{
					PointF a = ( PointF )input[ ( i + input.Count - 1 ) % input.Count ], b = ( PointF )input[ i ];
					float da = Inside( a, rect, nSide ), db = Inside( b, rect, nSide );
					if ( ( da >= 0 ) != ( db >= 0 ) )
						result.Add( new PointF( a.X + ( b.X - a.X ) * da / ( da - db ), a.Y + ( b.Y - a.Y ) * da / ( da - db ) ) );
					if ( db >= 0 )
						result.Add( b );
				}
			}
			return ( PointF[] )result.ToArray( typeof( PointF ) );
		}

		// How far p lies inside the side of rect: left, top, right or bottom.
		private static float Inside( PointF p, RectangleF rect, int nSide )
		{
			switch ( nSide )
			{
				case 0: return p.X - rect.Left;
				case 1: return p.Y - rect.Top;
				case 2: return rect.Right - p.X;
				default: return rect.Bottom - p.Y;
			}
		}

		// Whether (x, y) lies in the area: in its bounds and, where it has one, in its polygon.
		private static bool Contains( object[] area, int x, int y )
		{
			if ( !( ( RectangleF )area[ 0 ] ).Contains( x, y ) )
				return false;
			if ( area[ 3 ] == null )
				return true;
			using ( GraphicsPath path = new GraphicsPath() )
			{
				path.AddPolygon( ( PointF[] )area[ 3 ] );
				return path.IsVisible( x, y );
			}
		}

		/// <summary>
		/// The object drawn last at (x, y); a description without sink where nothing named was
		/// drawn.
		/// </summary>
		public virtual EventSinkDescription GetSelectedObject( int x, int y )
		{
			for ( int i = m_Areas.Count - 1; i >= 0; i-- )
			{
				object[] area = ( object[] )m_Areas[ i ];
				if ( Contains( area, x, y ) )
				{
					EventSinkDescription description = new EventSinkDescription();
					description.ObjectEventSink = ( IObjectEventSink )area[ 1 ];
					description.ID = ( int )area[ 2 ];
					return description;
				}
			}
			return new EventSinkDescription();
		}

		/// <summary>
		/// Writes the HTML map of the recorded areas whose element the context subscribes to: each
		/// area posts back the description of its object, links to its URL and shows its tooltip.
		/// </summary>
		public void GenerateImageMap( HTMLMapContext context )
		{
			HtmlTextWriter output = context.m_Output;
			output.Write( "<map name=\"" + context.MapName + "\">" );
			// the object drawn last lies on top, so its area comes first
			for ( int i = m_Areas.Count - 1; i >= 0; i-- )
			{
				object[] area = ( object[] )m_Areas[ i ];
				Rectangle rect = Rectangle.Round( ( RectangleF )area[ 0 ] );
				IObjectEventSink sink = ( IObjectEventSink )area[ 1 ];
				int nID = ( int )area[ 2 ];

				ObjectDescription description = new ObjectDescription();
				sink.GetObjectDescription( nID, ref description );

				string sURL = sink.GetURL( nID ), sHref = sURL;
				if ( ( context.m_SubscribedEvents & description.m_nChartElement ) != 0 && context.m_sPostbackEventTemplate != null )
					sHref = "javascript:" + context.m_sPostbackEventTemplate.Replace( "PostbackEventArguments", description.ToString() );

				string sShape = "rect", sCoords = rect.Left + "," + rect.Top + "," + rect.Right + "," + rect.Bottom;
				if ( area[ 3 ] != null )
				{
					sShape = "poly";
					sCoords = "";
					foreach ( PointF point in ( PointF[] )area[ 3 ] )
						sCoords += ( sCoords.Length > 0 ? "," : "" ) + ( int )Math.Round( point.X ) + "," + ( int )Math.Round( point.Y );
				}
				output.Write( "<area shape=\"" + sShape + "\" coords=\"" + sCoords + "\"" );
				if ( sHref != null && sHref.Length > 0 )
					output.Write( " href=\"" + HttpUtility.HtmlAttributeEncode( sHref ) + "\"" );
				// a new window opens on the sink's own URL, not on a postback
				if ( sHref == sURL && sink.GetOpenInNewWindow( nID ) )
					output.Write( " target=\"_blank\"" );
				string sTooltip = sink.GetTooltipText( nID );
				if ( sTooltip != null && sTooltip.Length > 0 )
					output.Write( " title=\"" + HttpUtility.HtmlAttributeEncode( sTooltip ) + "\"" );
				string sAttributes = sink.GetCustomMapAreaAttributes( nID );
				if ( sAttributes != null && sAttributes.Length > 0 )
					output.Write( " " + sAttributes );
				output.Write( ">" );
			}
			output.Write( "</map>" );
		}

		/// <summary>
		/// The recorded areas as a map: a bitmap in which area n is painted in the color whose red,
		/// green and blue bytes hold n (lowest byte in red), later areas over earlier ones, and the
		/// sink of each area. Area 0 is normally the background, which also owns what nothing
		/// covers.
		/// </summary>
		public virtual GLImageMapState GetImageMapState()
		{
			Size size = CameraSurfaceDimensions;
			GLImageMapState state = new GLImageMapState( new Bitmap( Math.Max( size.Width, 1 ), Math.Max( size.Height, 1 ), PixelFormat.Format24bppRgb ) );
			using ( Graphics graphics = Graphics.FromImage( state.GetBitmap() ) )
			{
				graphics.Clear( Color.Black );
				for ( int i = 0; i < m_Areas.Count; i++ )
				{
					object[] area = ( object[] )m_Areas[ i ];
					using ( Brush brush = new SolidBrush( Color.FromArgb( i & 0xFF, ( i >> 8 ) & 0xFF, ( i >> 16 ) & 0xFF ) ) )
					{
						if ( area[ 3 ] != null )
							graphics.FillPolygon( brush, ( PointF[] )area[ 3 ] );
						else
							graphics.FillRectangle( brush, ( RectangleF )area[ 0 ] );
					}
					state.Add( ( IObjectEventSink )area[ 1 ], ( int )area[ 2 ] );
				}
			}
			return state;
		}

		#endregion

		#region drawing

		public void FillSurface( FillEffectBase fillEffect )
		{
			FillRectangle( new RectangleF( PointF.Empty, CameraSurfaceDimensions ), fillEffect );
		}

		/// <summary>
		/// The border's outline; it takes no part of the surface inside it from the hit test.
		/// </summary>
		public void DrawSurfaceBorder( LinePropertiesBase border )
		{
			Size size = CameraSurfaceDimensions;
			DrawPolygon( new PointF[] { new PointF( 0, 0 ), new PointF( size.Width - 1, 0 ), new PointF( size.Width - 1, size.Height - 1 ), new PointF( 0, size.Height - 1 ) }, border );
		}

		/// <summary>
		/// Fills rect; an image fill stretches its image over it.
		/// </summary>
		public void FillRectangle( RectangleF rect, FillEffectBase fillEffect )
		{
			if ( fillEffect == null )
				return;
			RecordArea( rect );
			if ( m_Graphics == null )
				return;
			if ( fillEffect.m_nType == FillEffectType.Image && fillEffect.GetImage() != null )
			{
				m_Graphics.DrawImage( fillEffect.GetImage(), rect );
				return;
			}
			using ( Brush brush = fillEffect.CreateBrush( rect ) )
				m_Graphics.FillRectangle( brush, rect );
		}

		public void DrawRectangle( RectangleF rect, LinePropertiesBase line )
		{
			if ( m_Graphics == null || line == null || !line.CanRender() )
				return;
			using ( Pen pen = line.CreatePen() )
				m_Graphics.DrawRectangle( pen, rect.X, rect.Y, rect.Width, rect.Height );
		}

		public void FillEllipse( RectangleF rect, FillEffectBase fillEffect )
		{
			if ( fillEffect == null )
				return;
			RecordArea( rect );
			if ( m_Graphics == null )
				return;
			using ( Brush brush = fillEffect.CreateBrush( rect ) )
				m_Graphics.FillEllipse( brush, rect );
		}

		public void DrawEllipse( RectangleF rect, LinePropertiesBase line )
		{
			if ( m_Graphics == null || line == null || !line.CanRender() )
				return;
			using ( Pen pen = line.CreatePen() )
				m_Graphics.DrawEllipse( pen, rect );
		}

		/// <summary>
		/// Draws the line; its hit area is the line widened by two pixels on each side and end.
		/// </summary>
		public void DrawLine( PointF a, PointF b, LinePropertiesBase line )
		{
			RecordLine( a, b, line );
			if ( m_Graphics == null || line == null || !line.CanRender() )
				return;
			using ( Pen pen = line.CreatePen() )
				m_Graphics.DrawLine( pen, a, b );
		}

		/// <summary>
		/// Records the closed outline through points as drawn lines are recorded, where the line is
		/// drawn: a shape drawn with no fill is hit on its outline alone.
		/// </summary>
		public void RecordOutline( PointF[] points, LinePropertiesBase line )
		{
			if ( line == null || !line.CanRender() )
				return;
			for ( int i = 0; i < points.Length; i++ )
				RecordLine( points[ i ], points[ ( i + 1 ) % points.Length ], line );
		}

		private void RecordLine( PointF a, PointF b, LinePropertiesBase line )
		{
			float fHalf = ( line == null ? 1 : Math.Max( line.m_nWidth, 1 ) ) / 2.0f + 2;
			float fLength = ( float )Math.Sqrt( ( b.X - a.X ) * ( b.X - a.X ) + ( b.Y - a.Y ) * ( b.Y - a.Y ) );
			float dx = fLength > 0 ? ( b.X - a.X ) * fHalf / fLength : fHalf, dy = fLength > 0 ? ( b.Y - a.Y ) * fHalf / fLength : 0;
			RecordArea( new PointF[] { new PointF( a.X - dx - dy, a.Y - dy + dx ), new PointF( b.X + dx - dy, b.Y + dy + dx ),
				new PointF( b.X + dx + dy, b.Y + dy - dx ), new PointF( a.X - dx + dy, a.Y - dy - dx ) } );
		}

		public void FillPolygon( PointF[] points, FillEffectBase fillEffect )
		{
			if ( points == null || points.Length < 3 || fillEffect == null )
				return;
			RecordArea( points );
			if ( m_Graphics == null )
				return;
			using ( Brush brush = fillEffect.CreateBrush( GetBounds( points ) ) )
				m_Graphics.FillPolygon( brush, points );
		}

		public void DrawPolygon( PointF[] points, LinePropertiesBase line )
		{
			if ( m_Graphics == null || points == null || points.Length < 2 || line == null || !line.CanRender() )
				return;
			using ( Pen pen = line.CreatePen() )
				m_Graphics.DrawPolygon( pen, points );
		}

		private static RectangleF GetBounds( PointF[] points )
		{
			float l = points[ 0 ].X, t = points[ 0 ].Y, r = l, b = t;
			foreach ( PointF p in points )
			{
				l = Math.Min( l, p.X ); r = Math.Max( r, p.X );
				t = Math.Min( t, p.Y ); b = Math.Max( b, p.Y );
			}
			return RectangleF.FromLTRB( l, t, r, b );
		}

		/// <summary>
		/// The size of the fill effect's image, or an empty size without one.
		/// </summary>
		public SizeF GetImageBestSize( FillEffectBase fillEffect )
		{
			Image image = fillEffect == null ? null : fillEffect.GetImage();
			return image == null ? SizeF.Empty : ( SizeF )image.Size;
		}

		#endregion

		#region projection

		/// <summary>
		/// Model to surface coordinates, in the 2D mapping of the view; z is kept as depth.
		/// </summary>
		public void Project( ViewBase view, ref Vector model, ref Vector client )
		{
			PointF point = view == null ? new PointF( model.x, model.y ) : view.Project( model.x, model.y );
			client.SetXYZ( point.X, point.Y, model.z );
		}

		public bool UnProject( ViewBase view, ref Vector client, ref Vector model )
		{
			if ( view == null )
			{
				model = client;
				return true;
			}
			if ( view.m_fScaleX == 0 || view.m_fScaleY == 0 )
				return false;
			model.SetXYZ( ( client.x - view.m_fCenterX ) / view.m_fScaleX - view.m_fOffsetX,
				( view.m_fCenterY - client.y ) / view.m_fScaleY - view.m_fOffsetY, client.z );
			return true;
		}

		public void ProjectIntRelativeToViewport( ViewBase view, ref Vector model, ref Vector viewportPoint )
		{
			Project( view, ref model, ref viewportPoint );
			viewportPoint.x = ( int )( viewportPoint.x - m_CameraViewportMargin.Left );
			viewportPoint.y = ( int )( viewportPoint.y - m_CameraViewportMargin.Top );
		}

		#endregion

		#region IRebindable, IRebindableParent

		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		public virtual void ClearBackpointers()
		{
			m_Parent = null;
		}

		public virtual void CreateNonSerializedObjects()
		{
		}

		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		public virtual bool CanConvertTo( Type type )
		{
			return type.IsInstanceOfType( this ) || ( m_Parent != null && m_Parent.CanConvertTo( type ) );
		}

		public virtual object ConvertTo( Type type )
		{
			if ( type.IsInstanceOfType( this ) )
				return this;
			return m_Parent == null ? null : m_Parent.ConvertTo( type );
		}

		#endregion
	}

	/// <summary>
	/// The small picture of an appearance object in its editor: draws the background, and the view
	/// or light model as they change.
	/// </summary>
	[ToolboxItem( false )]
	public class Preview : Control
	{
		public BackgroundBase m_Background;
		public ViewBase m_View;
		public LightModelBase m_LightModel;
		public bool m_bDrawChart;
		private GraphicsDeviceBase m_Device;
		private int m_nInteractivityMode;

		public Preview()
		{
			m_Background = new BackgroundBase();
			SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true );
		}

		public void SetDevice( GraphicsDeviceBase device )
		{
			if ( m_Device != null && m_Device != device )
				m_Device.Dispose();
			m_Device = device;
			if ( m_Device is Xceed.Chart.Graphics2D.PreviewSceneGDI )
				( ( Xceed.Chart.Graphics2D.PreviewSceneGDI )m_Device ).m_Preview = this;
		}

		public void InitDevice()
		{
			if ( m_Device != null )
				m_Device.Init( false, this, ClientSize, 32, false );
		}

		public RenderDevice GetDeviceType()
		{
			return m_Device == null ? RenderDevice.GDIPlus : m_Device.GetDeviceType();
		}

		public void RefreshPreview()
		{
			Invalidate();
		}

		/// <summary>
		/// What a drag in the preview changes (the view or the lights); kept for the editors.
		/// </summary>
		public void SetInteractivityMode( int nMode )
		{
			m_nInteractivityMode = nMode;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && m_Device != null )
			{
				m_Device.Dispose();
				m_Device = null;
			}
			base.Dispose( disposing );
		}
	}

	/// <summary>
	/// Property grid editor of a point: shows the value as "x; y" and parses it back.
	/// </summary>
	public class PointEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.None;
		}
	}

	public class SizeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.None;
		}
	}
}

namespace Xceed.Chart.GLCore
{
	using Xceed.Chart.GraphicsCore;

	public class GLEventSinkDescription : EventSinkDescription
	{
	}

	/// <summary>
	/// The image map of a rendered picture: a bitmap in which area n is painted in the color that
	/// encodes n, and the event sink of each area.
	/// </summary>
	public class GLImageMapState
	{
		private Bitmap m_Bitmap;
		private ArrayList m_Sinks = new ArrayList();

		public GLImageMapState( Bitmap bitmap )
		{
			m_Bitmap = bitmap;
		}

		public int Count
		{
			get { return m_Sinks.Count; }
		}

		internal void Add( IObjectEventSink sink, int nID )
		{
			m_Sinks.Add( new object[] { sink, nID } );
		}

		public bool GetAt( int nIndex, GLEventSinkDescription description )
		{
			if ( nIndex < 0 || nIndex >= m_Sinks.Count )
				return false;
			object[] entry = ( object[] )m_Sinks[ nIndex ];
			description.ObjectEventSink = ( IObjectEventSink )entry[ 0 ];
			description.ID = ( int )entry[ 1 ];
			return true;
		}

		public Bitmap GetBitmap()
		{
			return m_Bitmap;
		}
	}
}
