/*
 * Registers a gallery named "ImageGallery" whose new items are ImageGalleryItem instances.
 */
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	internal class ImageGallery : Gallery
	{
		public ImageGallery() : base( "ImageGallery" )
		{
    }
    
		protected override GalleryItem CreateNewGalleryItem()
		{
			return new ImageGalleryItem();
		}

	}
}
