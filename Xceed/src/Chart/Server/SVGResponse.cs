/*
 * Supplies the SVG form of a chart response. With StreamSVGToBrowser set, the SVG text is written
 * directly into the current HTTP response as image/svg+xml. Otherwise the chart is saved in the
 * physical temp directory as a .svg file, or as a .svgz file when Compress is set, and an embed
 * tag pointing at its relative URL is written to the page. EmbedInHtml does this in one call.
 * EmbedInHtmlRemote instead stores either the SVG text or the file ID in a ChartRenderResult, and
 * EmbedInHtmlClient consumes it, so both calls must see the same flag values.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.ComponentModel;
using System.Web;
using System.Text;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore.SVG;

using Xceed.Chart.Server.Service;

namespace Xceed.Chart.Server
{

	[Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SVGResponse : Xceed.Chart.Server.Response
	{
    protected Boolean m_bStreamSVGToBrowser;		// When true, the server will attempt to stream the svgDocument to the client
    /// <summary>
    /// Also decides the file extension, and EmbedInHtmlClient rebuilds the file name from it, so it
    /// must match the value used when the file was generated; the constructor leaves it at false.
    /// </summary>
    protected Boolean m_bCompress;					// When true, the SVG output is compressed (SVGZ)
    protected Xceed.Chart.GraphicsCore.SVG.SVGRenderSettings m_SvgRenderSettings;
		

		internal static string c_sStreamSVGToBrowser = "streamSVGToBrowser";

		public SVGResponse() : base()
    {
      // When StreamSVGToBrowser is false (default value), the server writes the chart to a
      // temporary SVG file and embeds it in the page; when true, the SVG document is streamed
      // directly to the browser.
      m_bStreamSVGToBrowser = false;

      // The same settings object is passed both to RenderSVGDocument and to SaveToSVGFile, so the
      // streamed and file outputs render alike.
      m_SvgRenderSettings   = new SVGRenderSettings();
    }

    [XmlAttribute]
		public Boolean StreamSVGToBrowser
		{ set {m_bStreamSVGToBrowser = value;} get {return m_bStreamSVGToBrowser;} }

    [XmlAttribute]
    public Boolean Compress
    { set { m_bCompress = value; } get { return m_bCompress; } }

    
		public Xceed.Chart.GraphicsCore.SVG.SVGRenderSettings SvgRenderSettings
		{ get{ return m_SvgRenderSettings; } set{ m_SvgRenderSettings = value; } }

    
    public override ResponseType GetResponseType()  
    {
      return Xceed.Chart.Server.ResponseType.SVG;
    }


		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void EmbedInHtml(Xceed.Chart.Server.ChartServerControl Chart, Size szDimensions, HtmlTextWriter output)
    {
      if (m_bStreamSVGToBrowser)
      {
        // The cast throws InvalidCastException if ImageExport is not a ChartImageExport.
        String sSVG = ((Xceed.Chart.Server.ChartImageExport)Chart.ImageExport).RenderSVGDocument(szDimensions, SvgRenderSettings);
        StreamToBrowser( ref sSVG );
				// Returning here means no embed tag is written, because the response body is the
				// SVG itself.
				return;
      }

			string sTempFileName = Chart.GetTemporaryFileName();
			// GenerateSVGFile returns the full physical path, and MakeRelative turns it into the
			// src URL.
			string sSVGFilePath = GenerateSVGFile(Chart ,sTempFileName, Chart.GetPhysicalTempDirectory(), szDimensions);

			output.Write( "<embed src = \"" );
			output.Write( Chart.MakeRelative(sSVGFilePath) );
			output.Write( "\" width = \"" + szDimensions.Width.ToString() + "\" height=\"" + szDimensions.Height.ToString() + "\" type=\"image/svg+xml\">");
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void EmbedInHtmlClient(Xceed.Chart.Server.ChartServerControl Chart, ref ChartRenderResult result, HtmlTextWriter output)
    {
      if (m_bStreamSVGToBrowser)
      {
        // Here m_sHTMLContent holds the SVG text that EmbedInHtmlRemote rendered.
        StreamToBrowser( ref result.m_sHTMLContent );
        return;
      }
			
			// The temporary file must be browsable on the client site, so we convert it to a valid URL
			
			System.Drawing.Size szDimensions	= Chart.GetControlDimensions();
			string sFileID												= result.m_sFileID;
			// The path is rebuilt from the bare file ID plus the extension chosen by m_bCompress,
			// and the width and height come from the control rather than the request.
			string sServerPath		= Chart.GetServerPath(sFileID + (m_bCompress ? ".svgz" : ".svg"));

			output.Write( "<embed src = \"" );
			output.Write( Chart.MakeRelative(sServerPath) );
			output.Write( "\" width = \"" + szDimensions.Width.ToString() + "\" height=\"" + szDimensions.Height.ToString() + "\" type=\"image/svg+xml\">");
		}

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void EmbedInHtmlRemote(Xceed.Chart.Server.ChartServerControl Chart, ref ChartRenderRequest request, ref ChartRenderResult result)
    {
      if (m_bStreamSVGToBrowser)
      {
        ChartImageExport pExport = (ChartImageExport)Chart.ImageExport;
                
        // The SVG text is stored rather than sent, so that the client-side call can stream it
        // later.
        result.m_sHTMLContent = pExport.RenderSVGDocument(request.ChartSize, SvgRenderSettings);
      }
      else
      {
        string defaultFileName = Chart.GetTemporaryFileName();
        GenerateSVGFile(Chart, defaultFileName, request.PhysicalTempDirectory, request.ChartSize);
        // Only the bare ID is stored, without directory or extension.
        result.m_sFileID = defaultFileName;
      }
    }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Boolean IsDirectStreamToBrowser() { return m_bStreamSVGToBrowser; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Boolean IsGeneratingTemporaryFile() { return !m_bStreamSVGToBrowser; }

		void StreamToBrowser ( ref string sSVG )
		{
      MemoryStream stream = new MemoryStream();
      // StreamWriter encodes as UTF-8 by default.
      StreamWriter writer = new StreamWriter(stream);
      writer.Write(sSVG);
      // Flush must come before stream.Length is read, or characters still buffered in the writer
      // would be missing from the output.
      writer.Flush();

      HttpContext.Current.Response.ContentType = "image/svg+xml";
      // The count is capped at Length because GetBuffer can return extra unused capacity.
      HttpContext.Current.Response.OutputStream.Write(stream.GetBuffer(), 0, (int)stream.Length);
      
      writer.Close();
      stream.Close();
		}


		/// <summary>
		/// Joins the directory, a backslash, the name and the extension; for example, "C:\Temp" and
		/// "abc" with Compress set give "C:\Temp\abc.svgz", and a trailing backslash on the
		/// directory would double the separator.
		/// </summary>
		private String GenerateSVGFile(Xceed.Chart.Server.ChartServerControl Chart, string sFileName, string sPhysicalTempDirectory, Size szDimensions)
		{
			StringBuilder pNameBuilder = new StringBuilder();
			
			pNameBuilder.Append(sPhysicalTempDirectory);
			pNameBuilder.Append("\\");
			pNameBuilder.Append(sFileName);
			
			if( m_bCompress )
				pNameBuilder.Append(".svgz");
			else
				pNameBuilder.Append(".svg");

			string sOutputFileName = pNameBuilder.ToString();

			// An empty size (0 by 0) writes no file, but the path is still returned.
			if(!szDimensions.IsEmpty)
			{
				ChartImageExport pExport = (ChartImageExport)Chart.ImageExport;
				pExport.SaveToSVGFile( sOutputFileName, szDimensions, m_bCompress, m_SvgRenderSettings );
			}
			return sOutputFileName;
		}
	}

}
