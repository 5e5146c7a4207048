/*
 * Produces the HTML side of the image map: a JScript or VBScript block of handler functions,
 * followed by a MAP element with one area per polygon. For each EventInfo it writes a mouse-move
 * handler that sets the image's cursor style and a click handler that opens or navigates to the
 * entry's URL. The area attributes call those handlers by the same generated names. Custom map
 * area attributes can embed the three placeholder constants, which WriteEvent swaps for the
 * generated onclick, onmousemove and title attributes. The chosen script language is stored by
 * Serialize and shapes every handler, attribute and escape.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using Xceed.Chart.GLCore;
using Xceed.Chart.Core;

namespace Xceed.Chart.Server
{
	public class HTMLImageMap : BaseImageMap
	{
		/// <summary>
		/// Placeholders looked for in custom map area attributes: EventInfo uses their presence to
		/// decide which handlers exist, and WriteEvent replaces them with the generated attributes.
		/// </summary>
		internal const string c_sDefaultMouseClick = "#default_mouse_click";
		internal const string c_sDefaultMouseMove = "#default_mouse_move";
		internal const string c_sDefaultTitle = "#default_title";

		protected ClientSideScript m_nClientSideScript;

		/// <summary>
		/// Defaults to PNG images and JScript.
		/// </summary>
		public HTMLImageMap():base( ImageType.PNG )
		{
			m_nClientSideScript = ClientSideScript.JScript;
		}

		#region Properties
		public ClientSideScript ClientSideScript
		{
			get { return m_nClientSideScript; }
			set { m_nClientSideScript = value; }
		}
		#endregion

		#region Methods
		public new object Clone()
		{
			HTMLImageMap clone = (HTMLImageMap)this.MemberwiseClone();
			// MemberwiseClone copies only the reference, so the description is replaced with the
			// result of its own Clone.
			clone.m_ImageDescription = (ImageDescription)m_ImageDescription.Clone();

			return clone;
		}

		public new virtual NResponseType GetResponseType()
		{
			return NResponseType.HTMLImageMap;
		}

		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never )]
		public override void Serialize( XmlDocument document, XmlNode section, bool bSave )
		{
			XmlAttributeCollection attributes = section.Attributes;

			// Saving writes the response type and the script name; loading reads only the script,
			// and a missing attribute gives JScript.
			if( bSave == true )
			{
				SetStringAttribute( "type", Response.StringFromResponseType( this.GetResponseType() ), attributes, document );
				SetStringAttribute( "clientSideScript", StringFromClientSideScript( m_nClientSideScript ), attributes, document );
			}
			else
			{
				m_nClientSideScript = ClientSideScriptFromString( GetStringAttribute( "clientSideScript", StringFromClientSideScript( ClientSideScript.JScript ), attributes ) );
			}

			base.Serialize(document, section, bSave);
		}

		/// <summary>
		/// Values other than VBScript map to "JScript".
		/// </summary>
		protected string StringFromClientSideScript( ClientSideScript nClientSideScript )
		{
			string sNewStr = "JScript";

			switch( nClientSideScript )
			{
				case ClientSideScript.VBScript:
					sNewStr = "VBScript";
					break;
				case ClientSideScript.JScript:
					sNewStr = "JScript";
					break;
			}

			return sNewStr;
		}

		/// <summary>
		/// Unrecognized strings map to JScript, the same default that Serialize uses on load.
		/// </summary>
		protected ClientSideScript ClientSideScriptFromString( string str )
		{
			ClientSideScript nClientSideScript = ClientSideScript.JScript;

			switch( str )
			{
				case "VBScript":
					nClientSideScript = ClientSideScript.VBScript;
					break;

				case "JScript":
					nClientSideScript = ClientSideScript.JScript;
					break;
			}

			return nClientSideScript;
		}

		/// <summary>
		/// Writes a handler such as "function E3MM()" whose body sets &lt;parent id&gt;.&lt;image
		/// name&gt;.style.cursor to the keyword for the entry's cursor; nothing is written unless
		/// HasOnMouseMove was cached as true.
		/// </summary>
		protected override void WriteOnMouseMoveEvent( EventInfo newEventInfo )
		{
			if( newEventInfo.HasOnMouseMove == false )
				return;

			if( m_nClientSideScript == ClientSideScript.VBScript )
			{
				m_HtmlOutput.Write( "Sub " );
				m_HtmlOutput.Write( newEventInfo.GetEventHandlerForMouseEvent( MouseAction.MouseMove ) );
				m_HtmlOutput.Write( "()\r\n" );
			}
			else
			{
				m_HtmlOutput.Write( "function " );
				m_HtmlOutput.Write( newEventInfo.GetEventHandlerForMouseEvent( MouseAction.MouseMove ) );
				m_HtmlOutput.Write( "()\r\n{\r\n" );
			}

			if( m_nClientSideScript == ClientSideScript.VBScript )
			{
				// The image is reached through the chart's parent control ID and the underscored
				// image name set in GenerateFileAndHtml.
				m_HtmlOutput.Write( "\t" + m_Chart.Parent.ID + "." );
				m_HtmlOutput.Write( m_sImageName );
				m_HtmlOutput.Write( ".style.cursor = \"" );
				m_HtmlOutput.Write( GetCursorHTMLMouseString( (Xceed.Chart.GraphicsCore.CursorType)newEventInfo.CursorType ) );
				m_HtmlOutput.Write( "\"\r\n" );
			}
			else
			{
				m_HtmlOutput.Write( "\t" + m_Chart.Parent.ID + "." );
				m_HtmlOutput.Write( m_sImageName );
				m_HtmlOutput.Write( ".style.cursor = '" );
				m_HtmlOutput.Write( GetCursorHTMLMouseString( (Xceed.Chart.GraphicsCore.CursorType)newEventInfo.CursorType ) );
				m_HtmlOutput.Write( "';\r\n" );
			}

			if( m_nClientSideScript == ClientSideScript.VBScript )
				m_HtmlOutput.Write( "End Sub\r\n" );
			else
				m_HtmlOutput.Write( "}\r\n" );
		}

		/// <summary>
		/// Writes the "E3LB"-style handler only when HasOnMouseClick is true; OpenInNewWindow
		/// chooses window.open over window.navigate.
		/// </summary>
		protected override void WriteOnMouseClickEvent( EventInfo newEventInfo )
		{
			if( newEventInfo.HasOnMouseClick == false )
				return;

			if( m_nClientSideScript == ClientSideScript.VBScript )
			{
				m_HtmlOutput.Write( "Sub " );
				m_HtmlOutput.Write( newEventInfo.GetEventHandlerForMouseEvent( MouseAction.LButtonClick ) );
				m_HtmlOutput.Write( "()\r\n" );
			}
			else
			{
				m_HtmlOutput.Write( "function " );
				m_HtmlOutput.Write( newEventInfo.GetEventHandlerForMouseEvent( MouseAction.LButtonClick ) );
				m_HtmlOutput.Write( "()\r\n{\r\n" );
			}

			if( newEventInfo.OpenInNewWindow == true )
			{
				if( m_nClientSideScript == ClientSideScript.VBScript )
				{
					m_HtmlOutput.Write( "\twindow.open \"" );
					// The URL passes through EncodeScriptString so that a quote in it cannot end
					// the script string.
					m_HtmlOutput.Write( EncodeScriptString( newEventInfo.URL ) );
					m_HtmlOutput.Write( " \"\r\n" );
				}
				else
				{
					m_HtmlOutput.Write( "\twindow.open (\"" );
					m_HtmlOutput.Write( EncodeScriptString( newEventInfo.URL ) );
					m_HtmlOutput.Write( " \");\r\n" );
				}
			}
			else
			{
				if( m_nClientSideScript == ClientSideScript.VBScript )
				{
					m_HtmlOutput.Write( "\twindow.navigate \"" );
					m_HtmlOutput.Write( EncodeScriptString( newEventInfo.URL ) );
					m_HtmlOutput.Write( " \"\r\n" );
				}
				else
				{
					m_HtmlOutput.Write( "\twindow.navigate (\"" );
					m_HtmlOutput.Write( EncodeScriptString( newEventInfo.URL ) );
					m_HtmlOutput.Write( " \")\r\n" );
				}
			}

			if( m_nClientSideScript == ClientSideScript.VBScript )
				m_HtmlOutput.Write( "End Sub\r\n" );
			else
				m_HtmlOutput.Write( "}\r\n" );
		}

		private string EncodeScriptString( string sText )
		{
			if( sText == null )
				return string.Empty;

			bool bVBScript = ( m_nClientSideScript == ClientSideScript.VBScript );
			StringBuilder sb = new StringBuilder( sText.Length );

			foreach( char c in sText )
			{
				if( c == '"' )
					sb.Append( bVBScript ? "\"\"" : "\\\"" );
				else if( !bVBScript && ( c == '\\' || c == '\'' ) )
					sb.Append( '\\' ).Append( c );
				else if( c < 0x20 || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029' )
				{
					if( bVBScript )
						sb.Append( "\" & ChrW(" + ((int)c).ToString( System.Globalization.CultureInfo.InvariantCulture ) + ") & \"" );
					else
						sb.AppendFormat( System.Globalization.CultureInfo.InvariantCulture, "\\u{0:X4}", (int)c );
				}
				else
					sb.Append( c );
			}

			return sb.ToString();
		}

		/// <summary>
		/// Entries that IsEmpty reports are skipped; each remaining entry writes one area per
		/// polygon, all sharing the same attribute string.
		/// </summary>
		protected override void WriteEvent( EventInfo eventInfo )
		{
			if( eventInfo.IsEmpty() == true )
				return;

			string sMapAreaAttributes;

			// Custom attributes are used as given, with placeholders replaced; a placeholder whose
			// feature is absent becomes an empty string.
			if( eventInfo.CustomMapAreaAttributes.Length != 0 )
			{
				sMapAreaAttributes = eventInfo.CustomMapAreaAttributes;
				sMapAreaAttributes = sMapAreaAttributes.Replace( c_sDefaultMouseClick, GetOnMouseClickAttribute( eventInfo ) );
				sMapAreaAttributes = sMapAreaAttributes.Replace( c_sDefaultMouseMove, GetOnMouseMoveAttribute( eventInfo ) );
				sMapAreaAttributes = sMapAreaAttributes.Replace( c_sDefaultTitle, GetTitleAttribute( eventInfo ) );
			}
			else
			{
				sMapAreaAttributes = GetOnMouseClickAttribute( eventInfo ) + GetOnMouseMoveAttribute( eventInfo ) + GetTitleAttribute( eventInfo );
			}

			for( int n = 0; n < eventInfo.PolygonManager.Count; n++ )
			{
				// Each polygon's description is followed by the attributes and the '>' that ends
				// the tag.
				m_HtmlOutput.Write( ((NPolygon)eventInfo.PolygonManager[n]).GetHTMLDescription() );
				m_HtmlOutput.Write( sMapAreaAttributes );
				m_HtmlOutput.Write( ">\r\n" );
			}
		}

		protected override void WriteMapBegin()
		{
			m_HtmlOutput.Write( "<MAP NAME=\"" );
			m_HtmlOutput.Write( m_sMapName );
			m_HtmlOutput.Write( "\">\r\n" );
		}

		protected override void WriteMapEnd()
		{
			m_HtmlOutput.Write( "</MAP>\r\n" );
		}

		protected override void WriteScriptBegin()
		{
			if( m_nClientSideScript == ClientSideScript.VBScript )
				m_HtmlOutput.Write( "<script LANGUAGE = \"VBScript\">\r\n" );
			else
				m_HtmlOutput.Write( "<script LANGUAGE = \"JScript\">\r\n" );
		}

		protected override void WriteScriptEnd()
		{
			m_HtmlOutput.Write( "</script>\r\n" );
		}

		protected override void AppendImageMapTag()
		{
			m_HtmlOutput.Write( "</script>\r\n" );
		}

		protected override void WriteHeader()
		{
		}

		protected override void WriteFooter()
		{
		}

		/// <summary>
		/// Maps the chart cursor to a keyword for style.cursor; any value not listed gives
		/// "default".
		/// </summary>
		protected string GetCursorHTMLMouseString( Xceed.Chart.GraphicsCore.CursorType cursorType )
		{
			string retVal;
			
			switch( cursorType )
			{
				case Xceed.Chart.GraphicsCore.CursorType.Cross:			// crosshair
					retVal = "crosshair";
					break;

				case Xceed.Chart.GraphicsCore.CursorType.Hand:			// hand
					retVal = "hand";
					break;

				case Xceed.Chart.GraphicsCore.CursorType.Help:			// help
					retVal = "help";
					break;
				
				case Xceed.Chart.GraphicsCore.CursorType.IBeam:			// text
					retVal = "text";
					break;

				case Xceed.Chart.GraphicsCore.CursorType.SizeAll:		// move
					retVal = "move";
					break;

				case Xceed.Chart.GraphicsCore.CursorType.SizeNESW:		// nesw-resize
					retVal = "nesw-resize";
					break;
				
				case Xceed.Chart.GraphicsCore.CursorType.SizeNS:		// ns-resize  or;  n-resize
					retVal = "ns-resize";
					break;
				
				case Xceed.Chart.GraphicsCore.CursorType.SizeNWSE:		// nwse-resize
					retVal = "nwse-resize";
					break;
				
				case Xceed.Chart.GraphicsCore.CursorType.SizeWE:		// we-resize  or;  e-resize
					retVal = "we-resize";
					break;
			
				case Xceed.Chart.GraphicsCore.CursorType.UpArrow:		// n-resize
					retVal = "n-resize";
					break;
				
				case Xceed.Chart.GraphicsCore.CursorType.WaitCursor:	// wait
					retVal = "wait";
					break;
				
				default:											// default
					retVal = "default";
					break;
			}

			return retVal;
		}
		#endregion
		
		#region Private/Protected Event Handlers Related
		/// <summary>
		/// Returns an empty string when the entry has no mouse-move handler, so callers can
		/// concatenate or substitute the result without checking.
		/// </summary>
		internal string GetOnMouseMoveAttribute( EventInfo eventInfo )
		{
			if( eventInfo.HasOnMouseMove == false )
				return string.Empty;

			System.Text.StringBuilder attrOnMouseMove = new StringBuilder();
			
			attrOnMouseMove.Append( " onmousemove=" );
			attrOnMouseMove.Append( eventInfo.GetEventHandlerForMouseEvent( MouseAction.MouseMove ) );
			
			// JScript gets "()" so that the attribute reads onmousemove=E3MM(); VBScript keeps the
			// bare name, onmousemove=E3MM.
			if( m_nClientSideScript == ClientSideScript.JScript )
			{
				attrOnMouseMove.Append( "()" );
			}
			
			return attrOnMouseMove.ToString();
		}

		internal string GetOnMouseClickAttribute( EventInfo eventInfo )
		{
			if( eventInfo.HasOnMouseClick == false )
				return string.Empty;
			
			StringBuilder attrOnLButtonClick = new StringBuilder();
			
			attrOnLButtonClick.Append( " onclick=" );
			attrOnLButtonClick.Append( eventInfo.GetEventHandlerForMouseEvent( MouseAction.LButtonClick ) );

			if( m_nClientSideScript == ClientSideScript.JScript )
				attrOnLButtonClick.Append( "()" );
			
			return attrOnLButtonClick.ToString();
		}

		internal string GetTitleAttribute( EventInfo eventInfo )
		{
			if( eventInfo.HasTitle == false )
				return string.Empty;
			
			StringBuilder attrTitle = new StringBuilder();
			
			attrTitle.Append( " title=\"" );
			// The tooltip is HTML-encoded, so a quote in it cannot close the title attribute
			// early.
			attrTitle.Append( HttpUtility.HtmlEncode( eventInfo.Tooltip ) );
			attrTitle.Append( "\"" );
			
			return attrTitle.ToString();
		}
		#endregion
	}
}
