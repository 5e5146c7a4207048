/*
 * Implements XmlWriter by building DOM nodes under a given element instead of producing text.
 * m_Current is the element receiving new children: WriteStartElement appends an element and
 * descends into it and WriteEndElement climbs back to the parent, so start and end calls must pair
 * up. Attributes go onto m_Current while m_Attribute is open, and every text call funnels into
 * WriteString, which appends to the open attribute or adds a text node.
 */
using System;
using System.Xml;

namespace Xceed.Chart.Server
{
	/// <summary>
	/// An XmlWriter that builds what is written as child nodes of an element of a document, so an
	/// XmlSerializer can write straight into a configuration section.
	/// </summary>
	internal class XmlNodeWriter : XmlWriter
	{
		private XmlDocument m_Document;
		private XmlNode m_Current;
		private XmlAttribute m_Attribute;
		private WriteState m_WriteState;
		private const string c_sXmlnsNamespace = "http://www.w3.org/2000/xmlns/";

		/// <summary>
		/// Writes under root; with bClearCurrentContents its children and attributes go first.
		/// </summary>
		public XmlNodeWriter( XmlElement root, bool bClearCurrentContents )
		{
			m_Document = root.OwnerDocument;
			m_Current = root;
			m_WriteState = WriteState.Start;
			// XmlElement.RemoveAll drops both the children and the attributes of root.
			if( bClearCurrentContents )
				root.RemoveAll();
		}

		public override WriteState WriteState
		{
			get { return m_WriteState; }
		}

		private void Append( XmlNode node )
		{
			m_Current.AppendChild( node );
			// Any appended node moves the state from Start to Content.
			m_WriteState = WriteState.Content;
		}

		// The root element stands for the document: the declaration and the end are not written.
		public override void WriteStartDocument()
		{
		}

		public override void WriteStartDocument( bool standalone )
		{
		}

		public override void WriteEndDocument()
		{
		}

		public override void WriteDocType( string name, string pubid, string sysid, string subset )
		{
		}

		public override void WriteStartElement( string prefix, string localName, string ns )
		{
			if( ns == null )
				ns = string.Empty;
			// With no prefix given, the prefix comes from the nearest matching xmlns declaration;
			// if none matches, the element is created unprefixed in ns.
			if( prefix == null )
				prefix = ns.Length != 0 ? LookupPrefix( ns ) : null;
			XmlElement element = m_Document.CreateElement( prefix == null ? string.Empty : prefix, localName, ns );
			Append( element );
			m_Current = element;
			m_WriteState = WriteState.Element;
		}

		public override void WriteEndElement()
		{
			m_Current = m_Current.ParentNode;
			m_WriteState = WriteState.Content;
		}

		public override void WriteFullEndElement()
		{
			WriteEndElement();
		}

		public override void WriteStartAttribute( string prefix, string localName, string ns )
		{
			// Namespace declarations, xmlns:p or a bare xmlns, are put in the reserved namespace
			// held in c_sXmlnsNamespace, as the DOM expects for them.
			if( prefix == "xmlns" || ( ( prefix == null || prefix.Length == 0 ) && localName == "xmlns" ) )
				ns = c_sXmlnsNamespace;
			else if( ns == null )
				ns = string.Empty;
			if( prefix == null )
				prefix = ns.Length != 0 ? LookupPrefix( ns ) : null;
			m_Attribute = m_Document.CreateAttribute( prefix == null ? string.Empty : prefix, localName, ns );
			// Attributes attach to m_Current, which after WriteStartElement is the element just
			// started.
			m_Current.Attributes.Append( m_Attribute );
			m_WriteState = WriteState.Attribute;
		}

		public override void WriteEndAttribute()
		{
			m_Attribute = null;
			m_WriteState = WriteState.Element;
		}

		public override void WriteString( string text )
		{
			// While an attribute is open, text is added to its value, so several WriteString calls
			// build one value; outside an attribute, empty or null text adds no node.
			if( m_Attribute != null )
				m_Attribute.Value += text;
			else if( text != null && text.Length > 0 )
				Append( m_Document.CreateTextNode( text ) );
		}

		public override void WriteCData( string text )
		{
			Append( m_Document.CreateCDataSection( text ) );
		}

		public override void WriteComment( string text )
		{
			Append( m_Document.CreateComment( text ) );
		}

		public override void WriteProcessingInstruction( string name, string text )
		{
			Append( m_Document.CreateProcessingInstruction( name, text ) );
		}

		public override void WriteEntityRef( string name )
		{
			Append( m_Document.CreateEntityReference( name ) );
		}

		public override void WriteCharEntity( char ch )
		{
			WriteString( ch.ToString() );
		}

		public override void WriteWhitespace( string ws )
		{
			WriteString( ws );
		}

		public override void WriteSurrogateCharEntity( char lowChar, char highChar )
		{
			// The string is built high surrogate first, the order of a UTF-16 pair, although the
			// parameters list the low one first.
			WriteString( new string( new char[] { highChar, lowChar } ) );
		}

		public override void WriteChars( char[] buffer, int index, int count )
		{
			WriteString( new string( buffer, index, count ) );
		}

		public override void WriteRaw( char[] buffer, int index, int count )
		{
			// Raw text becomes an ordinary text node, so any markup in it is escaped when the
			// document is saved.
			WriteString( new string( buffer, index, count ) );
		}

		public override void WriteRaw( string data )
		{
			WriteString( data );
		}

		public override void WriteBase64( byte[] buffer, int index, int count )
		{
			WriteString( Convert.ToBase64String( buffer, index, count ) );
		}

		public override void Flush()
		{
		}

		public override string LookupPrefix( string ns )
		{
			// Walks from m_Current up through the ancestor elements, stopping at the document
			// node, and returns the local name of the first xmlns-prefixed attribute whose value
			// is ns, so a declaration xmlns:c with value ns gives c. A bare xmlns default
			// declaration has no xmlns prefix, so it never matches.
			for( XmlNode node = m_Current; node is XmlElement; node = node.ParentNode )
			{
				foreach( XmlAttribute attribute in node.Attributes )
				{
					if( attribute.Value == ns && attribute.Prefix == "xmlns" )
						return attribute.LocalName;
				}
			}
			return null;
		}
	}
}
