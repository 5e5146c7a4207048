/*
 * Renders the chart as an image file plus an HTML image map whose areas the chart scene writes. In
 * process, EmbedInHtml picks the IDs, saves the image, writes an img tag with a matching usemap,
 * and has the scene write the map. For remote rendering, EmbedInHtmlRemote renders the image and
 * captures the map HTML and IDs in a ChartRenderResult, and EmbedInHtmlClient later writes the img
 * tag and that HTML to the page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xceed.Chart.GraphicsCore;
using System.Xml.Serialization;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Xceed.Chart.Server
{
	/// <summary>
	/// Response that renders the chart as an image with an HTML image map.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class HTMLImageMapResponse : Response
	{
		/// <summary>
		/// Passed to HTMLMapContext as the grid cell size for the map; the default is 5.
		/// </summary>
		protected int m_nGridCellSize;
		protected ClientSideScript m_nClientSideScript;
		/// <summary>
		/// When false, no image file or img tag is produced, and the configured IDs are used even
		/// if they are empty.
		/// </summary>
		protected bool m_bCreateImageFile;
		/// <summary>
		/// An empty ImageMapID or ImageFileID lets FillFileIDandMapID derive the value, but only
		/// while CreateImageFile is true.
		/// </summary>
		protected string m_sImageMapID;
		protected string m_sImageFileID;
		protected ImageDescription m_ImageDescription;


		public HTMLImageMapResponse() : base()
		{
			m_nClientSideScript = ClientSideScript.JScript;
			m_nGridCellSize = 5;
			m_bCreateImageFile = true;

			m_sImageMapID = "";
			m_sImageFileID = "";

			// PNG by default; its extension is appended to the file ID to form both the saved file
			// name and the img URL.
			m_ImageDescription = ImageDescription.CreateImageDescription( 
				ImageType.PNG );
		}

		[XmlAttribute]
		public ClientSideScript ClientSideScript
		{
			get
			{
				return m_nClientSideScript;
			}
			set
			{
				m_nClientSideScript = value;
			}
		}

		[XmlAttribute]
		public int GridCellSize
		{
			get
			{
				return m_nGridCellSize;
			}
			set
			{
				m_nGridCellSize = value;
			}
		}

		[XmlAttribute]
		public bool CreateImageFile
		{
			get
			{
				return m_bCreateImageFile;
			}
			set
			{
				m_bCreateImageFile = value;
			}
		}

		[XmlAttribute]
		public string ImageMapID
		{
			get
			{
				return m_sImageMapID;
			}
			set
			{
				m_sImageMapID = value;
			}
		}

		[XmlAttribute]
		public string ImageFileID
		{
			get
			{
				return m_sImageFileID;
			}
			set
			{
				m_sImageFileID = value;
			}
		}

		public ImageDescription ImageDescription
		{
			get
			{
				return m_ImageDescription;
			}
			set
			{
				m_ImageDescription = value;
			}
		}


		#region Methods

		public override ResponseType GetResponseType()
		{
			return ResponseType.HTMLImageMap;
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void EmbedInHtml( ChartServerControl Chart, 
			Size szDimensions, 
			HtmlTextWriter output)
		{
			// make data
			string sMapID = "";
			string sFileID = "";

			// check the inited paramaters
			this.FillFileIDandMapID( Chart, ref sMapID, ref sFileID );

			if ( m_bCreateImageFile )
			{
				// generate the image
				this.GenerateImage( Chart, sFileID, 
					Chart.GetPhysicalTempDirectory(), szDimensions, m_ImageDescription );
			};

			// The map covers the control's own dimensions while the image uses szDimensions; the
			// last argument is true only for JScript client script.
			HTMLMapContext mapContext = new HTMLMapContext( 
				sMapID, sFileID,
				Chart.GetControlDimensions(), 
				m_nGridCellSize, output,
				Chart.GetSubscribedEvents(), Chart.GetPostbackEventTemplate(),
				( m_nClientSideScript != ClientSideScript.JScript ) ? false : true );


			// write the image
			if ( m_bCreateImageFile )
			{
			// preapre the image
			System.Web.UI.WebControls.Image imageMapImageControl = 
				GetTempImageControl( Chart, sFileID,  m_ImageDescription );


			// The img id comes from the context's ImageName, and usemap points at its MapName with
			// a leading #, which ties the picture to the map written next.
			imageMapImageControl.Attributes.Add( "id", mapContext.ImageName ); 
			imageMapImageControl.Attributes.Add("usemap", "#" + mapContext.MapName);

			// render it
			imageMapImageControl.RenderControl( output );

			imageMapImageControl.Dispose();
			};

			// snapshot the data
			Chart.ChartControlScene.GenerateImageMap(mapContext);
		}

		// use only from the service
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void EmbedInHtmlRemote( ChartServerControl Chart, 
			ref Service.ChartRenderRequest request, ref Service.ChartRenderResult result)
		{
			// make data
			string sMapID = "";
			string sFileID = "";

			// The map HTML goes into a string buffer rather than a page, so it can travel back in
			// result.m_sHTMLContent.
			StringWriter writer = new StringWriter();

			HtmlTextWriter output = new HtmlTextWriter( writer );

			// check the inited paramaters
			this.FillFileIDandMapID( Chart, ref sMapID, ref sFileID );

			// keep the results
			result.m_sFileID = sFileID;
			result.m_sImageMapID = sMapID;

			if ( m_bCreateImageFile )
			{
				// generate the image
				this.GenerateImage( Chart, sFileID, 
					request.PhysicalTempDirectory, request.ChartSize, m_ImageDescription );
			};

			// The request supplies the size, subscribed events and postback template that the
			// in-process path reads from the control itself.
			HTMLMapContext mapContext = new HTMLMapContext( 
				sMapID,
				sFileID,
				request.ChartSize, 
				m_nGridCellSize, output,
				request.SubscribedEvents, request.PostbackEventTemplate,
				( m_nClientSideScript != ClientSideScript.JScript ) ? false : true );

			Chart.ChartControlScene.GenerateImageMap(mapContext);

			result.m_sHTMLContent = writer.ToString();
		}

		// use only from the client ( aka web site )
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void EmbedInHtmlClient( ChartServerControl Chart, 
			ref Service.ChartRenderResult result,
			HtmlTextWriter output)
		{
			if ( m_bCreateImageFile )
			{
				// preapre the image
				System.Web.UI.WebControls.Image imageMapImageControl = 
					GetTempImageControl( Chart, result.m_sFileID, m_ImageDescription );

				// Here the img id is the file ID from the result, and usemap uses the map ID that
				// EmbedInHtmlRemote stored.
				imageMapImageControl.Attributes.Add( "id", result.m_sFileID ); 
				imageMapImageControl.Attributes.Add("usemap", "#" + result.m_sImageMapID);

				// The image is a child of the chart only while it renders; removing it right after
				// leaves the control tree as it was.
				Chart.Controls.AddAt(0, imageMapImageControl); 

				// render it
				imageMapImageControl.RenderControl( output );

				Chart.Controls.RemoveAt(0);

				imageMapImageControl.Dispose();
			};
			
			// The map HTML captured remotely is written after the img tag, unchanged.
			output.Write( result.m_sHTMLContent );
		
		}


		protected void FillFileIDandMapID(ChartServerControl chart, ref string sMapID, ref string sFileID )
		{
			// Example: with empty IDs, CreateImageFile true and a temp name T12, the file ID is
			// T12 and the map ID is MAP_T12; with CreateImageFile false, both take the configured
			// values, possibly empty.
			if ( m_sImageFileID.Length != 0 || m_bCreateImageFile == false )
			{
				sFileID = m_sImageFileID;	
			}
			else
			{
				sFileID = chart.GetTemporaryFileName();
			};
			
			if ( m_sImageMapID.Length != 0 || m_bCreateImageFile == false)
			{
				sMapID = m_sImageMapID;	
			}
			else
			{
				sMapID = "MAP_" + sFileID;
			};
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool IsGeneratingTemporaryFile()
		{
			// Follows CreateImageFile, since no file is written when it is false.
			return m_bCreateImageFile;
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool RequiresSubscribedEventsCache()
		{
			// needed in case we have a client side script
			return true;
		}

	#endregion
		}
}
