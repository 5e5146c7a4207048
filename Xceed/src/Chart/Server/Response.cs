using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
using System.Xml.Serialization;
using System.Web.UI.WebControls;
using System.Web.UI;
using Xceed.Chart.Server.Service;

/*	[WARNING]
	Attribute 'EditorBrowsable(EditorBrowsableState.Never)' is applied to members that we do not
	want to appear in the Object Browser.
	However, we do not mark it as having no documentation in documentation (EditorBrowsable set to EditorBrowsableState.Never)
	because of the warning in MSDN about this attribute:
	"Note that EditorBrowsableAttribute is honored only when browsing the library from within Visual Studio IDE 
	using the Object Browser or IntelliSense. Other compilers, metadata browsers, and documentation generators should ignore this attribute."
*/


namespace Xceed.Chart.Server
{
	/// <summary>
	/// Base class for responses.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[XmlInclude(typeof(ImageResponse))]
	[XmlInclude(typeof(HTMLImageMapResponse))]
	[XmlInclude(typeof(SVGResponse))]

	public class Response : XmlSupport, ICloneable
	{
		public Response()
		{
		}

		public virtual ResponseType GetResponseType()
		{
			return ResponseType.Image;
		}

		public Object Clone()
		{
			// Unlike GeneralSettings.Clone, this copies through the replicator rather than
			// MemberwiseClone.
			Xceed.Chart.Utilities.ReflectorReplicator reflectorRepli = new Xceed.Chart.Utilities.ReflectorReplicator();
	
			return reflectorRepli.Replicate( this ); 
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string StringFromResponseType( NResponseType nResponseType )
		{
			return nResponseType.ToString();
		}

		public virtual String GetResponseDescription()
		{
			return "";
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool IsDirectStreamToBrowser()
		{
			return false;
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool IsGeneratingTemporaryFile()
		{
			// The base response reports that it writes a temporary file; subclasses override this
			// when they do not.
			return true;
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool RequiresSubscribedEventsCache()
		{
			return false;
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void EmbedInHtml( ChartServerControl Chart, 
				Size szDimensions, 
				HtmlTextWriter output)
		{
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void EmbedInHtmlClient( ChartServerControl Chart, 
				ref Xceed.Chart.Server.Service.ChartRenderResult result,
				HtmlTextWriter output)
		{
		}


		// For private use, do not include this method in documentation
		// This version is for remote rendering
		// Use in the service only
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void EmbedInHtmlRemote( ChartServerControl Chart, 
			ref Service.ChartRenderRequest request,
			ref Service.ChartRenderResult result)			
		{
		}

		// For private use, do not include this method in documentation
		// This version is for remote rendering
		// Use in the service only
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void GenerateFileAndHtmlRemote( ChartServerControl Chart, 
			ref Service.ChartRenderRequest request,
			ref Service.ChartRenderResult result)
		{
		}

		/// <summary>
		/// The image copies the chart's base attributes and visual properties so the img tag looks
		/// and behaves like the control it stands in for.
		/// </summary>
		protected static System.Web.UI.WebControls.Image GetTempImageControl(
			ChartServerControl Chart,
			string sFileID, ImageDescription imageDescription)
		{
			System.Web.UI.WebControls.Image imageMapImageControl = new System.Web.UI.WebControls.Image();
			imageMapImageControl.CopyBaseAttributes(Chart);
			imageMapImageControl.AlternateText = Chart.AlternateText;
			imageMapImageControl.BorderColor = Chart.BorderColor;
			imageMapImageControl.BorderStyle = Chart.BorderStyle;
			imageMapImageControl.BorderWidth = Chart.BorderWidth;
			imageMapImageControl.CssClass = Chart.CssClass;
			imageMapImageControl.TabIndex = Chart.TabIndex;
			imageMapImageControl.ToolTip = Chart.ToolTip;
			imageMapImageControl.Visible = Chart.Visible;
			// The URL is the file ID plus the extension of the image format, so it must match the
			// name used by GenerateImage.
			imageMapImageControl.ImageUrl = Chart.GetServerPath( sFileID + imageDescription.GetExtension() );

			return imageMapImageControl;
		}
		
		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal string GenerateImage( ChartServerControl Chart, 
		string sFileName, string sPhysicalTempDirectory, 
		System.Drawing.Size szDimensions, ImageDescription imageDescription )
		{
			// The physical name is directory + separator + name + extension; for example "C:\\T",
			// "Xceed_1" and ".png" give "C:\\T\\Xceed_1.png". The image codec opens the file
			// itself, outside the runtime's path mapping, so the separator is the platform's.
			string sFilePhysicalName = sPhysicalTempDirectory + System.IO.Path.DirectorySeparatorChar + sFileName + 
					imageDescription.GetExtension();

			// With an empty size no file is written, but the path is still returned.
			if ( !szDimensions.IsEmpty )
			{
				// create a bitmap32 to render into
				Bitmap bitmap = new Bitmap( 
					szDimensions.Width, szDimensions.Height, 
					PixelFormat.Format32bppArgb );

				// Rendering leaves the scene's surface in place so it can be reused afterwards,
				// for example for the image map pass.
				Chart.ChartControlScene.RenderToBitmapAndLeaveSurface( bitmap );

				imageDescription.SaveImage( bitmap, sFilePhysicalName );

				// done
				bitmap.Dispose();
			};

			return sFilePhysicalName;
		}
	};
}
