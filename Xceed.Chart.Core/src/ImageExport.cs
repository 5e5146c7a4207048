using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Exports the chart of a control to an image file: the control's device renders the chart
	/// into a bitmap of the requested size, which is saved as PNG, JPEG, BMP, GIF or TIFF.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class ImageExport
	{
		protected ChartControlBase m_ChartControl;

		/// <summary>
		/// The formats in the order the dialog offers them, with their file extensions.
		/// </summary>
		private static readonly ImageFormat[] s_arrFormats = new ImageFormat[]
			{ ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Tiff };
		private static readonly string[][] s_arrExtensions = new string[][]
			{ new string[] { ".png" }, new string[] { ".jpg", ".jpeg" }, new string[] { ".bmp" },
			  new string[] { ".gif" }, new string[] { ".tif", ".tiff" } };
		private const string c_sFilter =
			"PNG (*.png)|*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|BMP (*.bmp)|*.bmp|GIF (*.gif)|*.gif|TIFF (*.tif;*.tiff)|*.tif;*.tiff";

		[EditorBrowsable( EditorBrowsableState.Never )]
		public ImageExport( ChartControlBase chartControl )
		{
			m_ChartControl = chartControl;
		}

		/// <summary>
		/// The format that a file name's extension names.
		/// </summary>
		/// <exception cref="ArgumentException">The extension is not one of the exported formats.</exception>
		private static ImageFormat GetImageFormat( string sFileName )
		{
			string sExtension = Path.GetExtension( sFileName ).ToLowerInvariant();
			for ( int i = 0; i < s_arrExtensions.Length; i++ )
			{
				if ( Array.IndexOf( s_arrExtensions[ i ], sExtension ) >= 0 )
					return s_arrFormats[ i ];
			}
			throw new ArgumentException( "Unknown image file extension: " + sExtension, "sFileName" );
		}

		/// <summary>
		/// Renders the chart into a new bitmap of the given size.
		/// </summary>
		private Bitmap RenderToBitmap( Size szImage )
		{
			Bitmap bitmap = new Bitmap( szImage.Width, szImage.Height, PixelFormat.Format32bppArgb );
			m_ChartControl.m_ChartControlScene.RenderToBitmapAndLeaveSurface( bitmap );
			return bitmap;
		}

		/// <summary>
		/// Saves the chart in the format the file's extension names.
		/// </summary>
		public void SaveToImageFile( string sFileName, Size szImage )
		{
			SaveToImageFile( sFileName, szImage, GetImageFormat( sFileName ) );
		}

		public void SaveToImageFile( string sFileName, Size szImage, ImageFormat format )
		{
			using ( Bitmap bitmap = RenderToBitmap( szImage ) )
			{
				bitmap.Save( sFileName, format );
			}
		}

		/// <summary>
		/// The size of the control's drawing surface, or 400 x 300 when it has none.
		/// </summary>
		private Size GetDefaultSize()
		{
			GraphicsDeviceBase device = m_ChartControl.m_ChartControlScene;
			if ( device != null && device.m_RenderSurface != null )
			{
				Size szSurface = device.m_RenderSurface.SurfaceDimensions;
				if ( szSurface.Width > 0 && szSurface.Height > 0 )
					return szSurface;
			}
			return new Size( 400, 300 );
		}

		/// <summary>
		/// Asks for the image size, then for the file and its format, and saves the chart there.
		/// </summary>
		public void ShowDialog()
		{
			Size szImage = GetDefaultSize();
			decimal[] arrSize = RectangleEditor.ShowValuesDialog( "Image Export", "Save As...",
				new string[] { "Width:", "Height:" }, new decimal[] { szImage.Width, szImage.Height }, 0, 1 );
			if ( arrSize == null )
				return;

			using ( SaveFileDialog fileDialog = new SaveFileDialog() )
			{
				fileDialog.Title = "Export Image";
				fileDialog.Filter = c_sFilter;
				fileDialog.AddExtension = true;

				if ( fileDialog.ShowDialog() != DialogResult.OK )
					return;

				SaveToImageFile( fileDialog.FileName, new Size( ( int )arrSize[ 0 ], ( int )arrSize[ 1 ] ),
					s_arrFormats[ fileDialog.FilterIndex - 1 ] );
			}
		}
	}
}
