using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Threading;

namespace Xceed.Ftp.Samples.SampleExplorer
{
	// ***************************
	//    ListTextReader
	// ***************************
	//    Objects of this class
	//    work as a text stream
	//    reader for the Console.
	//    The console input will
	//    be redirected to a
	//    specified ListBox or
	//    ListView control so
	//    the previously typed 
	//    input lines are always
	//    visible within the
	//    control. They also 
	//    work as simple 2-length
	//    "key" listeners
	//    ListViews or 
	//    ListBoxes.
	// ***************************
	public class ListTextReader : TextReader 
	{
		// ***************************
		//    Fields
		// ***************************

		// Actual console redirection destination list.
		private ListBox m_listBox = null;
		/// <summary>
		/// Only one of these is set, by the constructor used; every method branches on m_listBox
		/// being null.
		/// </summary>
		private ListView m_listView = null;

		// The item index inside the specified list.
		private int m_listIndex = -1;
		
		// These are the stream and the
		// writer/reader objects for this stream.
		private MemoryStream m_stream = new MemoryStream();
		private StreamReader m_reader = null;
		private StreamWriter m_writer = null;
		private ArrayList m_fullLines = new ArrayList();
		private StringBuilder m_lastLine = new StringBuilder();
		
		// Has this reader been disposed?
		private bool m_disposed = false;

		// Semaphore used to synchronize the writings and the readings
		// to the memory stream.
		private object m_lock = new object();
		
		// ***************************
		//    Constructors
		// ***************************

		// ListTextReader that uses a ListView control.
		// Main use: Creating a PerStreamReader for your Console class.
		public ListTextReader(ListView list) 
		{
			// Check first.
			if (list == null)
				throw new ArgumentNullException("list");
				
			// Reader and writer share one stream and one encoding. Position belongs to the reader;
			// OnKeyPress appends at the end and then restores it.
			this.m_reader = new StreamReader(m_stream, Encoding.Unicode);
			this.m_writer = new StreamWriter(m_stream, Encoding.Unicode);
			this.m_listView = list;
			this.m_listView.KeyPress += 
				new KeyPressEventHandler(this.OnKeyPress);
		}

		// ListTextReader that uses a ListBox control.
		// Main use: Creating a PerStreamReader for your Console class.
		public ListTextReader(ListBox list) 
		{
			// Check first.
			if (list == null)
				throw new ArgumentNullException("list");

			this.m_reader = new StreamReader(m_stream, Encoding.Unicode);
			this.m_writer = new StreamWriter(m_stream, Encoding.Unicode);
			this.m_listBox = list;
			this.m_listBox.KeyPress +=
				new KeyPressEventHandler(this.OnKeyPress);
		}
		
		// ***************************
		//    Overrided Methods
		// ***************************

		public override int Peek() 
		{
			return this.m_reader.Peek();
		}

		/// <summary>
		/// Blocks until a typed character is queued. On the UI thread it sleeps and pumps messages
		/// between polls, because KeyPress can only fire through DoEvents while this loop runs.
		/// </summary>
		public override int Read ()
		{
			ISynchronizeInvoke contextSource;
			if (this.m_listBox != null) 
			{
				// The list must sit on a form; FindForm returns null otherwise and the
				// InvokeRequired check fails.
				contextSource = this.m_listBox.FindForm();
			} 
			else 
			{
				contextSource = this.m_listView.FindForm();
			}

			// A read from another thread runs on the list's thread, which owns the list.
			if (contextSource.InvokeRequired)
				return (int)contextSource.Invoke(new Func<int>(this.Read), null);

			bool immediate = !contextSource.InvokeRequired;
			while (true) 
			{
				// Shares m_lock with OnKeyPress, so an append's seek and restore never interleave
				// with a read.
				lock (this.m_lock) 
				{
					// Verify if there is something in the memory stream, or already in the
					// reader's buffer (a burst of keys is read from the stream all at once)
					if (this.m_stream.Position < this.m_stream.Length || this.m_reader.Peek() != -1) 
					{
						// Read the current pointed character and store it
						// in the last line buffer.
						int read = this.m_reader.Read();

						if (read == -1)
							return -1;

						// See the current keypress "mode"
						if (this.m_listIndex == -1)
						{
							// Getting a normal character. So just print it.
							char character = (char)read;
							// Outside ReadLine (index -1), each character becomes its own list
							// item.
							string chString = "Key pressed: " + character;

							if (this.m_listBox != null) 
							{
								this.m_listBox.Items.Add(chString);
							} 
							else 
							{
								ListViewItem newItem = 
									this.m_listView.Items.Add(chString);
								newItem.EnsureVisible();
							}
						}
						else
						{
							// Getting a string from the Console. Print it
							// to the current relative index
							char character = (char)read;

							// Inside ReadLine, the character is appended to the "Input: " item
							// that ReadLine created; a backspace erases the last typed one.
							if (this.m_listBox != null)
							{
								this.m_listBox.Items[this.m_listIndex] = Typed((string)this.m_listBox.Items[this.m_listIndex], character, "Input: ".Length);
								this.m_listBox.SelectedIndex = this.m_listIndex;
							}
							else
							{
								ListViewItem item = null;
								item = this.m_listView.Items[this.m_listIndex];
								item.Text = Typed(item.Text, character, "Input: ".Length);
								item.EnsureVisible();
								item.Selected = true;
							}						

						}
						return read;
					}
				}

				if (immediate)
				{
					Thread.Sleep(100);
					Application.DoEvents();
				}
			}
		}
		
		/// <summary>
		/// Adds an "Input: " item, then base.ReadLine calls Read until it gets the '\n' queued by
		/// Enter. The finally block resets the index even if reading throws, so later Read calls
		/// echo keys again.
		/// </summary>
		public override string ReadLine () 
		{
			// As in Read, a line read from another thread is read on the list's thread.
			Control list = this.m_listBox != null ? (Control)this.m_listBox : this.m_listView;
			if (list.InvokeRequired)
				return (string)list.Invoke(new Func<string>(this.ReadLine));

			// Create a new item for the input
			if (this.m_listBox != null) 
			{
				this.m_listIndex = this.m_listBox.Items.Add("Input: ");
				this.m_listBox.SelectedIndex = this.m_listIndex;
			}
			else
			{
				ListViewItem item = this.m_listView.Items.Add("Input: ");
				item.EnsureVisible();
				item.Selected = true;

				this.m_listIndex = item.Index;
			}
			
			try 
			{
				// base.ReadLine keeps the backspaces: each erases the character typed before it.
				string newLine = string.Empty;
				foreach (char character in base.ReadLine())
					newLine = Typed(newLine, character, 0);

				return newLine;
			}
			finally 
			{
				// *** Restore displayy mode
				this.m_listIndex = -1;
				if (this.m_listBox != null) 
				{
					this.m_listBox.SelectedIndex = -1;
				}
				else
				{
					this.m_listView.SelectedItems.Clear();
				}
			}
		}

		// Appends a typed character to text; a backspace erases text's last character instead, but
		// none of its first "keep" characters.
		private static string Typed(string text, char character, int keep)
		{
			if (character == 0x8)
				return text.Length > keep ? text.Substring(0, text.Length - 1) : text;
			return text + character;
		}
	
		protected override void Dispose(bool disposing)
		{
			if (!this.m_disposed)
			{
				if (disposing)
				{
					this.m_reader.Close();
					// Closing the reader already closed the shared stream, so the writer's Close
					// may throw; that is ignored.
					try 
					{
						this.m_writer.Close();
					} 
					catch {}
				}
				
				if (this.m_listBox != null)
				{
					this.m_listBox.KeyPress -=
						new KeyPressEventHandler(this.OnKeyPress);
					this.m_listBox = null;
				}
				
				if (this.m_listView != null)
				{
					this.m_listView.KeyPress -=
						new KeyPressEventHandler(this.OnKeyPress);
					this.m_listView = null;
				}
				
				this.m_reader = null;
				this.m_writer = null;
				this.m_stream = null;
				
				base.Dispose(disposing);
				this.m_disposed = true;
			}
		}

	    
		// ***************************
		//    Events
		// ***************************

		// Event handler for the list's "KeyPress" event.
		private void OnKeyPress(object sender, KeyPressEventArgs e) 
		{
			// Keypress verification
			if (e.KeyChar == '\r') 
			{
				// Enter arrives as '\r' and is queued as '\n', which ends TextReader.ReadLine.
				lock (this.m_lock)
				{
					long pos = this.m_stream.Position;
					this.m_stream.Seek(0, SeekOrigin.End);
					this.m_writer.Write('\n');
					this.m_writer.Flush();
					this.m_stream.Position = pos;
				}
				
				e.Handled = true;
				return;
			}
			
			
			// Tab, backspace and printable characters are queued; inside ReadLine a backspace
			// erases the last typed character.
			if (e.KeyChar == '\t' || e.KeyChar == 0x8 || e.KeyChar >= 0x20) 
			{
				lock (this.m_lock) 
				{	
					long pos = this.m_stream.Position;
					this.m_stream.Seek(0, SeekOrigin.End);
					this.m_writer.Write(e.KeyChar);
					this.m_writer.Flush();
					this.m_stream.Position = pos;
				}
				
				e.Handled = true;
				return;
			}
		}
	}
}
