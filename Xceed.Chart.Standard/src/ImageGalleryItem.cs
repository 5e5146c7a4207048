/*
 * A gallery item that adds an image file name to the base item. It saves as the file name, a
 * semicolon and then the base item's string, and it loads by splitting at the first semicolon.
 */
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	internal class ImageGalleryItem : GalleryItem
	{
		protected string m_sFileName;
		
		public ImageGalleryItem() 
		{
		}
    
		public ImageGalleryItem( string sFileName, string sAlias ) : base( sAlias )
		{
			m_sFileName = sFileName;
		}


		public string FileName 
		{
			get
			{
				return m_sFileName;
			}
    
			set
			{
				m_sFileName = value;
			}
		}

		internal override string SaveToRegistryString()
		{
			return m_sFileName + ";" + base.SaveToRegistryString();
    }
    
    
		internal override bool LoadFromRegistryString( string sRegistryString )
		{
			// Example: "a.png;rest" sets the file name to "a.png" and passes "rest" to the base; a
			// string without ";" returns false and leaves the file name unchanged.
			int indexOfSeparator = sRegistryString.IndexOf( ";" );

			if ( indexOfSeparator == -1 )
				return false;
      
			// The file name is set before the base load, so it stays set even when the base load
			// returns false.
			m_sFileName = sRegistryString.Substring( 0, indexOfSeparator );
    
			return base.LoadFromRegistryString( sRegistryString.Substring( indexOfSeparator + 1 ) );
		}
	}
}
