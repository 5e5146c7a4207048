using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Xceed.Ftp.Samples.SampleExplorer
{
	// ***********************
	//    ResultsForm
	// ***********************
	//    Compiles a sample and
	//    runs it. The list shows
	//    the compile errors, or
	//    the program's console
	//    output and the input
	//    typed into the list.
	// ***********************
	public class ResultsForm : System.Windows.Forms.Form
	{
		// ***********************
		//    Fields
		// ***********************

		private System.Windows.Forms.ListBox ResultsListBox;

		private ICodeCompiler m_compiler = null;
		private string m_source = string.Empty;
		// Header lines that are compiled but not shown to the user.
		private int m_headerSize = 0;

		// The console input while the program runs.
		private ListTextReader m_reader = null;

		// ***********************
		//    Constructors
		// ***********************

		public ResultsForm()
		{
			this.ResultsListBox = new System.Windows.Forms.ListBox();
			this.ResultsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ResultsListBox.Font = new System.Drawing.Font("Lucida Console", 8.25F);
			this.ResultsListBox.Name = "ResultsListBox";
			this.ClientSize = new System.Drawing.Size(520, 320);
			this.Controls.Add(this.ResultsListBox);
			this.Name = "ResultsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Results";
		}

		// ***********************
		//    Methods
		// ***********************

		// Shows the form modally; the source is compiled and run once it is shown.
		public DialogResult ShowDialog(IWin32Window owner, ICodeCompiler compiler, 
			string source, int headerSize)
		{
			this.m_compiler = compiler;
			this.m_source = source;
			this.m_headerSize = headerSize;
			this.ResultsListBox.Items.Clear();

			return this.ShowDialog(owner);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.ResultsListBox.Focus();

			CompilerParameters parameters = new CompilerParameters(new string[] { "System.dll" });
			parameters.GenerateExecutable = true;
			parameters.GenerateInMemory = true;
			CompilerResults results = 
				this.m_compiler.CompileAssemblyFromSource(parameters, this.m_source);

			if (results.Errors.HasErrors)
			{
				// Line numbers as the user sees them, without the hidden header; an error of no line
				// is listed without one.
				foreach (CompilerError error in results.Errors)
				{
					if (!error.IsWarning)
					{
						this.ResultsListBox.Items.Add(string.Format(error.Line > 0 ? "Line {0}: {1} {2}" : "{1} {2}", 
							error.Line - this.m_headerSize, error.ErrorNumber, error.ErrorText));
					}
				}
				return;
			}

			TextWriter oldOut = Console.Out;
			TextReader oldIn = Console.In;
			ListTextWriter writer = new ListTextWriter(this.ResultsListBox);
			this.m_reader = new ListTextReader(this.ResultsListBox);
			Console.SetOut(writer);
			Console.SetIn(this.m_reader);
			try
			{
				MethodInfo entryPoint = results.CompiledAssembly.EntryPoint;
				entryPoint.Invoke(null, 
					entryPoint.GetParameters().Length == 0 ? null : new object[] { new string[0] });
				writer.Flush();
			}
			catch (TargetInvocationException exception)
			{
				writer.Flush();
				this.ResultsListBox.Items.Add(exception.InnerException.Message);
			}
			finally
			{
				Console.SetOut(oldOut);
				Console.SetIn(oldIn);
				this.m_reader.Dispose();
				this.m_reader = null;
				writer.Dispose();
			}
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// A program still waiting for input is stopped: its next read fails.
			if (this.m_reader != null)
			{
				this.m_reader.Dispose();
			}
			base.OnClosing(e);
		}
	}
}
