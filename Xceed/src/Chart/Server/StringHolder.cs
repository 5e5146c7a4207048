/*
 * Turns a binary stream into a list of small XML strings and back. LoadFromStream clears the list,
 * compresses the input with Deflate into memory, and splits the result into 128-byte chunks, each
 * stored as a State element holding BinHex text. It then puts a StringHolderCount at index 0.
 * SaveToStream skips that first entry, decodes every chunk back into one buffer and decompresses
 * it into the caller's stream. For example, 300 compressed bytes become chunks of 128, 128 and 44
 * bytes, giving three holders plus a count of 4.
 */
using System.Xml;
using System.IO;
using System.Collections;
using System.ComponentModel;

using Xceed.Chart.Utilities;
using Xceed.Chart.Server.Compression;

namespace Xceed.Chart.Server
{
	[EditorBrowsable(EditorBrowsableState.Never)]
    public class StringHolder
	{
		private string m_sData;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public StringHolder() {}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public StringHolder( string sData ) { m_sData = sData; }
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string Data
		{
			set {m_sData = value;}
			get {return m_sData;}
		}
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
    public class StringHolderCollection : ArrayList
	{
		/// <summary>
		/// Chunk size in bytes; a full chunk becomes 256 hex characters.
		/// </summary>
		private const int m_nStringHolderSize  = 128;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public StringHolderCollection() : base() {}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void LoadFromStream( Stream stream )
		{
			byte[] stateData = new byte[m_nStringHolderSize];
			int nBytesRead;

			// Clearing first keeps the count entry at index 0 the only non-holder item.
			Clear();

			// Optimise with a custom, fast attachable Stream-to-Stream compression algorithm
			MemoryStream pStream         = new MemoryStream();
			// The input is compressed into memory before chunking, and SaveToStream reverses this
			// with Decompress.
			Deflate.Compress(stream, pStream);

			// The compression left the position at the end, so it is rewound before reading.
			pStream.Seek( 0, SeekOrigin.Begin );
						
 			nBytesRead = pStream.Read( stateData , 0, m_nStringHolderSize);
			while( nBytesRead != 0 )
			{
				// Construct the StringWriter to be fed to an XmlTextWriter for clean content integration
				StringWriter stringWriter = new StringWriter();
				XmlTextWriter xmlWriter   = new XmlTextWriter( stringWriter );
				xmlWriter.WriteStartElement("State");
				// Only nBytesRead bytes are encoded, so a short final chunk is not padded.
				xmlWriter.WriteBinHex( stateData, 0, nBytesRead );
				xmlWriter.WriteEndElement();
				Add( new StringHolder( stringWriter.GetStringBuilder().ToString()) );
				nBytesRead = pStream.Read( stateData , 0, m_nStringHolderSize);
			}
			pStream.Close();
			// Count is read before the insert, so the stored value equals the list length
			// afterwards, for example 3 chunks give 4.
			Insert(0, new StringHolderCount( Count + 1 ));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SaveToStream( Stream stream )
		{
			byte[] stateData = new byte[m_nStringHolderSize];
			int nBytesRead;
			
			// Optimise with a custom, fast attachable Stream-to-Stream compression algorithm
			MemoryStream pStream = new MemoryStream();
			
			// Starts at 1 to skip the count entry, and casts every other item to StringHolder.
			for(int i = 1; i <Count ; i++)
			{
				StringHolder sh = ( StringHolder )this[ i ];
				StringReader stringReader = new StringReader(sh.Data);
				XmlTextReader xmlReader = new XmlTextReader( stringReader );
				// Positions the reader on the State element so that ReadBinHex reads its content.
				xmlReader.Read();		// Load the first node

				// Successive ReadBinHex calls read chunks of the element's content
				// until zero is returned.

				do
				{
					nBytesRead = xmlReader.ReadBinHex(stateData, 0, m_nStringHolderSize);
					pStream.Write( stateData, 0, nBytesRead);
				} while( nBytesRead != 0 );
			}
			// Rewound so that decompression reads from the first decoded byte.
			pStream.Seek( 0, SeekOrigin.Begin);
			Deflate.Decompress(pStream, stream);
		}
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
    public class StringHolderCount
	{
		private int m_nCount;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public StringHolderCount() { m_nCount = 0;} 
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public StringHolderCount( int nCount ) { m_nCount = nCount; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Count
		{
			set {m_nCount = value;}
			get {return m_nCount;}
		}
	}
}
