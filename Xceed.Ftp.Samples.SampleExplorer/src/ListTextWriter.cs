using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Xceed.Ftp.Samples.SampleExplorer 
{
	// *********************
	//   ListTextWriter
	// *********************
	//   A TextWriter that 
	//   outputs the text 
	//   to a ListBox/ListView
	//   control.
	// *********************
	public class ListTextWriter : TextWriter {
		
		// **********************
		//    Fields
		// **********************		
		
		// Object used to write to the console
		private ListBox m_listBox = null;
		private ListView m_listView = null;
		
		// String cache that holds the incoming string information
		private StringBuilder m_cache = new StringBuilder();
		private bool m_disposed = false;
		
		// ***********************
		//    Constructors
		// ***********************
			
		public ListTextWriter(ListView list) 
		{
			// Check first.
			if (list == null)
				throw new ArgumentNullException("list");
			
			this.m_listView = list;
		}
		
		public ListTextWriter(ListBox list) 
		{
			// Check first.
			if (list == null)
				throw new ArgumentNullException("list");
			
			this.m_listBox = list;
		}
		
		// ***********************
		//    Properties
		// ***********************
		
		public override Encoding Encoding 
		{
			// Only reported; characters arrive here already decoded.
			get 
			{
				return Encoding.Unicode;
			}
		}

		
		// ***********************
		//    Methods
		// ***********************

		// This methods is called when the program writes a character to the console
		public override void Write(char value) 
		{
			// if this is the end of the string, flush and reset the cache
			if (value == 10) 
			{
				// TextWriter routes Write(string) and WriteLine through Write(char), so each '\n'
				// closes one list item and '\r' is dropped. WriteLine("ab") adds the single item
				// "ab".
				WriteToList(); 
				return;
			}	
			
			// if not a stop character ('\r'), write the char to the cache
			if (value != 13) 
			{
				CacheChar(value);
			}
		}
		
		// Write any remaing characters to the console
		public override void Flush() 
		{
			// Only a partial line is pushed; an empty cache adds nothing.
			if (m_cache.Length > 0)
			{
				WriteToList();
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (!this.m_disposed)
			{
				this.m_listBox = null;
				this.m_listView = null;
				this.m_cache = null;
				base.Dispose(disposing);
				this.m_disposed = true;
			}
		}
		
		// ***********************
		//    Private Methods
		// ***********************
		
		// Method that writes the cache content to the ListBox and clears the cache
		private void WriteToList() 
		{
			// Each completed line becomes a new item, which is selected or scrolled into view.
			if (this.m_listBox != null) 
			{
				int index = this.m_listBox.Items.Add(m_cache.ToString());
				this.m_listBox.SelectedIndex = index;
				// Refresh repaints now instead of waiting for a paint message.
				this.m_listBox.Refresh();
			} 
			else 
			{
				this.m_listView.Items.Add(
					m_cache.ToString()).EnsureVisible();
				this.m_listView.Refresh();
			}
			this.m_cache = new StringBuilder();
		}
		
		// Method that places the character at the end of the cache StringBuilder
		private void CacheChar(char value) 
		{
			// add the char to the end of the cache
			this.m_cache.Append(value);
		}
	}
}
