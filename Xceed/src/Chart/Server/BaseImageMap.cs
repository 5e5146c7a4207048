/*
 * Renders a chart to a temporary image file, writes an img tag pointing at it, and follows it with
 * a client-side script block and an HTML image map whose areas come from the chart's hit-test
 * bitmap. GenerateFileAndHtml stores the output writer, chart and names in fields, and then
 * GenerateImageMap runs a fixed sequence. First the event handlers are built into
 * m_mapColor2EventInfo. Then DivideImage scans the bitmap in grid cells and adds rectangles to
 * each entry's polygon manager, and WriteRectanglesToMap emits them. The Write* hooks are empty
 * here and subclasses supply the markup; the packed pixel color doubles as the index into the
 * event list, with 0 treated as background.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Collections;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using Xceed.Chart.Core;
using Xceed.Chart.GLCore;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Server
{
	public class BaseImageMap : Response
	{
		protected string m_sFileName;
		protected string m_sImageName;
		protected string m_sMapName;
		protected GLImageMapState m_ImageMapState;
		protected HtmlTextWriter m_HtmlOutput;
		/// <summary>
		/// Scratch table from packed color to pixel count, created by DivideImage and cleared for
		/// each cell by GetAvgColorIndexForPixel; because it is sorted by key, a tie in count goes
		/// to the lowest color value.
		/// </summary>
		protected SortedList m_Color2Count;
		/// <summary>
		/// One EventInfo for each image map state entry that GetAt accepted, in state order;
		/// WriteRect indexes it with the packed pixel color, and the background rectangle uses
		/// index 0.
		/// </summary>
		protected ArrayList m_mapColor2EventInfo; //vector<EventInfo>
		protected bool m_bUseAverageColor;
		/// <summary>
		/// Side length in pixels of the square cells that DivideImage samples; larger values give
		/// fewer, coarser map areas.
		/// </summary>
		protected int m_nGridCellSize;
		protected ChartServerControl m_Chart;
		protected ImageDescription m_ImageDescription;


		public BaseImageMap( ImageType nImageType ):base()
		{
			m_ImageDescription = ImageDescription.CreateImageDescription( nImageType );
			m_mapColor2EventInfo = new ArrayList();
			m_bUseAverageColor = false;
			m_nGridCellSize = 5;
		}

		public bool UseAverageColor
		{
			get { return m_bUseAverageColor; }
			set { m_bUseAverageColor = value; }
		}

		public int GridCellSize
		{
			get { return m_nGridCellSize; }
			set { m_nGridCellSize = value; }
		}

		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never )]
		public override void Serialize( XmlDocument document, XmlNode section, bool bSave )
		{
			XmlAttributeCollection attributes = section.Attributes;
   
			// When loading, missing attributes fall back to the same values the constructor sets,
			// false and 5.
			if( bSave == true )
			{
				SetBoolAttribute( "useAverageColor", m_bUseAverageColor, attributes, document );
				SetIntAttribute( "gridCellSize", m_nGridCellSize, attributes, document );
			}
			else
			{
				m_bUseAverageColor = GetBoolAttribute( "useAverageColor", false, attributes );
				m_nGridCellSize = GetIntAttribute( "gridCellSize", 5, attributes );
			}

			base.Serialize( document, section, bSave );
		}	

		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void GenerateFileAndHtml( ChartServerControl Chart, string sFileName, Size szDimensions, HtmlTextWriter output )
		{
			StringBuilder sbTemp = new StringBuilder();

			// The image file is written into the chart's physical temp directory before any HTML,
			// so the img tag rendered below refers to a file that already exists.
			GenerateImage( Chart, sFileName, Chart.GetPhysicalTempDirectory(), szDimensions, m_ImageDescription );
				
			// Kept in fields because the Write* hooks and DivideImage read them instead of taking
			// parameters.
			m_HtmlOutput = output;
			m_Chart = Chart;
				
			sbTemp.Append( "MAP_" );
			sbTemp.Append( sFileName );

			m_sFileName = sFileName;
			m_sMapName = sbTemp.ToString();
			// Hyphens become underscores because the image id is written into script as part of a
			// dotted expression (see HTMLImageMap.WriteOnMouseMoveEvent), where a hyphen would
			// read as subtraction; for example "a-b" becomes "a_b".
			m_sImageName = m_sFileName.Replace( "-", "_" );
			// Fetched after GenerateImage; GenerateEventHandlers walks its entries and DivideImage
			// reads its bitmap.
			m_ImageMapState = Chart.ChartControlScene.GetImageMapState();
				
			System.Web.UI.WebControls.Image image = GetTempImageControl( Chart, sFileName, m_ImageDescription );

			image.Attributes.Add( "id", m_sImageName );
			image.Attributes.Add( "usemap", "#" + m_sMapName );
									
			// The img tag is written before the script and the map, which GenerateImageMap appends
			// to the same writer.
			image.RenderControl( output );
				
			GenerateImageMap();
		}

		protected bool GenerateImageMap()
		{
			// Order matters: GenerateEventHandlers must fill m_mapColor2EventInfo before
			// DivideImage, whose WriteRect calls look up entries there. DivideImage must finish
			// before WriteRectanglesToMap emits the rectangles it collected, so the script block
			// comes out ahead of the map.
			WriteHeader();
			GenerateEventHandlers();
			WriteMapBegin();
			DivideImage();
			WriteRectanglesToMap();
			WriteMapEnd();
			WriteFooter();

			return true;
		}

		protected void WriteRectanglesToMap()
		{
			// Starts at 1 so that entry 0, the background, is written after every other area; in
			// an HTML map the first matching area wins, so the full-image background only catches
			// points no object area covers.
			for( int n = 1; n < m_mapColor2EventInfo.Count; n++ )
			{
				EventInfo eventInfo = (EventInfo)m_mapColor2EventInfo[n];
				WriteEvent( eventInfo );
			}

			if( m_mapColor2EventInfo.Count != 0 )
			{
				WriteEvent( (EventInfo)m_mapColor2EventInfo[0] );
			}
		}

		/// <summary>
		/// Virtual so a subclass can return a derived EventInfo; GenerateEventHandlers creates
		/// every entry through it.
		/// </summary>
		protected virtual EventInfo CreateEventInfo( int nColorIndex, string sEventHandler, IObjectEventSink pObjectEventSink, int nID )
		{
			return new EventInfo( nColorIndex, sEventHandler, pObjectEventSink, nID );
		}

		/// <summary>
		/// This and the hooks below do nothing here; GenerateImageMap and GenerateEventHandlers
		/// call them in a fixed order, and subclasses write the actual markup.
		/// </summary>
		protected virtual void WriteOnMouseMoveEvent( EventInfo newEventInfo )
		{
		}

		protected virtual void WriteOnMouseClickEvent(EventInfo newEventInfo)
		{
		}

		protected virtual void WriteEvent( EventInfo eventInfo )
		{
		}

		protected virtual void WriteMapBegin()
		{
		}

		protected virtual void WriteMapEnd()
		{
		}

		protected virtual void WriteScriptBegin()
		{
		}

		protected virtual void WriteScriptEnd()
		{
		}

		protected virtual void AppendImageMapTag()
		{
		}

		protected virtual void WriteHeader()
		{
		}

		protected virtual void WriteFooter()
		{
		}

		protected void DivideImage()
		{
			Rectangle rcArea;
			Rectangle rcAreaRect;
			Bitmap bitmap;
			int width, height;
			int nIndex;
			int nOldColor = 0;
			bool bAreaInProgress = false;
			int nWidth, nHeight;
			bool bAverage = UseAverageColor;
			// When true, cells of color 0 are not written one by one; after the scan, a single
			// rectangle covering the whole bitmap is added for color 0.
			bool bSeparateBackground = GetSeparateBackground();

			bitmap = (Bitmap)m_ImageMapState.GetBitmap();

			m_Color2Count = new SortedList();

			rcArea = new Rectangle( 0, 0, 0, 0 );
			rcAreaRect = new Rectangle( 0, 0, 0, 0 );

			nIndex = 0;

			nWidth = bitmap.Width;
			nHeight = bitmap.Height;

			for( height = 0; height < nHeight; height += m_nGridCellSize )
			{
				for( width = 0; width < nWidth; width += m_nGridCellSize )
				{
					int newColor;

					int nCellWidth, nCellHeight;

					// The last cell in a row or column is clipped to the bitmap edge: with a width
					// of 12 and a cell size of 5, cells start at 0, 5 and 10, and the last one is
					// 2 pixels wide.
					if( width + this.m_nGridCellSize >= nWidth )
						nCellWidth = nWidth - width;
					else
						nCellWidth = m_nGridCellSize;

					if( height + this.m_nGridCellSize >= nHeight )
						nCellHeight = nHeight - height;
					else
						nCellHeight = m_nGridCellSize;

					rcArea = new Rectangle( width, height, nCellWidth, nCellHeight );
					
					if( bAverage == true )
					{
						// Average mode takes the most frequent color in the cell, at one GetPixel
						// per pixel; otherwise only the center pixel is sampled, for example (11,
						// 2) for the cell (10, 0, 2, 5).
						newColor = GetAvgColorIndexForPixel( rcArea, bitmap );
					}
					else
					{
						newColor = Color2Int( bitmap.GetPixel( rcArea.Left + ( rcArea.Width / 2 ), rcArea.Top + ( rcArea.Height / 2 ) ) );
					}
					
					// A cell with the same color as the open run widens that run to the cell's
					// right edge, keeping its left, top and height, so runs grow only
					// horizontally.
					if( ( bAreaInProgress == true ) && ( newColor == nOldColor ) )
					{
						rcAreaRect = new Rectangle( rcAreaRect.Left, rcAreaRect.Top, rcArea.Right - rcAreaRect.Left, rcAreaRect.Height );
					} 
					else 
					{
						// A color change closes the previous run, which is written unless it is
						// background that is left to the full-image rectangle.
						if( bAreaInProgress == true )
						{
							if( ( nOldColor != 0 ) || ( bSeparateBackground == false ) )
							{
								WriteRect( rcAreaRect, nOldColor );
							}
						}

						rcAreaRect = new Rectangle( rcArea.Left, rcArea.Top, rcArea.Width, rcArea.Height );
						
						nOldColor = newColor;

						bAreaInProgress = true;
					}
				}

				// Flush the remainder of the rectangle...
				if( ( nOldColor != 0 ) || ( bSeparateBackground == false ) )
				{
					WriteRect( rcAreaRect, nOldColor );
				}
				// Reset so the first cell of the next row always starts a new run instead of
				// extending one from the row above.
				bAreaInProgress = false;
			}

			if( bSeparateBackground == true )
			{
				// Added last, this rectangle gives color 0 one area covering the whole image.
				Rectangle backShape = new Rectangle( 0, 0, bitmap.Width, bitmap.Height );
				WriteRect( backShape, 0 );
			}
		}

		/// <summary>
		/// Despite the name, returns the most frequent packed color among the pixels of rcTemp, not
		/// an average. The strict comparison keeps the first maximum in key order, so on a tie the
		/// lowest color wins: pixels 7, 3, 7, 3 give 3. An empty rectangle returns 0, the
		/// background.
		/// </summary>
		protected int GetAvgColorIndexForPixel( Rectangle rcTemp, Bitmap bitmap )
		{
			int nMaxCount = 0;
			int nMostFrequentIndex = -1;
			int nColorIndex;
			m_Color2Count.Clear();

			for( int i = rcTemp.Left; i < rcTemp.Right; i++ )
			{
				for( int j = rcTemp.Top; j < rcTemp.Bottom; j++ )
				{
					int nColor;

					nColor = Color2Int( bitmap.GetPixel( i, j ) );

					nColorIndex = m_Color2Count.IndexOfKey( nColor );

					if( nColorIndex == -1 )
					{
						m_Color2Count.Add( nColor, 1 );
					}
					else
					{
						// nMaxCount is borrowed here to hold the old count; it is set again before
						// the search below.
						nMaxCount = (int)m_Color2Count.GetByIndex( nColorIndex );
						m_Color2Count.SetByIndex( nColorIndex, nMaxCount + 1 );
					}
				}
			}

			if( m_Color2Count.Count == 0 )
				return 0;

			nMostFrequentIndex = 0;

			nMaxCount = (int)m_Color2Count.GetByIndex( 0 );

			for( int n = 1; n < m_Color2Count.Count; n++ )
			{
				int nOldCount = (int)m_Color2Count.GetByIndex( n );
				if( nOldCount > nMaxCount )
				{
					nMostFrequentIndex = n;
					nMaxCount = nOldCount;
				}
			}

			return (int)m_Color2Count.GetKey( nMostFrequentIndex );
		}

		/// <summary>
		/// For each image map state entry that GetAt fills, builds an EventInfo named "E" plus the
		/// state index (for example "E3"), caches its flags, writes its script handlers and appends
		/// it to m_mapColor2EventInfo, all inside one script block.
		/// </summary>
		protected void GenerateEventHandlers()
		{
			// One description object is reused; GetAt overwrites it for each index, and only its
			// sink and ID are passed on.
			GLEventSinkDescription eventDescription = new GLEventSinkDescription();
			StringBuilder eventHandlerName = new StringBuilder();

			WriteScriptBegin();

			m_mapColor2EventInfo.Clear();

			for( int n = 0; n < m_ImageMapState.Count; n++ )
			{
				// Emptied on each pass so the builder holds only the current name.
				eventHandlerName.Remove( 0, eventHandlerName.Length );
				eventHandlerName.AppendFormat( "E{0:}", n );

				if( m_ImageMapState.GetAt( n, eventDescription ) == true )
				{
					EventInfo pEventInfo = CreateEventInfo( n, eventHandlerName.ToString(), eventDescription.ObjectEventSink, eventDescription.ID );

					// Must run before the Write* calls, which read the cached HasOnMouseMove and
					// HasOnMouseClick flags.
					pEventInfo.CacheValues( m_Chart );
					
					WriteOnMouseMoveEvent( pEventInfo );
					WriteOnMouseClickEvent( pEventInfo );

					m_mapColor2EventInfo.Add( pEventInfo );
				}
			}

			WriteScriptEnd();
		}

		/// <summary>
		/// Write an Area of equal color in the HTML
		/// </summary>
		protected void WriteRect( Rectangle rcAreaRect, int nColorIndex )
		{
			// Color values outside the list range are ignored, as are entries that IsEmpty reports
			// as having nothing to write.
			if( nColorIndex < m_mapColor2EventInfo.Count && nColorIndex >= 0 )
			{
				EventInfo eventInfo = (EventInfo)m_mapColor2EventInfo[nColorIndex];
				
				if( eventInfo.IsEmpty() == false )
				{
					eventInfo.PolygonManager.AddRectangle( rcAreaRect );
				}
			}

		}

		/// <summary>
		/// A subclass can return false so that background cells are written like any other color
		/// instead of as one full-image rectangle.
		/// </summary>
		protected virtual bool GetSeparateBackground()
		{
			return true; 
		}

		/// <summary>
		/// Packs blue into bits 16-23, green into 8-15 and red into 0-7, dropping alpha: pure red
		/// (255, 0, 0) gives 255 and pure blue gives 16711680. Int2Color undoes this packing.
		/// </summary>
		protected int Color2Int( Color color )
		{
			return ( color.B * 65536 ) + ( color.G * 256 ) + color.R;
		}

		protected Color Int2Color( int nValue )
		{
			int r, g, b;
			b = (nValue & 0x00FF0000) >> 16;
			g = (nValue & 0x0000FF00) >> 8;
			r = nValue & 0x000000FF;
			return Color.FromArgb( r, g, b );
		}
	}
}
