/*************************************************************************************************************

This class is the derived version of the Gallery class that read/store a list of AdvancedGradientDescription items.

*************************************************************************************************************/

using Microsoft.Win32;

namespace Xceed.Chart.Standard
{	
	internal class AdvancedGradientGallery : Gallery
	{
		/// <summary>
		/// The string passed to the base names the registry subkey this gallery reads and writes.
		/// </summary>
		public AdvancedGradientGallery() : base("AdvancedGradientGallery")
		{}

		protected override GalleryItem CreateNewGalleryItem()
		{
			// Reading the gallery creates one of these per stored value.
			return new AGGalleryItem();
		}
	}
}
