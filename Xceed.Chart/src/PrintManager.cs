/*
 * Prints a chart by rendering it into an offscreen bitmap sized from the printable page area and
 * printer resolution, then stretching that bitmap into the page's margin bounds. Settings held in
 * fields are applied to a fresh PrintDocument by GetPrintDocument. Print then raises
 * PrepareDocument, renders the bitmap, lets OnPrintPage draw it as a single page, and disposes the
 * bitmap. RenderToBitmap temporarily changes the chart's Scale2DObjects and background frame and
 * sets them back after rendering. A separate cached PrintDocument is used to enumerate printers,
 * paper sizes and paper sources.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

namespace Xceed.Chart
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[ EditorAttribute( typeof( PrintManagerTypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
	public class PrintManager : IDisposable
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public PrintManager( ChartControl chartControl )
		{
			m_ChartControl = chartControl;

			m_fQualityScale = 1;
			m_fScale2DObjects = 1;
			m_bAutomaticQualityScale = true;
			m_bPrintGrayScale = false;
			m_bPrintBackgroundFrame = false;
			// Null margins make CalculateBitmapDimensions and GetPrintDocument fall back to the
			// document's default page margins.
			m_Margins = null;

			// An empty printer name, paper size or paper source keeps the printer's own default,
			// because GetPrintDocument applies these only when they are non-empty.
			m_sPrinterName = "";
			m_nCopies = 1;
			m_bLandscape = false;
			m_sPaperSize = "";
			m_sPaperSource = "";
		}

		public void Dispose( )
		{
			// Releases the cached enumeration document; m_ChartBitmap is released by Print and
			// UpdateChartImage instead.
			if( m_InfoPrintDocument != null )
			{
				m_InfoPrintDocument.Dispose( );
				m_InfoPrintDocument = null;
			}
		}
		
		public event EventHandler PrepareDocument;
		/// <summary>
		/// Raised from OnPrintPage with the page's PrintPageEventArgs before the chart bitmap is
		/// drawn.
		/// </summary>
		public event EventHandler BeforePrintPage;

		#region PUBLIC PROPERTIES

		public string PrinterName
		{
			get
			{
				return m_sPrinterName;
			}
			set
			{
				m_sPrinterName = value;
			}
		}

		public short Copies
		{
			get
			{
				return m_nCopies;
			}
			set
			{
				m_nCopies = value;
			}
		}

		public bool Landscape
		{
			get
			{
				return m_bLandscape;
			}
			set
			{
				m_bLandscape = value;
			}
		}

		public string PaperSize
		{
			get
			{
				return m_sPaperSize;
			}
			set
			{
				m_sPaperSize = value;
			}
		}

		public string PaperSource
		{
			get
			{
				return m_sPaperSource;
			}
			set
			{
				m_sPaperSource = value;
			}
		}

		/// <summary>
		/// Values are in hundredths of an inch, as System.Drawing.Printing defines them;
		/// CalculateBitmapDimensions relies on this when it divides by 100.
		/// </summary>
		public Margins Margins
		{
			get
			{
				return m_Margins;
			}
			set
			{
				m_Margins = value;
			}
		}

		/// <summary>
		/// Becomes the render scale only when AutomaticQualityScale is false.
		/// </summary>
		public float QualityScale
		{
			get
			{
				return m_fQualityScale;
			}
			set
			{
				m_fQualityScale = value;
			}
		}

		public bool AutomaticQualityScale
		{
			get
			{
				return m_bAutomaticQualityScale;
			}
			set
			{
				m_bAutomaticQualityScale = value;
			}
		}

		/// <summary>
		/// Multiplies the computed render scale; for example a scale of 6.25 with this set to 2
		/// renders the chart's 2D objects at 12.5.
		/// </summary>
		public float Scale2DObjects
		{
			get
			{
				return m_fScale2DObjects;
			}
			set
			{
				m_fScale2DObjects = value;
			}
		}

		public bool PrintGrayScale
		{
			get
			{
				return m_bPrintGrayScale;
			}
			set
			{
				m_bPrintGrayScale = value;
			}
		}

		public bool PrintBackgroundFrame
		{
			get
			{
				return m_bPrintBackgroundFrame;
			}
			set
			{
				m_bPrintBackgroundFrame = value;
			}
		}

		#endregion PUBLIC PROPERTIES

		#region PUBLIC METHODS

		/// <summary>
		/// Refills the list with every installed printer and returns the index of the active one,
		/// or -1 if none matches. The active printer is PrinterName when set, otherwise the printer
		/// the cached info document currently points at.
		/// </summary>
		public int EnumerateInstalledPrinters( ArrayList installedPrinters )
		{
			PrintDocument printDocument = GetInfoPrintDocument( );

			bool bDefaultPrinter = printDocument.PrinterSettings.IsDefaultPrinter;

			string sActivePrinter;

			if( m_sPrinterName.Length != 0 )
				sActivePrinter = m_sPrinterName;
			else
				sActivePrinter = printDocument.PrinterSettings.PrinterName;

			int nActivePrinter = -1;
			installedPrinters.Clear( );			
			foreach ( String printerName in PrinterSettings.InstalledPrinters )
            {
				installedPrinters.Add( printerName );
				if( printerName == sActivePrinter )
					nActivePrinter = installedPrinters.Count - 1;
            }

			return nActivePrinter;
		}

		/// <summary>
		/// Sets the shared info document to the chosen printer and returns that printer's default
		/// paper size. The printer stays selected on the info document, so a later
		/// EnumerateInstalledPrinters with an empty PrinterName reports this printer as active.
		/// </summary>
		public PaperSize EnumeratePaperSizes( int printerIndex, ArrayList paperSizes )
		{
			// return the default PaperSize
			PrintDocument printDocument = GetInfoPrintDocument( );

			paperSizes.Clear( );
			printDocument.PrinterSettings.PrinterName = PrinterSettings.InstalledPrinters[printerIndex];
			
			foreach ( PaperSize paperSize in printDocument.PrinterSettings.PaperSizes )
            {
				paperSizes.Add( paperSize.PaperName );
            }

			return printDocument.DefaultPageSettings.PaperSize;
		}

		/// <summary>
		/// Same as EnumeratePaperSizes but lists source names and returns the default source; it
		/// also leaves the info document on the chosen printer.
		/// </summary>
		public PaperSource EnumeratePaperSources( int printerIndex, ArrayList paperSources )
		{
			// return the default PaperSource
			PrintDocument printDocument = GetInfoPrintDocument( );

			paperSources.Clear( );
			printDocument.PrinterSettings.PrinterName = PrinterSettings.InstalledPrinters[printerIndex];

			foreach ( PaperSource paperSource in printDocument.PrinterSettings.PaperSources )
            {
				paperSources.Add( paperSource.SourceName );
            }

			return printDocument.DefaultPageSettings.PaperSource;
		}

		/// <summary>
		/// Disposes the previous bitmap before replacing it; the result is null when the printable
		/// area rounds to zero pixels.
		/// </summary>
		public void UpdateChartImage( PrintDocument printDocument )
		{
			if( m_ChartBitmap != null )
			{
				m_ChartBitmap.Dispose( );
			}

			m_ChartBitmap = RenderToBitmap( printDocument );
		}

		public void Print( )
		{
			using( System.Drawing.Printing.PrintDocument printDocument = GetPrintDocument( ) )
			{
				// The image must exist before PrintPage fires. PrepareDocument subscribers run
				// before it is rendered, so it takes the page settings they change.
				OnPrepareDocument( printDocument );

				UpdateChartImage( printDocument );
				// Attached after rendering, so OnPrintPage always sees the bitmap built for this
				// document's settings.
				printDocument.PrintPage += new PrintPageEventHandler( this.OnPrintPage );

				try
				{
					printDocument.Print( );
				}
				finally
				{
					printDocument.PrintPage -= new PrintPageEventHandler( this.OnPrintPage );

					// Runs even when printing throws, and nulls the field so a later OnPrintPage
					// call draws nothing instead of touching a disposed bitmap.
					if( m_ChartBitmap != null )
					{
						m_ChartBitmap.Dispose( );
						m_ChartBitmap = null;
					}
				}
			}
		}

		/// <summary>
		/// Returns a new bitmap owned by the caller, or null if either dimension is zero. The
		/// chart's Scale2DObjects is set to the computed scale times the user factor, and the frame
		/// is hidden unless PrintBackgroundFrame is set; both are put back once the scene has
		/// rendered.
		/// </summary>
		public Bitmap RenderToBitmap( PrintDocument printDocument )
		{
			Bitmap bitmap;
            PrintBitmapScaleInfo bitmapScaleInfo = new PrintBitmapScaleInfo( );
			float fInitialScale2DObjects;
			
			Xceed.Chart.GraphicsCore.FrameType frameType = Xceed.Chart.GraphicsCore.FrameType.none;

			bitmapScaleInfo = CalculateBitmapDimensions( printDocument, m_bAutomaticQualityScale, m_fQualityScale );
			
			if( ( bitmapScaleInfo.BitmapHeight == 0 ) ||
				( bitmapScaleInfo.BitmapWidth  == 0 ) )
				return null;

			bitmap = new Bitmap( bitmapScaleInfo.BitmapWidth, bitmapScaleInfo.BitmapHeight, 
				System.Drawing.Imaging.PixelFormat.Format24bppRgb); 

			// Saved so the on-screen chart gets its own scale back after rendering.
			fInitialScale2DObjects = m_ChartControl.Settings.Scale2DObjects;

			m_ChartControl.Settings.Scale2DObjects = bitmapScaleInfo.Scale2DObjects * m_fScale2DObjects;
			
			if( !m_bPrintBackgroundFrame )
			{
				frameType = m_ChartControl.Background.FrameType;
				m_ChartControl.Background.FrameType = Xceed.Chart.GraphicsCore.FrameType.none;
			}

			if( m_bPrintGrayScale )
				m_ChartControl.m_BaseControl.m_ChartControlScene.RenderToGrayBitmap( bitmap );
			else
				m_ChartControl.m_BaseControl.m_ChartControlScene.RenderToBitmap( bitmap );

			if( !m_bPrintBackgroundFrame )
			{
				m_ChartControl.Background.FrameType = frameType;
			}

			m_ChartControl.Settings.Scale2DObjects = fInitialScale2DObjects;
			
			return bitmap;
		}

		public void ShowDialog( )
		{
			using( PrintManagerDialog printManagerDialog = new PrintManagerDialog( this, m_ChartControl 	) )
			{
				printManagerDialog.ShowDialog( );
			}
		}

		#endregion PUBLIC METHODS
		
		#region PROTECTED METHODS

		protected PrintDocument GetInfoPrintDocument( )
		{
			if( m_InfoPrintDocument == null )
			{
				m_InfoPrintDocument = new PrintDocument( );
			}

			return m_InfoPrintDocument;
		}

		/// <summary>
		/// Only a Custom resolution kind carries real X and Y dots per inch. Other kinds fall back
		/// to the screen resolution passed in. A missing Y takes X, so Custom 600 by 0 yields 600
		/// by 600.
		/// </summary>
		SizeF GetPrinterResolution ( PrintDocument printDocument, SizeF screenRes )
		{
			float fXRes = 0;
			float fYRes = 0;

			PrinterResolution printerRes = printDocument.PrinterSettings.
                DefaultPageSettings.PrinterResolution;

			if( printerRes.Kind == PrinterResolutionKind.Custom )
			{
				// when this occurs, the X and Y are the actual resolution
				fXRes = printerRes.X;
				fYRes = printerRes.Y;
			}

			if( fYRes == 0 )
				fYRes = fXRes;

			if( fXRes == 0 || fYRes == 0 )
				return screenRes;
			else
				return new SizeF( fXRes, fYRes );
		}

		/// <summary>
		/// Converts the printable area into device pixels, then into screen-sized units scaled by
		/// Scale2DObjects. Example: portrait, paper 850 by 1100, margins 100 each, 600 dpi printer
		/// and 96 dpi screen. Width is 600*650/100=3900 and height is 5400, with scale 600/96=6.25.
		/// Automatic scaling gives a 3900 by 5400 bitmap, while a manual QualityScale of 2 gives
		/// 1248 by 1728.
		/// </summary>
		PrintBitmapScaleInfo CalculateBitmapDimensions( PrintDocument printDocument,
            bool bAutomaticQualityScale, float fQualityScale )
		{
			PrintBitmapScaleInfo bitmapScaleInfo = new PrintBitmapScaleInfo( );

            Margins margins;
            if( m_Margins != null )
                margins = m_Margins;
            else
                margins = printDocument.DefaultPageSettings.Margins;
			
			// A Graphics made from the control's window supplies the screen DPI; it is disposed
			// once the scales are known.
			Graphics graphics = Graphics.FromHwnd( m_ChartControl.Handle );

			SizeF printResolution = GetPrinterResolution( printDocument, 
				new SizeF(graphics.DpiX, graphics.DpiY) );

			PaperSize paperSize = printDocument.DefaultPageSettings.PaperSize;

			float fBitmapWidth;
			float fBitmapHeight;
			float fBitmapWidthScale;
			float fBitmapHeightScale;

			// In landscape the paper's height runs across the bitmap, so width comes from paper
			// height minus left and right margins, and the resolution axes swap to match.
			if( printDocument.DefaultPageSettings.Landscape )
			{
				fBitmapWidth = ( printResolution.Height * 
					( paperSize.Height - margins.Left - margins.Right ) ) / 100;
				
				fBitmapHeight = ( printResolution.Width * 
					( paperSize.Width - margins.Top - margins.Bottom ) ) / 100;

				fBitmapWidthScale = (float)printResolution.Height / (float)graphics.DpiY;
				fBitmapHeightScale = (float)printResolution.Width / (float)graphics.DpiX;
			}
			else
			{
				fBitmapWidth = ( printResolution.Width * 
					( paperSize.Width - margins.Right - margins.Left ) ) / 100;
				
				fBitmapHeight = ( printResolution.Height * 
					( paperSize.Height - margins.Bottom - margins.Top ) ) / 100;

				fBitmapWidthScale = (float)printResolution.Width / (float)graphics.DpiX;
				fBitmapHeightScale = (float)printResolution.Height / (float)graphics.DpiY;
			}
			
			graphics.Dispose( );

			// Automatic mode takes the larger axis scale so neither axis is rendered below printer
			// resolution.
			if( bAutomaticQualityScale )
			{
				if( fBitmapWidthScale > fBitmapHeightScale )
					bitmapScaleInfo.Scale2DObjects = fBitmapWidthScale;
				else
					bitmapScaleInfo.Scale2DObjects = fBitmapHeightScale;
			}
			else
			{
				bitmapScaleInfo.Scale2DObjects = fQualityScale;
			}
			// Adding 0.5 before the int cast rounds to the nearest pixel instead of truncating.
			bitmapScaleInfo.BitmapWidth = (int)((fBitmapWidth/fBitmapWidthScale)
				* bitmapScaleInfo.Scale2DObjects + 0.5f);
			bitmapScaleInfo.BitmapHeight = (int)((fBitmapHeight/fBitmapHeightScale)
				* bitmapScaleInfo.Scale2DObjects + 0.5f);
			return bitmapScaleInfo;
		}

		/// <summary>
		/// Builds a new document on every call; the caller disposes it. Paper size and source names
		/// must match exactly, the first match wins, and an unmatched name leaves the printer
		/// default.
		/// </summary>
		internal PrintDocument GetPrintDocument( )
		{
			PrintDocument printDocument = new PrintDocument( );

			if( m_sPrinterName.Length != 0 )
				printDocument.PrinterSettings.PrinterName = m_sPrinterName;

			printDocument.PrinterSettings.Copies = m_nCopies;
			printDocument.DefaultPageSettings.Landscape = m_bLandscape;
			

			if( m_Margins !=  null )
			{
				printDocument.DefaultPageSettings.Margins = m_Margins;
			}

			if( m_sPaperSize.Length != 0 )
			{
				for( int i = 0; i < printDocument.PrinterSettings.PaperSizes.Count; i++ )
				{
					if( m_sPaperSize == printDocument.PrinterSettings.PaperSizes[i].PaperName )
					{
						printDocument.DefaultPageSettings.PaperSize = printDocument.PrinterSettings.PaperSizes[i];
						break;
					}
				}
			}

			if( m_sPaperSource.Length != 0 )
			{
				for( int i = 0; i < printDocument.PrinterSettings.PaperSources.Count; i++ )
				{
					if( m_sPaperSource == printDocument.PrinterSettings.PaperSources[i].SourceName )
					{
						printDocument.DefaultPageSettings.PaperSource = printDocument.PrinterSettings.PaperSources[i];
						break;
					}
				}
			}

			return printDocument;
		}

		#endregion PROTECTED METHODS

		#region INTERNAL METHODS

		/// <summary>
		/// Copies the settings but not the rendered bitmap or the info document. Margins are cloned
		/// so the copy's edits leave this instance alone, while the chart control is shared.
		/// </summary>
		internal PrintManager Clone( )
		{
			PrintManager printManager = new PrintManager( m_ChartControl );

			printManager.m_sPrinterName = m_sPrinterName;
			printManager.m_nCopies = m_nCopies;
			printManager.m_bLandscape = m_bLandscape;
			printManager.m_sPaperSize = m_sPaperSize;
			printManager.m_sPaperSource = m_sPaperSource;
			printManager.m_fQualityScale = m_fQualityScale;
			printManager.m_fScale2DObjects = m_fScale2DObjects;
			printManager.m_bAutomaticQualityScale = m_bAutomaticQualityScale;
			printManager.m_bPrintGrayScale = m_bPrintGrayScale;
			printManager.m_bPrintBackgroundFrame = m_bPrintBackgroundFrame;
			printManager.m_ChartControl = m_ChartControl;
			if( m_Margins != null )
			{
				printManager.m_Margins = (Margins)m_Margins.Clone( );
			}

			return printManager;
		}

		#endregion INTERNAL METHODS

		#region PROTECTED FIELD MEMBERS

		protected string m_sPrinterName;
		protected short m_nCopies;
		protected bool m_bLandscape;
		protected string m_sPaperSize;
		protected string m_sPaperSource;
		protected float m_fQualityScale;
		protected float m_fScale2DObjects;
		protected bool m_bAutomaticQualityScale;
		protected bool m_bPrintGrayScale;
		protected bool m_bPrintBackgroundFrame;
		/// <summary>
		/// Holds the page image only while Print runs; OnPrintPage reads it.
		/// </summary>
		protected Bitmap m_ChartBitmap;
		internal ChartControl m_ChartControl;
        protected Margins m_Margins;
		/// <summary>
		/// Created lazily by GetInfoPrintDocument and used only for enumeration, never for
		/// printing.
		/// </summary>
		protected PrintDocument m_InfoPrintDocument;

		#endregion PROTECTED FIELD MEMBERS
		
		#region EVENT HANDLERS

		/// <summary>
		/// Subscribers get the document through the event args and may change its settings before
		/// the bitmap is sized from them.
		/// </summary>
		protected void OnPrepareDocument( PrintDocument printDocument )
		{
			if( PrepareDocument == null )
				return;

			PrintEventArgs printEventArgs = new PrintEventArgs( printDocument );
			PrepareDocument( this, printEventArgs );
		}

		protected void OnBeforePrintPage( Object sender, PrintPageEventArgs e )
		{
			if( BeforePrintPage == null )
				return;

			BeforePrintPage( this, e );
		}

		/// <summary>
		/// Lets BeforePrintPage run, then stretches the whole bitmap into the margin rectangle, so
		/// its aspect follows that rectangle. It always reports a single page.
		/// </summary>
		public void OnPrintPage(Object sender, PrintPageEventArgs e ) 
		{
			Rectangle marginBounds = e.MarginBounds;

			OnBeforePrintPage( sender, e );
			
			if(marginBounds.Height > 0 && marginBounds.Width > 0 && m_ChartBitmap != null )
			{
				e.Graphics.DrawImage( m_ChartBitmap, marginBounds.Left, 
					marginBounds.Top, marginBounds.Width, marginBounds.Height );
			}

			e.HasMorePages = false;
		}

		#endregion EVENT HANDLERS
	}
}
