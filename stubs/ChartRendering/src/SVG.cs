// Stands in for the rendering engine's SVG output. No vector output is rebuilt: the document has the
// size of the picture and holds the picture that the device draws, as an embedded PNG image.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Xceed.Chart.GraphicsCore.SVG
{
	/// <summary>
	/// Writes the picture of a device as an SVG document.
	/// </summary>
	public class SVGRenderer
	{
		public static string RenderDocument( GraphicsDeviceBase device, Size size, SVGRenderSettings settings )
		{
			string sImage;
			using ( Bitmap bitmap = new Bitmap( size.Width, size.Height, PixelFormat.Format32bppArgb ) )
			using ( MemoryStream stream = new MemoryStream() )
			{
				device.RenderToBitmapAndLeaveSurface( bitmap );
				bitmap.Save( stream, ImageFormat.Png );
				sImage = Convert.ToBase64String( stream.ToArray() );
			}
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
				"<svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" width=\"" + size.Width +
				"\" height=\"" + size.Height + "\">\n<image width=\"" + size.Width + "\" height=\"" + size.Height +
				"\" xlink:href=\"data:image/png;base64," + sImage + "\"/>\n</svg>\n";
		}
	}
}
