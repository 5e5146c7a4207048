/*
 * Holds one clickable chart object for the image map: its state index, script handler name, event
 * sink and sink ID, plus the polygon areas DivideImage adds for it. The event value properties ask
 * the sink again on every read, passing the ID. CacheValues stores three flags that decide which
 * handlers and attributes HTMLImageMap writes; those flags stay false until it runs. When custom
 * map area attributes are present, each flag also depends on a placeholder appearing in them.
 */
using System;
using System.Text;

using Xceed.Chart.GLCore;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Core;


namespace Xceed.Chart.Server
{
	[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never )]
	public class EventInfo
	{
		protected int m_nColorIndex;
		protected string m_sEventHandler;
		protected IObjectEventSink m_pObjectEventSink;
		/// <summary>
		/// Collects the rectangles WriteRect adds for this entry; HTMLImageMap writes one map area
		/// for each polygon in it.
		/// </summary>
		internal NPolygonManager m_PolygonManager;
		protected int m_nID;
		protected bool m_bHasOnMouseClick;
		protected bool m_bHasOnMouseMove;
		protected bool m_bHasTitle;

		public EventInfo( int nColorIndex, string sEventHandler, IObjectEventSink pObjectEventSink, int nID )
		{
			m_nColorIndex = nColorIndex;
			m_sEventHandler = sEventHandler;
			m_pObjectEventSink = pObjectEventSink;
			m_nID = nID;
			m_PolygonManager = new NPolygonManager();
		}

		#region Properties
		public int ColorIndex
		{
			get
			{
				return m_nColorIndex;
			}
		}

		internal NPolygonManager PolygonManager
		{
			get
			{
				return m_PolygonManager;
			}
		}

		public int ID
		{
			get
			{
				return m_nID;
			}
		}

		
		#region Event Values Properties
		public bool OpenInNewWindow
		{
			get 
			{
				return this.m_pObjectEventSink.GetOpenInNewWindow( this.m_nID );
			}
		}
		
		public int CursorType
		{
			get
			{
				return this.m_pObjectEventSink.GetCursorType( this.m_nID );
			}
		}

		public string URL
		{
			get
			{
				return this.m_pObjectEventSink.GetURL( this.m_nID );
			}
		}

		public string Tooltip
		{
			get
			{
				return this.m_pObjectEventSink.GetTooltipText( this.m_nID );
			}
		}

		public bool ChangeCursor
		{
			get
			{
				return this.m_pObjectEventSink.GetChangeCursor( this.m_nID );
			}
		}

		public string ServerEventDescription
		{
			get
			{
				return this.m_pObjectEventSink.GetServerEventDescription( this.m_nID );
			}
		}

		public string CustomMapAreaAttributes
		{
			get
			{
				return this.m_pObjectEventSink.GetCustomMapAreaAttributes( this.m_nID );
			}
		}
		#endregion

		public bool HasOnMouseClick
		{
			get
			{
				return m_bHasOnMouseClick;
			}
		}

		public bool HasOnMouseMove
		{
			get
			{
				return m_bHasOnMouseMove;
			}
		}

		public bool HasTitle
		{
			get
			{
				return m_bHasTitle;
			}
		}

		#endregion
	
		#region Methods		
		/// <summary>
		/// Custom attributes always make an entry non-empty. Otherwise it is empty only with no
		/// URL, no tooltip and no cursor change, and never when ColorIndex is 0, so the background
		/// entry is always kept.
		/// </summary>
		public virtual bool IsEmpty()
		{
			if( this.CustomMapAreaAttributes.Length != 0 )
				return false;
			else
				return ( this.URL.Length == 0 ) && ( this.Tooltip.Length == 0 ) && 
					( this.ChangeCursor == false ) && ( ColorIndex != 0 );
		}

		/// <summary>
		/// Same test as IsEmpty, but the URL and the custom attributes are not considered.
		/// </summary>
		public bool IsEmptyDiscardURL()
		{
			return ( this.Tooltip.Length == 0 ) && ( this.ChangeCursor == false ) && ( ColorIndex != 0 );
		}

		/// <summary>
		/// GenerateEventHandlers calls this before it writes any handler for the entry.
		/// </summary>
		public virtual void CacheValues( ChartServerControl chart )
		{
			m_bHasOnMouseClick = this.GetHasOnMouseClickEvent( chart );
			m_bHasOnMouseMove = this.GetHasOnMouseMoveEvent();
			m_bHasTitle = this.GetHasTitle();
		}

		/// <summary>
		/// Appends an action suffix to the base handler name: "E3" with MouseMove gives "E3MM", and
		/// with LButtonClick gives "E3LB". Any action other than the five listed returns an empty
		/// string.
		/// </summary>
		internal string GetEventHandlerForMouseEvent( MouseAction mouseAction )
		{
			System.Text.StringBuilder sBuilder = new StringBuilder();

			sBuilder.Append( m_sEventHandler );

			switch( mouseAction )
			{
				case MouseAction.LButtonClick:
					sBuilder.Append( "LB" );
					break;
				case MouseAction.LButtonDoubleClick:
					sBuilder.Append( "LBDC" );
					break;
				case MouseAction.RButtonClick:
					sBuilder.Append( "RB" );
					break;
				case MouseAction.RButtonDoubleClick:
					sBuilder.Append( "RBDC" );
					break;
				case MouseAction.MouseMove:
					sBuilder.Append( "MM" );
					break;
				default:
					return string.Empty;
			}

			return sBuilder.ToString();
		}

		/// <summary>
		/// With custom attributes containing "#default_mouse_click" and a URL, the result is true;
		/// with attributes that lack the placeholder, it is false even when a URL is set.
		/// </summary>
		protected virtual bool GetHasOnMouseClickEvent( ChartServerControl chart )
		{
			string sCustomMapAreaAttributes = CustomMapAreaAttributes;

			if( sCustomMapAreaAttributes.Length == 0 )
			{
				// There is no custom map attributes, so use URL.
				return ( URL.Length != 0 );
			}
			else
			{
				// There is custom map attributes, but we still need
				// an URL to generate the JavaScript.
				return ( sCustomMapAreaAttributes.IndexOf( HTMLImageMap.c_sDefaultMouseClick ) != -1 ) && ( URL.Length != 0 );
			}
		}

		protected virtual bool GetHasTitle()
		{
			string sCustomMapAreaAttributes = CustomMapAreaAttributes;

			if( sCustomMapAreaAttributes.Length == 0 )
			{
				// There is no custom map attributes, so use the tooltip.
				return ( this.Tooltip.Length != 0 );
			}
			else
			{
				// There is custom map attributes, but we still need
				// a tooltip to generate the title.
				return ( sCustomMapAreaAttributes.IndexOf( HTMLImageMap.c_sDefaultTitle ) != -1 ) && ( this.Tooltip.Length != 0 );
			}
		}

		protected virtual bool GetHasOnMouseMoveEvent()
		{
			string sCustomMapAreaAttributes = CustomMapAreaAttributes;

			// ColorIndex 0 counts as a cursor change, so the background gets a mouse-move handler
			// whenever the custom attributes allow one.
			bool bHasChangeCursor = ( ( this.ChangeCursor == true ) || ( this.ColorIndex == 0 ) );
			
			if( sCustomMapAreaAttributes.Length == 0 )
			{
				// There is no custom map attributes, so use default.
				return bHasChangeCursor;
			}
			else
			{
				// There is custom map attributes, use them.
				if( sCustomMapAreaAttributes.IndexOf( HTMLImageMap.c_sDefaultMouseMove ) != -1 )
					return bHasChangeCursor;
				else
					return false;
			}
		}
		#endregion
	}
}
