/*
 * Saves and restores an object's state as binary data, to a file, a stream or an XML string. Each
 * public entry point creates a BinaryFormatter and a stream, then passes both to the virtual
 * OnSaveToStream or OnLoadFromStream hooks. Those hooks are empty here, so a derived class must
 * override them to read or write any fields. The XML form holds the serialized bytes,
 * BinHex-encoded, inside a single State element. LoadStateFromXml decodes that element and then
 * calls the virtual LoadFromStream.
 */
namespace Xceed.Chart.Core
{
  using System;
  
  using System.IO;
  using System.Xml;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Formatters.Binary;
  using System.ComponentModel;

  public class ChartControlStateBase
  {
    public ChartControlStateBase()
    {
    }

    public void SaveToFile( string filePath )
    {
      IFormatter formatter = new BinaryFormatter();
      // FileMode.Create overwrites an existing file, and FileShare.None blocks other handles until
      // Close.
      Stream stream = new FileStream( filePath, FileMode.Create, FileAccess.Write, FileShare.None );
      this.OnSaveToStream( formatter, stream );
      stream.Close();
    }

    public void LoadFromFile( string filePath )
    {
      IFormatter formatter = new BinaryFormatter();
      Stream stream = new FileStream( filePath, FileMode.Open, FileAccess.Read, FileShare.Read );
      this.OnLoadFromStream( formatter, stream );
      stream.Close();
    }

    public void SaveToStream( Stream stream )
    {
      IFormatter formatter = new BinaryFormatter();
      this.OnSaveToStream( formatter, stream );
    }

    public virtual void LoadFromStream( Stream stream )
    {
      IFormatter formatter = new BinaryFormatter();
      this.OnLoadFromStream( formatter, stream );
    }

    public virtual string SaveStateToXml()
    {
      Stream oStream = new MemoryStream();
      this.SaveToStream( oStream );
      // The save leaves the position at the end of the data, so rewind before copying the whole
      // buffer out.
      oStream.Seek( 0, SeekOrigin.Begin );

      byte[] aData = new Byte[ oStream.Length ];
      oStream.Read( aData, 0, (int)oStream.Length );

      StringWriter stringWriter = new StringWriter();
      XmlTextWriter textWriter = new XmlTextWriter( stringWriter );
      textWriter.WriteStartElement( "State" );
      // BinHex writes each byte as two hex digits, so the bytes 0x0A and 0xFF become the text
      // 0AFF.
      textWriter.WriteBinHex( aData, 0, (int)oStream.Length );
      textWriter.WriteEndElement();
      return stringWriter.GetStringBuilder().ToString();
    }

    public virtual void LoadStateFromXml( string sXmlState )
    {
      int readBytes;

      byte[] buffer = new byte[ 1024 ];
      StringReader stringReader = new StringReader( sXmlState );
      XmlTextReader textReader = new XmlTextReader( stringReader );
      textReader.DtdProcessing = DtdProcessing.Prohibit;
      textReader.XmlResolver = null;
      // This first Read moves the reader onto the State element, so ReadBinHex decodes that
      // element's content.
      textReader.Read();

      Stream stream = new MemoryStream();
      do
      {
        // ReadBinHex returns up to 1024 decoded bytes per call and returns 0 once the content runs
        // out, which ends the loop; that last Write of zero bytes adds nothing.
        readBytes = textReader.ReadBinHex( buffer, 0, 1024 );
        stream.Write( buffer, 0, readBytes );
      }
      while( readBytes != 0 );

      // Rewind so the override of LoadFromStream deserializes from the first byte.
      stream.Seek( 0, SeekOrigin.Begin );

      this.LoadFromStream( stream );
      stream.Close();
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void OnLoadFromStream( IFormatter formatter, Stream stream )
    {
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void OnSaveToStream( IFormatter formatter, Stream stream )
    {
    }
  }
}
