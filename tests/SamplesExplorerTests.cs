using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.Samples.Explorer;
using Xceed.Chart.Samples.Explorer.Axes.General;
using Xceed.Chart.Samples.Explorer.Axes.Ruler;
using Xceed.Chart.Samples.Explorer.Series.Polar;
using Xceed.Chart.Samples.Explorer.Watermarks;
using Xceed.Chart.Standard;
using Xunit;

// The chart samples explorer (025), the jobs that run without MainForm: its examples on a chart
// control, as MainForm hands them one, and the C# Code tab's preview. The key that Main sets is
// refused, so the tests begin behind the licence check: the Licenser is given a licence object
// made without its constructor.
public class SamplesExplorerTests
{
	static SamplesExplorerTests()
	{
		ExplorerHost.Give();
	}

	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
	}

	static void Scroll(HScrollBar bar, int value)
	{
		bar.Value = value;
		typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, value) });
	}


	[Fact]
	public void EveryExampleLoadsItsChart()
	{
		foreach (Type type in typeof(ExampleBaseUC).Assembly.GetTypes())
		{
			if (!type.IsSubclassOf(typeof(ExampleBaseUC)))
				continue;
			ExampleBaseUC uc = (ExampleBaseUC)Activator.CreateInstance(type);
			using (Form form = ExplorerHost.Show(uc))
			{
				Assert.NotEqual("", uc.GetDescription());
				uc.GetToolbarConfig(new ToolbarConfig());
				form.Controls[0].Refresh();
			}
		}
	}

	[Fact]
	public void PolarExamplesStartAtZeroDegreesAndTakeTheBeginAngle()
	{
		StandardPolarUC uc = new StandardPolarUC();
		using (ExplorerHost.Show(uc))
		{
			PolarSeries polar = Field<PolarSeries>(uc, "m_Polar");
			Assert.Equal(0.0, (double)polar.Angles[0]);
			Scroll(Field<HScrollBar>(uc, "BeginAngleScroll"), 90);
			Assert.Equal(90f, ((PolarAxis)uc.m_ChartControl.Charts[0].Axis(StandardAxis.Value)).BeginAngle);
		}
	}

	// Each bar starts from its setting on the scale its handler reads back, so a scroll of one
	// step changes the setting by one step.
	[Fact]
	public void ScrollBarsStartOnTheirHandlersScale()
	{
		FilledAreaPolarUC polar = new FilledAreaPolarUC();
		using (ExplorerHost.Show(polar))
			Assert.Equal(30, Field<HScrollBar>(polar, "MarkerSizeScroll").Value);

		AxisTicksUC ticks = new AxisTicksUC();
		using (ExplorerHost.Show(ticks))
		{
			Axis axis = ticks.m_ChartControl.Charts[0].Axis(StandardAxis.PrimaryY);
			HScrollBar outer = Field<HScrollBar>(ticks, "OuterLengthScroll");
			Assert.Equal((int)(axis.OuterTickLength * 10), outer.Value);
			Scroll(outer, outer.Value + 1);
			Assert.Equal(outer.Value / 10f, axis.OuterTickLength);
		}

		AxisAppearanceUC appearance = new AxisAppearanceUC();
		using (ExplorerHost.Show(appearance))
			Assert.Equal(10, Field<HScrollBar>(appearance, "AxisSizeScroll").Value);

		CustomAxesUC custom = new CustomAxesUC();
		using (ExplorerHost.Show(custom))
			Assert.Equal(-30, Field<HScrollBar>(custom, "OffsetScroll").Value);
	}

	[Fact]
	public void PagingExampleShowsTheChosenPage()
	{
		AxisPagingUC uc = new AxisPagingUC();
		using (ExplorerHost.Show(uc))
		{
			Field<ComboBox>(uc, "LPageMode").SelectedIndex = 1;
			Scroll(Field<HScrollBar>(uc, "LCurPageIndex"), 1);
			Assert.Equal(1, uc.m_ChartControl.Charts[0].Axis(StandardAxis.PrimaryY).Ruler.CurrentPageIndex);
		}
	}

	// With a page size of 30 the 200-wide range has 7 pages, the last one partial.
	[Fact]
	public void PagingBySizeReachesTheLastPage()
	{
		AxisPagingUC uc = new AxisPagingUC();
		using (ExplorerHost.Show(uc))
			foreach (string axis in new[] { "L", "B" })
			{
				Field<ComboBox>(uc, axis + "PageMode").SelectedIndex = 2;
				Scroll(Field<HScrollBar>(uc, axis + "PageSize"), 30);
				Assert.Equal(6, Field<HScrollBar>(uc, axis + "CurPageIndex").Maximum);
			}
	}

	[Fact]
	public void LegendAlignmentCombosPickTheNamedAlignment()
	{
		var uc = new Xceed.Chart.Samples.Explorer.Chart.MultipleChartsAndLegendsUC();
		using (ExplorerHost.Show(uc))
		{
			ComboBox horz = Field<ComboBox>(uc, "HorzLegendAlignCombo"), vert = Field<ComboBox>(uc, "VertLegendAlignCombo");
			horz.SelectedIndex = horz.Items.IndexOf("Left");
			vert.SelectedIndex = vert.Items.IndexOf("Bottom");
			Assert.Equal(Xceed.Chart.GraphicsCore.HorzAlign.Left, uc.m_ChartControl.Legends[0].HorzAlign);
			Assert.Equal(Xceed.Chart.GraphicsCore.VertAlign.Bottom, uc.m_ChartControl.Legends[0].VertAlign);
		}
	}

	// Three watermarks listed as Add lists them (without its file dialog); deleting the last
	// selects the one before it, which shows its centred alignment.
	[Fact]
	public void DeletingAWatermarkSelectsThePreviousOne()
	{
		WatermarkGeneralUC uc = new WatermarkGeneralUC();
		using (ExplorerHost.Show(uc))
		{
			ListBox list = Field<ListBox>(uc, "WatermarksListBox");
			for (int i = 0; i < 3; i++)
			{
				uc.m_ChartControl.Watermarks.Add(new Watermark());
				list.Items.Add("w" + i);
			}
			list.SelectedIndex = 2;
			Field<Button>(uc, "DeleteWatermakButton").PerformClick();
			ComboBox horz = Field<ComboBox>(uc, "HorizontalAlignComboBox");
			Assert.Equal(1, list.SelectedIndex);
			Assert.True(horz.Enabled);
			Assert.Equal("Center", horz.Text);
		}
	}

	[Fact]
	public void CodeTabShowsTheExampleSourceFoldedAndColoured()
	{
		using (Form form = new Form())
		{
			RichTextBox edit = new RichTextBox();
			form.Controls.Add(edit);
			form.Show();
			CSharpCodePreview preview = new CSharpCodePreview();
			ExampleTreeNode node = new ExampleTreeNode("Standard", typeof(StandardPolarUC));

			preview.UpdateSourceEditFromExample(edit, node);
			Assert.Contains("public class StandardPolarUC", edit.Text);
			Assert.Contains("private void InitializeComponent", edit.Text);

			preview.CollapseDesignerCode = true;
			preview.HighlightCode = true;
			preview.UpdateSourceEditFromExample(edit, node);
			Assert.Contains("#region Component Designer generated code", edit.Text);
			Assert.DoesNotContain("private void InitializeComponent", edit.Text);
			edit.Select(edit.Text.IndexOf("namespace"), 9);
			Assert.Equal(Color.FromArgb(0, 0, 255), edit.SelectionColor);
			edit.Select(edit.Text.IndexOf("// "), 2);
			Assert.Equal(Color.FromArgb(0, 128, 0), edit.SelectionColor);
		}
	}

	// MainForm, as Main opens it behind the licence check.
	static T Private<T>(MainForm form, string name)
	{
		return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	static TreeNode Node(TreeNodeCollection nodes, string text)
	{
		foreach (TreeNode node in nodes)
		{
			if (node.Text == text)
				return node;
			TreeNode found = Node(node.Nodes, text);
			if (found != null)
				return found;
		}
		return null;
	}

	[Fact]
	public void MainWindowShowsEachExampleAndFoldersShowTheSplash()
	{
		using (MainForm form = new MainForm())
		{
			Application.ThreadException += ExplorerHost.Rethrow;
			try
			{
				form.Show();
				Application.DoEvents();
				TreeView tree = Private<TreeView>(form, "NavTree");
				Panel splash = Private<Panel>(form, "SplashPanel");
				Panel controls = Private<Panel>(form, "ControlsPanel");
				Assert.Equal(1, tree.Nodes[0].ImageIndex);

				foreach (TreeNode node in AllNodes(tree.Nodes))
				{
					ExampleTreeNode example = node as ExampleTreeNode;
					if (example == null)
						continue;
					tree.SelectedNode = example;
					Application.DoEvents();
					Assert.False(splash.Visible);
					Assert.Equal(1, controls.Controls.Count);
					Assert.IsType(example.m_UserControlType, controls.Controls[0]);
					Assert.Equal(((ExampleBaseUC)controls.Controls[0]).GetDescription(), form.ExampleDescription.Text);
				}

				// the last example set its own device; the next one starts from GDI+
				tree.SelectedNode = Node(tree.Nodes, "Lights");
				Application.DoEvents();
				tree.SelectedNode = Node(tree.Nodes, "Paging");
				Assert.Equal(Xceed.Chart.GraphicsCore.RenderDevice.GDIPlus, form.nChartControl1.Settings.RenderDevice);

				TreeNode folder = tree.Nodes[0].Nodes[0];
				tree.SelectedNode = folder;
				Assert.True(splash.Visible);
				folder.Expand();
				Assert.Equal(1, folder.ImageIndex);
				folder.Collapse();
				Assert.Equal(0, folder.ImageIndex);
			}
			finally
			{
				Application.ThreadException -= ExplorerHost.Rethrow;
			}
		}
	}

	static System.Collections.Generic.IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
	{
		foreach (TreeNode node in nodes)
		{
			yield return node;
			foreach (TreeNode child in AllNodes(node.Nodes))
				yield return child;
		}
	}

	[Fact]
	public void CodeAndWebTabs()
	{
		using (MainForm form = new MainForm())
		{
			form.Show();
			Application.DoEvents();
			TreeView tree = Private<TreeView>(form, "NavTree");
			Xceed.Chart.UIControls.TabControl tabs = Private<Xceed.Chart.UIControls.TabControl>(form, "TabControl");
			RichTextBox source = Private<RichTextBox>(form, "SourceEdit");
			tree.SelectedNode = Node(tree.Nodes, "Standard Polar");
			tabs.SelectedTab = Private<Xceed.Chart.UIControls.TabPage>(form, "CodeTabPage");
			Assert.Contains("public class StandardPolarUC", source.Text);
			Assert.DoesNotContain("private void InitializeComponent", source.Text);
			Private<CheckBox>(form, "CollapseDesignerCode").Checked = false;
			Assert.Contains("private void InitializeComponent", source.Text);
			Private<CheckBox>(form, "HighlightCheck").Checked = false;
			source.Select(source.Text.IndexOf("namespace"), 9);
			Assert.Equal(source.ForeColor.ToArgb(), source.SelectionColor.ToArgb());

			AxSHDocVw.AxWebBrowser browser = Private<AxSHDocVw.AxWebBrowser>(form, "WebBrowser");
			tabs.SelectedTab = Private<Xceed.Chart.UIControls.TabPage>(form, "WebTabPage");
			Assert.Equal("http://www.vendor.example", browser.Text);
		}
	}

	[Fact]
	public void BannerDoubleClickOpensTheChartEditor()
	{
		using (MainForm form = new MainForm())
		{
			form.Show();
			Application.DoEvents();
			Form editor = null;
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms)
					if (open != form && open.Modal)
						editor = open;
				if (editor != null)
				{
					timer.Stop();
					editor.Close();
				}
			};
			timer.Start();
			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Private<PictureBox>(form, "BannerPictureBox"), new object[] { EventArgs.Empty });
			timer.Dispose();
			Assert.NotNull(editor);
		}
	}
}
