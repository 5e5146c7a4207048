/*************************************************************************************************************

The following code demonstrates how to create a Gallery class usable by the Xceed .Net applications.
This class inherits from ArrayList and offers a simple implementation of a Gallery class that can store and 
reload items by using the registry.

Specific Galleries can extends this class and modify the CreateNewGalleryItem method to create new gallery 
items of the needed type.

Parameters :
- sGalleryName : This string must contain the type of gallery (ex : StockGallery.

*************************************************************************************************************/

using System;
using System.Text;
using Microsoft.Win32;
using System.Collections;

namespace Xceed.Chart.Standard
{	
	/// <summary>
	/// A list of gallery items kept under one registry subkey named after the gallery; each stored
	/// value holds one item's registry string.
	/// </summary>
	internal class Gallery : ArrayList
	{
		protected string m_sGalleryName;

		public Gallery(string sGalleryName)
		{
			m_sGalleryName = sGalleryName;

			// Loading in the constructor runs the virtual CreateNewGalleryItem before any derived
			// constructor body has run.
			ReadFromRegistry();
		}

		// Function to read the content of the gallery from a registry subkey
		public void ReadFromRegistry()
		{
			RegistryKey keyMain = null;
			GalleryItem newItem;
			string[] aValues;
			StringBuilder sRegistryString = new StringBuilder();

			try
			{
				keyMain = GetGalleryRegistryKey(false);

				if (keyMain != null)
				{
					aValues = keyMain.GetValueNames();
					// The list is cleared only once the key is open, so a failure to open it
					// leaves the current items in place.
					this.Clear();
					
					for (int i = 0; i < aValues.GetLength(0); i ++)
					{
						newItem = CreateNewGalleryItem();
							
						// Values whose string the item rejects are skipped, so the list can hold
						// fewer items than the key has values.
						if (newItem.LoadFromRegistryString((string)keyMain.GetValue("Item" + i)))
							this.Add(newItem);
					}
				}
			}
			finally
			{
				if (keyMain != null)
					keyMain.Close();
			}
		}

		// Function to store the content of the gallery in a registry subkey
		public void WriteToRegistry()
		{
			RegistryKey keyMain = null;
			int i;
			GalleryItem itemToSave;
			StringBuilder sRegistryString = new StringBuilder();

			try
			{
				// Every old value is deleted first, so a shorter list leaves no stale entries
				// behind.
				keyMain = GetGalleryRegistryKey(true);
				String[] sValues = keyMain.GetValueNames();

				for (i = 0; i < sValues.GetLength(0); i++)
					keyMain.DeleteValue(sValues[i]);

				for (i = 0; i < this.Count; i++)
				{
					itemToSave = (GalleryItem)this[i];
					// Values are named Item0, Item1 and so on by list position; reading takes them
					// back by these names, in that order.
					sRegistryString.Append("Item");
					sRegistryString.AppendFormat("{0}", i);
					keyMain.SetValue(sRegistryString.ToString(), itemToSave.SaveToRegistryString());
					// The builder is emptied so the next name does not carry this one's text.
					sRegistryString.Remove(0, sRegistryString.Length);
				}
			}
			finally
			{
				if (keyMain != null)
					keyMain.Close();
			}
		}

		public GalleryItem FindItemByAlias(string alias)
		{
			GalleryItem itemFound;

			for (int i = 0; i < this.Count; i++)
			{
				itemFound = (GalleryItem)this[i];

				// Returns the first item whose alias matches; later duplicates are never found.
				if (itemFound.Alias == alias)
					return itemFound;
			}

			return null;
		}
		
		protected RegistryKey GetGalleryRegistryKey(bool bWriteable)
		{
			if (!bWriteable)
				return Registry.LocalMachine.OpenSubKey("Software\\Xceed Software\\Xceed Chart for .Net\\" + m_sGalleryName, false);

			// If the Xceed Software key doesn't exists, then Create it
			return Registry.LocalMachine.CreateSubKey("Software\\Xceed Software\\Xceed Chart for .Net\\" + m_sGalleryName);
		}

		// This method is assumed to be overridded by derived classes to create proper gallery item
		protected virtual GalleryItem CreateNewGalleryItem()
		{
			return null;
		}
	}
}
