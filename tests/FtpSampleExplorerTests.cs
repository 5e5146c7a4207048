using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Ftp.Samples.SampleExplorer;
using Xunit;

// The FTP sample explorer (023). Main stops at the licence check, so each test opens MainForm
// itself, as Main would after a valid key, and drives it through its controls and keys.
public class FtpSampleExplorerTests
{
	static MainForm Open()
	{
		MainForm form = new MainForm();
		form.Show();
		return form;
	}

	static T Find<T>(Control parent, string name) where T : Control
	{
		return (T)parent.Controls.Find(name, true)[0];
	}

	static void Raise(Control control, string method, object args)
	{
		typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(control, new object[] { args });
	}

	static Color ColourOf(RichTextBox code, string text)
	{
		code.Select(code.Text.IndexOf(text), 1);
		return code.SelectionColor;
	}

	// Presses F5 and returns the results list once an item starts with `last`; `typed` is typed
	// into the list, all at once, when the program asks for a line.
	static List<string> Execute(MainForm form, string typed, string last)
	{
		List<string> items = new List<string>();
		int ticks = 0;
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += delegate
		{
			ResultsForm results = Application.OpenForms.OfType<ResultsForm>().FirstOrDefault();
			if (results == null || !results.Visible)
				return;
			ListBox list = Find<ListBox>(results, "ResultsListBox");
			if (typed != null && list.Items.Contains("Input: "))
			{
				foreach (char c in typed)
					Raise(list, "OnKeyPress", new KeyPressEventArgs(c));
				typed = null;
			}
			List<string> now = list.Items.Cast<object>().Select(i => i.ToString()).ToList();
			if (now.Any(i => i.StartsWith(last)) || ++ticks > 100)
			{
				items.AddRange(now);
				timer.Stop();
				results.Close();
			}
		};
		timer.Start();
		Raise(form, "OnKeyDown", new KeyEventArgs(Keys.F5));
		timer.Dispose();
		return items;
	}

	[Fact]
	public void TreeLoadsAndShowsTheFirstSampleColoured()
	{
		using (MainForm form = Open())
		{
			TreeView tree = Find<TreeView>(form, "HowToTreeView");
			RichTextBox code = Find<RichTextBox>(form, "CodeTextBox");
			Assert.Equal(new[] { "Get started", "Work with FTP addresses" },
				tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.Equal("Write to the console", tree.SelectedNode.Text);
			Assert.StartsWith("Writes a few lines", Find<Label>(form, "DescriptionLabel").Text);
			Assert.StartsWith("static void Main()\n", code.Text);
			Assert.Equal(Color.Green, ColourOf(code, "// The text"));
			Assert.Equal(Color.Purple, ColourOf(code, "string greeting"));
			Assert.Equal(Color.Blue, ColourOf(code, "Console.WriteLine(greeting)"));
		}
	}

	[Fact]
	public void LanguageButtonsAndKeysSwitchTheCode()
	{
		using (MainForm form = Open())
		{
			RichTextBox code = Find<RichTextBox>(form, "CodeTextBox");
			Find<Button>(form, "VBButton").PerformClick();
			Assert.StartsWith("Sub Main()\n", code.Text);
			Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.C));
			Assert.StartsWith("static void Main()\n", code.Text);
		}
	}

	[Fact]
	public void HeaderAndFooterHideAndShow()
	{
		using (MainForm form = Open())
		{
			RichTextBox code = Find<RichTextBox>(form, "CodeTextBox");
			CheckBox hide = Find<CheckBox>(form, "HideHeaderFooterCheckBox");
			string hidden = code.Text;
			hide.Checked = false;
			Assert.StartsWith("using System;\n\nclass Sample\n{\n    static void Main()\n", code.Text);
			Assert.EndsWith("    }\n}\n", code.Text);
			hide.Checked = true;
			Assert.Equal(hidden, code.Text);
		}
	}

	[Fact]
	public void EditsStayWithTheSampleUntilReset()
	{
		using (MainForm form = Open())
		{
			RichTextBox code = Find<RichTextBox>(form, "CodeTextBox");
			string loaded = code.Text;
			code.Select(code.Text.IndexOf("Console.WriteLine(\"Done.\")"), 0);
			code.SelectedText = "Console.WriteLine(\"Edited.\");\n";
			Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.N));
			Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.P));
			Assert.Contains("Console.WriteLine(\"Edited.\");\nConsole.WriteLine(\"Done.\")", code.Text);
			Find<Button>(form, "ResetCodeButton").PerformClick();
			Assert.Equal(loaded, code.Text);
		}
	}

	[Fact]
	public void EnterStartsTheNewLineAtTheCaretLinesIndentation()
	{
		using (MainForm form = Open())
		{
			RichTextBox code = Find<RichTextBox>(form, "CodeTextBox");
			Find<CheckBox>(form, "HideHeaderFooterCheckBox").Checked = false;
			code.Select(code.Text.IndexOf("static void Main()") + "static void Main()".Length, 0);
			KeyPressEventArgs enter = new KeyPressEventArgs('\r');
			Raise(code, "OnKeyPress", enter);
			Assert.True(enter.Handled);
			Assert.StartsWith("using System;\n\nclass Sample\n{\n    static void Main()\n    \n", code.Text);

			// At a line's start, the break takes none of the indentation, which stays with the line.
			code.Select(code.Text.IndexOf("    static void Main()"), 0);
			Raise(code, "OnKeyPress", new KeyPressEventArgs('\r'));
			Assert.StartsWith("using System;\n\nclass Sample\n{\n\n    static void Main()\n    \n", code.Text);
		}
	}

	[Fact]
	public void ExecuteRunsTheSampleThroughTheResultsList()
	{
		using (MainForm form = Open())
		{
			Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.N));
			List<string> items = Execute(form, "\bAnx\bn\r", "Hello"); // a backspace erases the last typed character
			Assert.Equal(new[] { "What is your name?", "Input: Ann", "Hello, Ann!" },
				items.Select(i => i.TrimEnd('\n')));
		}
	}

	[Fact]
	public void LineReadFromAnotherThreadIsTypedIntoTheListOnItsOwnThread()
	{
		using (Form form = new Form())
		{
			ListBox list = new ListBox();
			form.Controls.Add(list);
			form.Show();
			List<int> threads = new List<int>();
			list.SelectedIndexChanged += delegate { threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId); };
			ListTextReader reader = new ListTextReader(list);
			string line = null;
			System.Threading.Thread worker = new System.Threading.Thread(delegate() { line = reader.ReadLine(); });
			worker.IsBackground = true;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				if (list.Items.Contains("Input: "))
				{
					timer.Stop();
					foreach (char c in "ab\r")
						Raise(list, "OnKeyPress", new KeyPressEventArgs(c));
				}
			};
			timer.Start();
			worker.Start();
			for (int i = 0; i < 100 && worker.IsAlive; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			timer.Dispose();
			Assert.Equal("ab", line);
			Assert.NotEmpty(threads);
			Assert.All(threads, id => Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, id));
		}
	}

	[Fact]
	public void CompileErrorIsListedAtTheLineTheUserSees()
	{
		using (MainForm form = Open())
		{
			RichTextBox code = Find<RichTextBox>(form, "CodeTextBox");
			code.Select(code.Text.IndexOf("Console.WriteLine(greeting)"), 0);
			code.SelectedText = "int broken = ;\n";
			code.Select(code.Text.IndexOf("int broken"), 0);
			string line = Find<Label>(form, "LineNumberLabel").Text;
			List<string> items = Execute(form, null, "Line");
			Assert.StartsWith(line + ":", items[0]);
			code.Text = ""; // no Main: an error of no line
			Assert.StartsWith("CS5001 ", Execute(form, null, "")[0]);
		}
	}

	[Fact]
	public void PreviousAndNextKeysMoveTheSelection()
	{
		using (MainForm form = Open())
		{
			TreeView tree = Find<TreeView>(form, "HowToTreeView");
			Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.N));
			Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.N));
			Assert.Equal("Work with FTP addresses", tree.SelectedNode.Text);
			Assert.False(Find<Button>(form, "ExecuteButton").Enabled);
			Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.P));
			Assert.Equal("Read from the console", tree.SelectedNode.Text);
			Assert.StartsWith("Asks for a name", Find<Label>(form, "DescriptionLabel").Text);
		}
	}
}
