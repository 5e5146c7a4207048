using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using ResourceUpdater;
using Xunit;

// Runs the resource updater's jobs through Form1 and ResXFileConverter, on a VS.NET 2003 project
// and an installed "Xceed.Grid" assembly that the tests make themselves.
public class ResourceUpdaterTests : IDisposable
{
	static readonly string Dir = Path.Combine(Path.GetTempPath(), "resupd" + Guid.NewGuid().ToString("N"));
	const string OldType = "Xceed.Grid.GridControl, Xceed.Grid, Version=2.0.0.0, Culture=neutral, PublicKeyToken=ba83ff368b7563c6";

	static ResourceUpdaterTests()
	{
		// The "installed" product assembly: version 3.0.0.0 beside the tests, where the probing domains look.
		AssemblyName name = new AssemblyName("Xceed.Grid");
		name.Version = new Version(3, 0, 0, 0);
		AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, AppDomain.CurrentDomain.BaseDirectory);
		builder.DefineDynamicModule("Xceed.Grid", "Xceed.Grid.dll").DefineType("Xceed.Grid.GridControl", TypeAttributes.Public).CreateType();
		if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xceed.Grid.dll")))
			builder.Save("Xceed.Grid.dll");
	}

	public ResourceUpdaterTests()
	{
		Directory.CreateDirectory(Dir);
	}

	public void Dispose()
	{
		Directory.Delete(Dir, true);
	}

	static string Project(params string[] resx)
	{
		string files = "";
		foreach (string r in resx)
		{
			files += "<File RelPath=\"" + r + "\" BuildAction=\"EmbeddedResource\" />";
			File.WriteAllText(Path.Combine(Dir, r), "<root><data name=\"grid.Locked\" type=\"" + OldType + "\"><value>x</value></data>"
				+ "<data name=\"&gt;&gt;grid.Type\"><value>" + OldType + "</value></data></root>");
		}
		string path = Path.Combine(Dir, "App.csproj");
		File.WriteAllText(path, "<VisualStudioProject><CSHARP><Build><References>"
			+ "<Reference Name=\"System\" AssemblyName=\"System\" /><Reference Name=\"Grid\" AssemblyName=\"Xceed.Grid\" />"
			+ "<Reference Name=\"Chart\" AssemblyName=\"Xceed.Chart.Core\" /><Reference Name=\"Chart2\" AssemblyName=\"Xceed.Chart\" />"
			+ "</References></Build><Files><Include>" + files + "</Include></Files></CSHARP></VisualStudioProject>");
		return path;
	}

	static object Call(object target, string method, params object[] args)
	{
		return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
	}

	static T Field<T>(Form1 form, string name)
	{
		return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	// Closes each message box shown in the domain it is made in and records its caption.
	public class MessageBoxCloser : MarshalByRefObject
	{
		public List<string> Captions = new List<string>();
		public Timer Timer = new Timer();

		public MessageBoxCloser()
		{
			Timer.Interval = 100;
			Timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.Modal) { Captions.Add(f.Text); f.Close(); break; }
			};
			Timer.Start();
		}
	}

	static List<string> DismissingMessageBoxes(Action action)
	{
		MessageBoxCloser closer = new MessageBoxCloser();
		try { action(); }
		finally { closer.Timer.Stop(); closer.Timer.Dispose(); }
		return closer.Captions;
	}

	[Fact]
	public void LoadingAProjectListsItsProductsOncePerProductWithTheInstalledVersion()
	{
		using (Form1 form = new Form1())
		{
			Assert.True((bool)Call(form, "LoadProductsFromProject", Project("Form1.resx")));
			Assert.True((bool)Call(form, "LoadProductsFromProject", Project("Form1.resx")));
			Assert.Equal(2, Field<Panel>(form, "pnlChkbox").Controls.Count); // the rows of the project loaded before are gone
			Control.ControlCollection titles = Field<Panel>(form, "pnlProduct").Controls;
			Control.ControlCollection versions = Field<Panel>(form, "pnlNewVersion").Controls;
			Assert.Equal(2, titles.Count);
			ProductInfo[] products = (ProductInfo[])typeof(Form1).GetField("Products", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Assert.Equal(products[0].Description, titles[0].Text); // the first product naming "Xceed.Grid"
			Assert.Equal(products[2].Description, titles[1].Text); // the first one naming "Xceed.Chart.Core"
			Assert.Equal("3.0.0.0", versions[0].Text);
		}
	}

	[Fact]
	public void ProjectsInAnotherFormatAreRefused()
	{
		string path = Path.Combine(Dir, "New.csproj");
		File.WriteAllText(path, "<?xml version=\"1.0\"?><Project><ItemGroup><Reference Include=\"Xceed.Grid\" /></ItemGroup></Project>");
		using (Form1 form = new Form1())
		{
			bool loaded = true;
			Assert.Contains("Error reading project file", DismissingMessageBoxes(() => loaded = (bool)Call(form, "LoadProductsFromProject", path)));
			Assert.False(loaded);
		}
	}

	[Fact]
	public void ValidationNeedsAFullVersionThatIsInstalled()
	{
		using (Form1 form = new Form1())
		{
			Call(form, "LoadProductsFromProject", Project("Form1.resx"));
			Field<TextBox>(form, "txtProjectFileName").Text = "App.csproj";
			Control.ControlCollection versions = Field<Panel>(form, "pnlNewVersion").Controls;
			((CheckBox)Field<Panel>(form, "pnlChkbox").Controls[1]).Checked = false; // only the Grid is installed here
			bool valid = false;
			Assert.Empty(DismissingMessageBoxes(() => valid = (bool)Call(form, "ValidateContent")));
			Assert.True(valid);
			foreach (string bad in new string[] { "3.0", "9.9.9.9" })
			{
				versions[0].Text = bad;
				Assert.Contains("Validation error", DismissingMessageBoxes(() => valid = (bool)Call(form, "ValidateContent")));
				Assert.False(valid);
			}
		}
	}

	static ProductInfo[] Grid(string version)
	{
		ProductInfo grid = new ProductInfo("Grid", new string[] { "Xceed.Grid", "Xceed.Grid.UIStyle" }, string.Empty);
		grid.Version = version;
		return new ProductInfo[] { grid };
	}

	[Fact]
	public void SimulateReportsAndUpdateRewritesTheVersionsInPlace()
	{
		string project = Project("Form1.resx");
		string resx = Path.Combine(Dir, "Form1.resx");
		string before = File.ReadAllText(resx);
		ResXFileConverter converter = new ResXFileConverter();
		List<string> status = new List<string>();
		converter.StatusChanged += delegate(object s, StatusChangedEventArgs e) { status.Add(e.Status); };

		Assert.Contains("Information", DismissingMessageBoxes(() => converter.ConvertResXFileFromProject(project, Grid("3.0.0.0"), true)));
		Assert.Equal(before, File.ReadAllText(resx));
		Assert.Contains("Form1.resx, To be updated", status);

		Assert.Contains("Information", DismissingMessageBoxes(() => converter.ConvertResXFileFromProject(project, Grid("3.0.0.0"), false)));
		string after = File.ReadAllText(resx);
		Assert.DoesNotContain("Version=2.0.0.0", after);
		Assert.Equal(2, after.Split(new string[] { "Xceed.Grid, Version=3.0.0.0, Culture=neutral" }, StringSplitOptions.None).Length - 1);
		Assert.Contains("Form1.resx, Updating ... Done", status);
	}

	[Fact]
	public void AbortStopsAfterTheCurrentFile()
	{
		string project = Project("A.resx", "B.resx");
		ResXFileConverter converter = new ResXFileConverter();
		converter.StatusChanged += delegate { converter.Abort(); };
		Assert.Contains("Error reading project file", DismissingMessageBoxes(() => converter.ConvertResXFileFromProject(project, Grid("3.0.0.0"), false)));
		Assert.DoesNotContain("2.0.0.0", File.ReadAllText(Path.Combine(Dir, "A.resx")));
		Assert.Contains("2.0.0.0", File.ReadAllText(Path.Combine(Dir, "B.resx")));

		// From the window: the converter runs in a domain of its own, as the window runs it (made here from
		// the tests' folder, so the closer loads there too). Abort is clicked as the window pumps its
		// messages, and the status lists each file on a line of its own.
		project = Project("A.resx", "B.resx");
		AppDomainSetup setup = new AppDomainSetup();
		setup.ApplicationBase = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
		AppDomain domain = AppDomain.CreateDomain("Converter", null, setup);
		using (Form1 form = new Form1())
		{
			form.Show();
			converter = (ResXFileConverter)domain.CreateInstanceAndUnwrap(typeof(ResXFileConverter).Assembly.FullName, typeof(ResXFileConverter).FullName);
			domain.CreateInstance(typeof(MessageBoxCloser).Assembly.FullName, typeof(MessageBoxCloser).FullName);
			typeof(Form1).GetField("m_resXFileConverter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, converter);
			typeof(Form1).GetField("m_processing", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
			converter.StatusChanged += form.ResXFileConverter_StatusChanged;
			Timer click = new Timer();
			click.Interval = 1;
			click.Tick += delegate { click.Stop(); Field<Button>(form, "btnQuit").PerformClick(); };
			click.Start();
			converter.ConvertResXFileFromProject(project, Grid("3.0.0.0"), false);
			click.Dispose();
			AppDomain.Unload(domain);
			Assert.Equal(Environment.NewLine + "A.resx, Updating ... Done", Field<TextBox>(form, "txtConversionStatus").Text);
		}
		Assert.DoesNotContain("2.0.0.0", File.ReadAllText(Path.Combine(Dir, "A.resx")));
		Assert.Contains("2.0.0.0", File.ReadAllText(Path.Combine(Dir, "B.resx")));
	}

	[Fact]
	public void SimulateLocksTheBackupBoxWhileItRuns()
	{
		using (Form1 form = new Form1())
		{
			Call(form, "LoadProductsFromProject", Project("Form1.resx"));
			Field<TextBox>(form, "txtProjectFileName").Text = "App.csproj";
			((CheckBox)Field<Panel>(form, "pnlChkbox").Controls[1]).Checked = false; // only the Grid is installed here
			CheckBox backup = Field<CheckBox>(form, "chkBackup");
			TextBox status = Field<TextBox>(form, "txtConversionStatus");
			status.Text = "last run";
			// The run begins by clearing the status: the run is stopped there, in the state it runs in.
			bool locked = false;
			status.TextChanged += delegate { locked = !backup.Enabled; throw new InvalidOperationException(); };
			Assert.Contains("Error during conversion.", DismissingMessageBoxes(() => Call(form, "btnSimulate_Click", form, EventArgs.Empty)));
			Assert.True(locked);
			Assert.True(backup.Enabled);
		}
	}

	[Fact]
	public void QuitClosesTheWindow()
	{
		Form1 form = new Form1();
		form.Show();
		Call(form, "btnQuit_Click", form, EventArgs.Empty);
		Assert.True(form.IsDisposed);
	}
}
