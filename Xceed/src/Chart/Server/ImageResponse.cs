/*
 * Supplies the raster-image form of a chart response, with PNG as the default format. The
 * StreamImageToBrowser flag picks one of two paths in every embed method. When it is set, the
 * chart is rendered to a 32-bit ARGB bitmap and encoded, and the bytes are written straight into
 * the current HTTP response under the image's MIME type. When it is clear, GenerateImage writes a
 * temporary file and an Image control pointing at that file is rendered into the page. EmbedInHtml
 * does all the work in one call, while EmbedInHtmlRemote fills a ChartRenderResult with bytes or a
 * file ID that EmbedInHtmlClient later writes out.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;

using Xceed.Chart.Server.Service;

namespace Xceed.Chart.Server
{
	[Serializable]
  [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ImageResponse : Xceed.Chart.Server.Response, ICloneable
	{
    /// <summary>
    /// Read by all three embed methods to choose between streaming and a temporary file, and
    /// inverted by IsGeneratingTemporaryFile; it starts out false.
    /// </summary>
    protected Boolean m_bStreamImageToBrowser; 
    protected ImageDescription m_ImageDescription;

    public ImageResponse() : base()  
    {
      m_bStreamImageToBrowser = false;
      m_ImageDescription = ImageDescription.CreateImageDescription(ImageType.PNG);
    }

    [XmlAttribute] 
    public Boolean StreamImageToBrowser
		{ set {m_bStreamImageToBrowser = value;} get {return m_bStreamImageToBrowser;} }

    
		public ImageDescription ImageDescription
		{ set {m_ImageDescription = value;} get {return m_ImageDescription;} }

    
    public override Xceed.Chart.Server.ResponseType GetResponseType()  
    {
      return Xceed.Chart.Server.ResponseType.Image;
    }

    
		[EditorBrowsable(EditorBrowsableState.Never)] 
		public override Boolean IsGeneratingTemporaryFile()
    {
      // True exactly when streaming is off, because that is the branch where GenerateImage writes
      // a file.
      return !m_bStreamImageToBrowser;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void EmbedInHtml(Xceed.Chart.Server.ChartServerControl chartControl, Size szDimensions, HtmlTextWriter output)
    {
      if (m_bStreamImageToBrowser)
      {
        // The bitmap takes its size from the requested dimensions, so a 400x300 request yields a
        // 400x300 ARGB image to encode.
        Bitmap bitmap = new Bitmap( szDimensions.Width, szDimensions.Height, PixelFormat.Format32bppArgb);
        chartControl.ChartControlScene.RenderToBitmapAndLeaveSurface(bitmap);
        HttpContext.Current.Response.ContentType = m_ImageDescription.GetMimeType();
        System.IO.MemoryStream stmTemp = new MemoryStream();
        m_ImageDescription.StreamImage(bitmap, stmTemp);
        // GetBuffer exposes the whole internal buffer, which can be longer than the data written,
        // so the count is capped at stmTemp.Length.
        HttpContext.Current.Response.OutputStream.Write(stmTemp.GetBuffer(),0,(int)stmTemp.Length);
          
        stmTemp.Close();
        bitmap.Dispose();
      }
      else
      {
        // The same file ID goes to GenerateImage and to GetTempImageControl, so the rendered image
        // control refers to the file just written.
        string fileID = chartControl.GetTemporaryFileName();
        GenerateImage(
          chartControl, 
          fileID,
          chartControl.GetPhysicalTempDirectory(),
          szDimensions,
          m_ImageDescription);

        System.Web.UI.WebControls.Image tempImage = Xceed.Chart.Server.Response.GetTempImageControl(chartControl, fileID, m_ImageDescription);
        // The image is temporarily added to the chart control's children so that it
        // renders within the control's hierarchy, then removed again.

        chartControl.Controls.AddAt(0, tempImage);
        tempImage.RenderControl(output);
        // RemoveAt(0) pairs with AddAt(0) above and takes out the control that was just inserted
        // at that index.
        chartControl.Controls.RemoveAt(0);
        tempImage.Dispose();
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void EmbedInHtmlClient(Xceed.Chart.Server.ChartServerControl Chart, ref ChartRenderResult result, HtmlTextWriter output)
    {
      if (m_bStreamImageToBrowser)
      {
        // If no bytes were produced, nothing is written and the content type is left unchanged.
        if (result.BitmapData != null)
        {
          HttpContext.Current.Response.ContentType = m_ImageDescription.GetMimeType();
          HttpContext.Current.Response.OutputStream.Write(result.BitmapData,0,result.BitmapData.Length);
        }
      }
      else
      {
        // The file ID comes from EmbedInHtmlRemote, which stored it in the result after generating
        // the file.
        System.Web.UI.WebControls.Image tempImage = Xceed.Chart.Server.Response.GetTempImageControl(Chart, result.m_sFileID, m_ImageDescription);
        // The image is temporarily added to the chart control's children so that it
        // renders within the control's hierarchy, then removed again.

        Chart.Controls.AddAt(0, tempImage);
        tempImage.RenderControl(output); 
        Chart.Controls.RemoveAt(0);
        tempImage.Dispose();
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void EmbedInHtmlRemote(ChartServerControl Chart, ref ChartRenderRequest renderRequest, ref ChartRenderResult renderResult)
    {
      if(m_bStreamImageToBrowser)
      {
        Bitmap bitmap = new Bitmap( renderRequest.ChartSize.Width, renderRequest.ChartSize.Height, PixelFormat.Format32bppArgb);
        Chart.ChartControlScene.RenderToBitmapAndLeaveSurface(bitmap);
        MemoryStream memoryStream = new MemoryStream();
        m_ImageDescription.StreamImage(bitmap, memoryStream);
        // ToArray copies only the bytes written, unlike GetBuffer, so BitmapData holds exactly the
        // encoded image.
        renderResult.BitmapData = memoryStream.ToArray();
        memoryStream.Close();
        bitmap.Dispose();
      }
      else
      {
        // The ID is kept in the result so that EmbedInHtmlClient can later build an image control
        // for the same file.
        renderResult.m_sFileID = Chart.GetTemporaryFileName();
        GenerateImage(
          Chart,
          renderResult.m_sFileID,
          renderRequest.PhysicalTempDirectory,
          renderRequest.ChartSize,
          m_ImageDescription);
      }
    }
  }
}
