using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing;
using Microsoft.CSharp;
using System.CodeDom.Compiler;

namespace Xceed.Ftp.Samples.SampleExplorer {
	// ***********************
	//    CodeTreenNode
	// ***********************
	//    Objects of this class
	//    are directly added
	//    to the TreeView 
	//    control.
	// ***********************
	public class CodeTreeNode : System.Windows.Forms.TreeNode 
	{
		// ***********************
		//    Static Fields
		// ***********************
		// *** Used for header/footer/protected block recognition

		// Unprotects
		private static string[] BeginProtectedBlock = { "//+++", "'+++" };
		
		// Reproctects
		private static string[] EndProtectedBlock = { "//---", "'---" };
		
		// Begins hidden header block
		private static string[] BeginHeaderBlock = { "//H++", "'H++" };
		
		// Ends hidden header block
		private static string[] EndHeaderBlock = { "//H--", "'H--" };

		// Begins hidden footer block
		private static string[] BeginFooterBlock = { "//F++", "'F++" };
		
		// Ends hidden footer block
		private static string[] EndFooterBlock = { "//F--", "'F--" };
		
		// Begins bold block
		private static string[] BeginBoldBlock = { "//***", "'***" };
		
		// Ends bold block
		private static string[] EndBoldBlock = { "//===", "'===" };
		/// <summary>
		/// Alternative end of a bold block: the block shows in purple instead of blue, and
		/// DeactivateCode picks this marker back from that color. Both kinds open with
		/// BeginBoldBlock. Index 0 of every marker array is C#, index 1 is VB.
		/// </summary>
		private static string[] EndBoldBlockAlt = { "//###", "'###" };

		/// <summary>
		/// The space after the comment sign is required. ActivateCode tests this only after every
		/// marker, so marker lines never count as comments.
		/// </summary>
		private static string[] BeginCommentBlock = { "// ", "' " };

		// ***********************
		//    Fields
		// ***********************
		
		// *** Stored Properties
		private string m_description = string.Empty;
		private string m_codeCS = string.Empty;
		private string m_codeVB = string.Empty;
		
		// *** Instance fields
		private bool m_hiddenHeaders = false;
		private bool m_admin = false;
		private string m_header = string.Empty;
		private int m_headerLines = 0;

		private string m_footer = string.Empty;
		private int m_footerLines = 0;

		// Activation/Deactivation of nodes
		private string m_originalCS = string.Empty;
		private string m_originalVB = string.Empty;
		
		// Is this node activated?
		private bool m_activated = false;
		private int m_activeLanguage = 0;
		
		// ***********************
		//    Constructors
		// ***********************

		public CodeTreeNode() : base("New node", 0, 0) 
		{
			this.m_description = "TODO";
			this.m_codeCS = "// TODO";
			this.m_codeVB = "' TODO";
		}	

		// ***********************
		//    Properties
		// ***********************
		
		// *** Stored Properties

		// The description for this node.
		public string Description 
		{
			get
			{ 
				return this.m_description;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Description",
						"The description value cannot be null.");
				}
				this.m_description = value;
			}
		}

		public string CodeCS
		{
			get
			{
				return this.m_codeCS;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("CodeCS",
						"The code value cannot be null.");
				}
				this.m_codeCS = value;
				// Image 1 appears only when both sources are empty; for example, CodeCS "" with
				// CodeVB "' x" gives image 0.
				if (this.m_codeCS.Length + this.m_codeVB.Length == 0)
				{
					this.ImageIndex = 1;
					this.SelectedImageIndex = 1;
				}
				else
				{
					this.ImageIndex = 0;
					this.SelectedImageIndex = 0;
				}
					
			}
		}

		public string CodeVB
		{
			get
			{
				return this.m_codeVB;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("CodeVB",
						"The code value cannot be null.");
				}
				
				this.m_codeVB = value;
				if (this.m_codeCS.Length + this.m_codeVB.Length == 0)
				{
					this.ImageIndex = 1;
					this.SelectedImageIndex = 1;
				}
				else
				{
					this.ImageIndex = 0;
					this.SelectedImageIndex = 0;
				}
			}
		}

		// ***********************
		//    Methods
		// ***********************

		// Used internally to store the original sample's code. Normally invoked
		// only by the proxy object.
		public void BackupCode() 
		{
			if (m_activated) 
			{
				throw new ApplicationException(
					"This node is activated. You must deactivate it first.");
			}

			this.m_originalCS = m_codeCS;
			this.m_originalVB = m_codeVB;
		}
	
		// Restores the backup of the sample's code.
		public void RestoreCode() 
		{
			if (this.m_activated) 
			{
				throw new ApplicationException(
					"This node is activated. You must deactivate it first.");
			}

			// Goes through the setters, so the image index follows the restored code.
			this.CodeCS = this.m_originalCS;
			this.CodeVB = this.m_originalVB;
		}

		// Recreates the source code on the specified RTF box in a protected
		// state.
		public void ActivateCode(RichTextBox rtfBox, bool csharp, bool hideHeaders, bool admin) 
		{
			if (this.m_activated) 
			{
				throw new ApplicationException(
					"This node is already activated. You must deactivate it first.");
			}

			// *** Activate node
			this.m_activated = true;
			
			// *** Get code and clear rich text box
			string codeText = csharp ? this.CodeCS : this.CodeVB;
			// Hidden during the rebuild. The box is editable only between activation and
			// DeactivateCode, which makes it read-only again.
			rtfBox.Visible = false;
			rtfBox.ReadOnly = false;
			rtfBox.ResetText();

			// *** Select a language to activate and setup fields
			this.m_activeLanguage = csharp ? 0 : 1;

			this.m_header = string.Empty;
			this.m_headerLines = 0;
			this.m_footer = string.Empty;
			this.m_footerLines = 0;
			this.m_hiddenHeaders = hideHeaders;
			this.m_admin = admin;

			// *** Parse code
			using (StringReader reader = new StringReader(codeText)) 
			{
				string lineRead = string.Empty;
				int protectPos = -1;
				bool headerBlock = false;
				
				// Text is always inserted at the caret, which each block end moves back to the
				// end. In admin mode, marker lines stay in the box as plain text, so they come
				// back as body lines on deactivation.
				while ((lineRead = reader.ReadLine()) != null) 
				{
					string trimmedLine = lineRead.TrimStart(' ');
					
					// *** If we are in "hidden headers" mode, remove all *initial* four-space indents
					if (hideHeaders && !headerBlock && lineRead.StartsWith("    ")) 
					{
						lineRead = lineRead.Substring(4);
					}

					if (trimmedLine.StartsWith(BeginProtectedBlock[m_activeLanguage])) 
					{
						// One start offset serves all block kinds, so blocks do not nest. An end
						// marker acts only while a start is pending.
						protectPos = rtfBox.SelectionStart;
						if (admin) 
						{
							rtfBox.SelectedText = lineRead + "\n"; 
						}
					}
					else if (trimmedLine.StartsWith(EndProtectedBlock[m_activeLanguage]) &&
						protectPos != -1) 
					{
						if (admin) 
						{
							rtfBox.SelectedText = lineRead + "\n"; 
						}
						int endPos = rtfBox.SelectionStart;
						rtfBox.SelectionStart = protectPos;
						rtfBox.SelectionLength = endPos - protectPos;
						// DeactivateCode reads these gray protected spans back as protected
						// blocks. Admins get the color without the protection, so they can edit.
						rtfBox.SelectionColor = Color.Gray;
						if (!admin)
						{
							rtfBox.SelectionProtected = true;
						}
						rtfBox.SelectionStart = endPos;
     
						protectPos = -1;
					}
					else if (trimmedLine.StartsWith(BeginHeaderBlock[m_activeLanguage])) 
					{
						protectPos = rtfBox.SelectionStart;
						if (admin) 
						{
							rtfBox.SelectedText = lineRead + "\n"; 
						}
						headerBlock = true;
					}
					else if (trimmedLine.StartsWith(EndHeaderBlock[m_activeLanguage]) &&
						protectPos != -1) 
					{
						if (admin) 
						{
							rtfBox.SelectedText = lineRead + "\n"; 
						}
						int endPos = rtfBox.SelectionStart;
						rtfBox.SelectionStart = protectPos;
						rtfBox.SelectionLength = endPos - protectPos;

						if (hideHeaders) 
						{
							// Hidden headers are cut from the box and kept verbatim, each line
							// with its "\n", so DeactivateCode writes them back unchanged.
							// m_headerLines stays 0 on this path.
							m_header = rtfBox.SelectedText;
							m_headerLines = 0;
							rtfBox.SelectedText = string.Empty;
						}
						else 
						{
							rtfBox.SelectionColor = Color.Gray;
							if (!admin)
							{
								m_headerLines = 
									rtfBox.GetLineFromCharIndex(endPos) -
									rtfBox.GetLineFromCharIndex(protectPos);
								rtfBox.SelectionProtected = true;
							}
						}

   						rtfBox.SelectionStart = endPos;
						
						protectPos = -1;
						headerBlock = false;
					}
					else if (trimmedLine.StartsWith(BeginFooterBlock[m_activeLanguage])) 
					{
						protectPos = rtfBox.SelectionStart;
						if (admin) 
						{
							rtfBox.SelectedText = lineRead + "\n"; 
						}
						headerBlock = true;
					}
					else if (trimmedLine.StartsWith(EndFooterBlock[m_activeLanguage]) &&
						protectPos != -1) 
					{
						if (admin) 
						{
							rtfBox.SelectedText = lineRead + "\n"; 
						}
						int endPos = rtfBox.SelectionStart;
						rtfBox.SelectionStart = protectPos;
						rtfBox.SelectionLength = endPos - protectPos;

						if (hideHeaders) 
						{
							m_footer = rtfBox.SelectedText;
							m_footerLines = 0;
							rtfBox.SelectedText = string.Empty;
						}
						else 
						{
							rtfBox.SelectionColor = Color.Gray;
							if (!admin)
							{
								m_footerLines = 
									rtfBox.GetLineFromCharIndex(endPos) -
									rtfBox.GetLineFromCharIndex(protectPos);
								rtfBox.SelectionProtected = true;
							}
						}

						rtfBox.SelectionStart = endPos;
						
						protectPos = -1;
						headerBlock = false;
					}
					else if (trimmedLine.StartsWith(BeginBoldBlock[m_activeLanguage]))
					{
						protectPos = rtfBox.SelectionStart;
						if (admin) 
						{
							rtfBox.SelectedText = lineRead + "\n"; 
						}
						
					}
					else if (protectPos != -1 && 
						(trimmedLine.StartsWith(EndBoldBlock[m_activeLanguage]) ||
						trimmedLine.StartsWith(EndBoldBlockAlt[m_activeLanguage])))
					{
						bool alt = trimmedLine.StartsWith(
							EndBoldBlockAlt[m_activeLanguage]);
						if (admin) 
						{
							rtfBox.SelectedText = lineRead + "\n"; 
						}
						int endPos = rtfBox.SelectionStart;
						rtfBox.SelectionStart = protectPos;
						rtfBox.SelectionLength = endPos - protectPos;
						
						// The color records which end marker closed the block.
						rtfBox.SelectionColor = alt ? Color.Purple : Color.Blue;

						rtfBox.SelectionStart = endPos;
						
						protectPos = -1;
					}
					else if (trimmedLine.StartsWith(BeginCommentBlock[m_activeLanguage]))
					{
						rtfBox.SelectionColor = Color.Green;
						rtfBox.SelectedText = lineRead + "\n"; 
					}
					else
					{
						// Reset so that green from a comment line does not carry into the next
						// line.
						rtfBox.SelectionColor = rtfBox.ForeColor;
						rtfBox.SelectedText = lineRead + "\n";
					}

				}
			}

			// *** If no text, hide control unless admin
			rtfBox.SelectionStart = 0;
			rtfBox.SelectionLength = 0;
			// An empty source leaves the box hidden, except for admins.
			rtfBox.Visible = codeText.Length > 0 ? true : admin;
		}

		// Rebuilds the source code for the current sample.
		public void DeactivateCode(RichTextBox rtfBox) 
		{
			if (!this.m_activated)
			{
				throw new ApplicationException(
					"This node is not activated yet.");
			}

			bool visibility = rtfBox.Visible;
			rtfBox.Visible = false;
			rtfBox.ReadOnly = true;
			StringBuilder newCode = new StringBuilder();

			string[] lines = rtfBox.Lines;
			
			// Write the header
			
			if (m_headerLines > 0) 
			{
				// Admins keep marker lines as text, so no markers are generated for them.
				if (!m_admin)
				{
					newCode.Append(
						BeginHeaderBlock[m_activeLanguage]);
					newCode.Append("\n");
					for (int i = 0; i < m_headerLines; i++) 
					{
						newCode.Append(lines[i]);
						newCode.Append("\n");
					}
					newCode.Append(EndHeaderBlock[m_activeLanguage]);
					newCode.Append("\n");
				}
			}
			else if (this.m_header.Length > 0) 
			{
				if (!m_admin)
				{
					newCode.Append(
						BeginHeaderBlock[m_activeLanguage]);
					newCode.Append("\n");
				}
				newCode.Append(m_header);
				if (!m_admin)
				{
					newCode.Append(EndHeaderBlock[m_activeLanguage]);
					newCode.Append("\n");
				}
			}
			
			// Go
			rtfBox.SelectionLength = 0;
			// index only moves forward, so finding each line's first character is a single scan
			// over the whole text.
			int index = 0;
			int line = m_headerLines;

			bool protectedBlock = false;
			Color boldBlockColor = Color.Empty;
			bool previousLineBlank = false;

			// Loop through documents lines
			while (line < lines.Length - m_footerLines - 1) 
			{
				// Move to the first character of the current line
				while (rtfBox.GetLineFromCharIndex(index) < line)
				{
					index++;
				}

				rtfBox.SelectionStart = index;
				
				// The first character's protection and color decide the markers. Protection is
				// checked first; a protected start closes any open bold block before it.
				if (rtfBox.SelectionProtected && !protectedBlock) 
				{
					if (!m_admin)
					{
						if (boldBlockColor != Color.Empty)
						{
							newCode.Append(boldBlockColor == Color.Purple ?
								EndBoldBlockAlt[m_activeLanguage] : EndBoldBlock[m_activeLanguage]);
							newCode.Append("\n");
						}
						newCode.Append(
							BeginProtectedBlock[m_activeLanguage]);
						newCode.Append("\n");
					}
					boldBlockColor = Color.Empty;
					protectedBlock = true;
				}
				else if (!rtfBox.SelectionProtected && protectedBlock) 
				{
					if (!m_admin)
					{
						newCode.Append(
							EndProtectedBlock[m_activeLanguage]);
						newCode.Append("\n");
					}
					protectedBlock = false;
				}
				if (boldBlockColor == Color.Empty && 
					(rtfBox.SelectionColor == Color.Blue || 
					 rtfBox.SelectionColor == Color.Purple)) 
				{
					if (!m_admin)
					{
						newCode.Append(BeginBoldBlock[m_activeLanguage]);
						newCode.Append("\n");
					}
					boldBlockColor = rtfBox.SelectionColor;
				}
				else if (boldBlockColor != Color.Empty &&
					rtfBox.SelectionColor != boldBlockColor) 
				{
					if (!m_admin)
					{
						// Purple closes with the alternate marker, matching the colors
						// ActivateCode set.
						if (boldBlockColor == Color.Purple)
						{
							newCode.Append(EndBoldBlockAlt[m_activeLanguage]);
						}
						else
						{
							newCode.Append(EndBoldBlock[m_activeLanguage]);
						}
						newCode.Append("\n");
					}
					
					if (rtfBox.SelectionColor == Color.Blue || 
						rtfBox.SelectionColor == Color.Purple) 
					{
						if (!m_admin)
						{
							newCode.Append(BeginBoldBlock[m_activeLanguage]);
							newCode.Append("\n");
						}
						boldBlockColor = rtfBox.SelectionColor;
					}
					else 
					{
						boldBlockColor = Color.Empty;
					}
				}
				
				// Blanky code manipulation
				if (lines[line].Length == 0) 
				{
					// If we found a BLANK LINE, skip it on the second time
					if (previousLineBlank) 
					{
						// Runs of blank lines collapse to one. The first is written, and every
						// following blank is skipped until a non-blank line resets the flag.
						line++;
						continue;
					}
					previousLineBlank = true;					
				}
				else 
				{
					previousLineBlank = false;
				}

				// Write code
				if (m_hiddenHeaders)
				{
					// Add the four-space indents that were hidden
					newCode.Append("    ");
				}
				newCode.Append(lines[line]);

				newCode.Append("\n");
				line++;
			}

			// Write the footer
			
			if (m_footerLines > 0) 
			{
				if (!m_admin)
				{
					newCode.Append(
						BeginFooterBlock[m_activeLanguage]);
					newCode.Append("\n");
					for (int i = 0; i < m_footerLines; i++) 
					{
						newCode.Append(lines[line + i]);
						newCode.Append("\n");
					}
					newCode.Append(EndFooterBlock[m_activeLanguage]);
				}
			}
			else if (this.m_footer.Length > 0) 
			{
				if (!m_admin)
				{
					newCode.Append(
						BeginFooterBlock[m_activeLanguage]);
					newCode.Append("\n");
				}
				newCode.Append(m_footer);
				if (!m_admin)
				{
					newCode.Append(EndFooterBlock[m_activeLanguage]);
				}
			}

			// *** Write code to the right place
			if (this.m_activeLanguage == 0)
			{
				this.m_codeCS = newCode.ToString();
			}
			else 
			{
				this.m_codeVB = newCode.ToString();
			}
			
			// *** Deactivate node
			this.m_activated = false;
			rtfBox.Visible = visibility;
		}

		// Returns a proxy object for serialization, representing this object.
		public CodeTreeNodeProxy GetProxy() 
		{
			// ***
			// Create the proxy and add child nodes
			// ***
			
			CodeTreeNodeProxy proxy = new CodeTreeNodeProxy(this);
			// Proxies wrap the live nodes. While a node is activated, its code fields still hold
			// the text from before activation.
			foreach (CodeTreeNode child in this.Nodes) 
			{
				proxy.ChildNodes.Add(child.GetProxy());
			}
			return proxy;
		}
	
		// Wrapper for the non-admin methods of CompileAndExecute.
		public void ExecuteCS(IWin32Window owner, ResultsForm resultsForm, 
			bool hiddenHeaders, bool admin) 
		{
			// The node must be deactivated so that CodeCS holds the text rebuilt from the editor.
			if (this.m_activated) 
			{
				throw new ApplicationException(
					"This node is activated. You must deactivate it first.");
			}

			CSharpCodeProvider commonProvider = 
				new CSharpCodeProvider();
			ICodeCompiler csCompiler = 
				commonProvider.CreateCompiler();

			// Create the code to be compiled. Purge it from forbidden blocks.
			int headerSize;
			string toCompile = 
				PurgeCode(CodeCS, 0, admin, out headerSize);
			// headerSize counts the header lines that are compiled but not shown when headers are
			// hidden.
			if (!hiddenHeaders) 
			{
				// When using fully visible headers, ignore header's size
				headerSize = 0;
			}
			
			resultsForm.ShowDialog(owner, csCompiler, 
				toCompile, headerSize);
		}

		// Wrapper for the non-admin methods of CompileAndExecute.
		public void ExecuteVB(IWin32Window owner, ResultsForm resultsForm, 
			bool hiddenHeaders, bool admin) 
		{
			if (this.m_activated) 
			{
				throw new ApplicationException(
					"This node is activated. You must deactivate it first.");
			}

			Microsoft.VisualBasic.VBCodeProvider commonProvider = 
				new Microsoft.VisualBasic.VBCodeProvider();
			ICodeCompiler vbCompiler = 
				commonProvider.CreateCompiler();
			
			// Create the code to be compiled. Purge it from forbidden blocks.
			int headerSize;
			string toCompile = 
				PurgeCode(CodeVB, 1, admin, out headerSize);
			if (!hiddenHeaders) 
			{
				// When using fully visible headers, ignore header's size
				headerSize = 0;
			}
			
			resultsForm.ShowDialog(owner, vbCompiler, 
				toCompile, headerSize);
		}

		// Creates a pristine code from the specified one, removing all lines that
		// are not meant to be revealed.
		private static string PurgeCode(string code, int language, bool admin, out int headerSize) 
		{
			// For non-admins, marker lines for header, bold and protected blocks are dropped.
			// Footer markers are kept and, since they start with the comment sign, compile as
			// comments. headerSize counts the header lines in the result:
			// for non-admins, "//H++", two lines and "//H--" give 2; for admins both markers are
			// counted too, giving 4.
			headerSize = 0;
			StringBuilder runnableCode = new StringBuilder();
			bool inHeaderBlock = false;
			
			using (StringReader reader = new StringReader(code)) 
			{
				string line = string.Empty;
				while ((line = reader.ReadLine()) != null) 
				{
					string trimmedLine = line.TrimStart(' ');

					// Check if this is a header's beginning
					if (trimmedLine.StartsWith(BeginHeaderBlock[language])) 
					{
						// Inside the header from here
						inHeaderBlock = true;

						if (!admin) 
						{
							continue;
						}
					}
						// Check if this is a header's ending
					else if (trimmedLine.StartsWith(EndHeaderBlock[language])) 
					{
						inHeaderBlock = false;
						if (!admin) 
						{
							continue;
						}
						// The end marker is counted here because inHeaderBlock is already false
						// below.
						headerSize++;
					}
				
					// Check if this is a protected block line
					if (!admin && 
						(trimmedLine.StartsWith(BeginBoldBlock[language]) ||
						trimmedLine.StartsWith(EndBoldBlock[language]) ||
						trimmedLine.StartsWith(EndBoldBlockAlt[language]) ||
						trimmedLine.StartsWith(BeginProtectedBlock[language]) ||
						trimmedLine.StartsWith(EndProtectedBlock[language]))) 
					{
						continue;
					}

					if (inHeaderBlock) 
					{
						headerSize++;
					}

					// Append the valid line to the code
					runnableCode.Append(line);
					runnableCode.Append("\n");
				}
			}
			
			return runnableCode.ToString();
		}

	}
}
