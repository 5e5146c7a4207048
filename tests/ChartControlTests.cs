/*
 * Exercises the WinForms chart control end to end. Each test builds a shown control through
 * NewChart, with one bar series of three values, then drives it through its toolbar, data grid,
 * state file, data binding, print manager or dialogs. The Toolbar and Grid subclasses reach
 * protected members by inheritance and private ones by reflection, so a test can press a button or
 * pick a menu item without real mouse input. WithDialog lets a test act on a modal dialog from a
 * timer tick while the call that opened it is still blocked. The printing tests read pages back
 * from the cups-pdf printer's folders and measure how much of a picture is blue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xunit;
using Timer = System.Windows.Forms.Timer;
using ToolBarButton = Xceed.Chart.UIControls.ToolBarButton;

// The chart control (019) behind its licence check: each test builds the control through its
// licence-free constructor, as the wizard's preview does, on a form under the X display.
public class ChartControlTests
{
	/// <summary>
	/// Showing the form creates the control's window; the bar series named Sales holds 10, 30 and
	/// 20, the values later tests compare against.
	/// </summary>
	static ChartControl NewChart(Form form)
	{
		ChartControl chart = new ChartControl(false);
		chart.Size = new Size(300, 240);
		form.Controls.Add(chart);
		form.Show();
		Series bar = (Series)chart.Charts[0].Series.Add(SeriesType.Bar);
		bar.Name = "Sales";
		foreach (double value in new double[] { 10, 30, 20 })
			bar.Values.Add(value);
		return chart;
	}

	/// <summary>
	/// The cast is needed because the series collection returns objects; index 0 of chart 0 is the
	/// bar series NewChart adds.
	/// </summary>
	static Series FirstSeries(ChartControl chart)
	{
		return (Series)chart.Charts[0].Series[0];
	}

	// Runs action once the modal dialog that show opens, the last one up, is there.
	static void WithDialog(Action show, Action<Form> action)
	{
		// A WinForms timer ticks through the message loop that the modal show call runs, so its
		// ticks fire while show is still blocked.
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += delegate
		{
			Form dialog = null;
			// Keeps the last modal form in Application.OpenForms, so with a dialog opened from
			// another dialog the innermost one is picked; when none is up yet, the tick just waits
			// 100 ms for the next.
			foreach (Form form in Application.OpenForms)
			{
				if (form.Modal)
					dialog = form;
			}
			if (dialog != null)
			{
				// Stopped before action, so a nested WithDialog or a long action cannot make this
				// tick fire again on the same dialog.
				timer.Stop();
				action(dialog);
			}
		};
		timer.Start();
		show();
		// Stopped again for the case where show returned without a modal dialog ever being found.
		timer.Stop();
	}

	class Toolbar : ChartToolbarControl
	{
		public ToolBarButton Button(ChartToolbarButtons id) { return GetButtonFromId(id); }
		public void Click(ChartToolbarButtons id) { ToolBar_ButtonClick(GetButtonFromId(id), EventArgs.Empty); }
		/// <summary>
		/// GetType().BaseType is ChartToolbarControl because this class derives from it directly;
		/// the menu string must name a private field there, or GetField returns null and the call
		/// throws.
		/// </summary>
		public void Pick(string menu, int item) { ((Xceed.Chart.UIControls.PopupWindow)GetType().BaseType.GetField(menu, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this)).MenuItems[item].PerformClick(); }
		/// <summary>
		/// UpdateRenderDeviceMenu runs first, so the check marks are rebuilt from the chart's
		/// current settings before one is read.
		/// </summary>
		public bool Checked(int item) { UpdateRenderDeviceMenu(); return m_RenderDeviceMenu.MenuItems[item].Checked; }
	}

	[Fact]
	public void LicenceCheckRefusesTheSampleKey()
	{
		// Restore runs in finally, so the value Take returned is put back even when an assertion
		// throws.
		object given = ExplorerHost.Take();
		try
		{
			Assert.Throws<LicenseException>(() => new ChartControl());
			// The refused key is not stored, as the next assertion reads back.
			Assert.ThrowsAny<ApplicationException>(() => Licenser.LicenseKey = "SAMPLE-APPLICATION-KEY");
			Assert.Equal("", Licenser.LicenseKey);
		}
		finally
		{
			ExplorerHost.Restore(given);
		}
	}

	[Fact]
	public void RendersTheSeriesAndHitTestsTheBackground()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			// Both bitmaps match the control's 300 by 240 size, so the pixels compare one to one.
			Bitmap withBars = new Bitmap(300, 240), withoutBars = new Bitmap(300, 240);
			chart.m_BaseControl.m_ChartControlScene.RenderToBitmap(withBars);
			// The hit test at 2,2, near the top-left corner away from the bars, is taken before
			// the values are cleared and checked only after the second render.
			HitTestResult hit = chart.HitTest(2, 2);
			FirstSeries(chart).Values.Clear();
			chart.m_BaseControl.m_ChartControlScene.RenderToBitmap(withoutBars);

			// Counts the pixels that differ between the renders with and without bars; more than
			// 100 shows the bars reached the bitmap rather than a stray mark.
			int nChanged = 0;
			for (int y = 0; y < 240; y++)
				for (int x = 0; x < 300; x++)
					if (withBars.GetPixel(x, y) != withoutBars.GetPixel(x, y))
						nChanged++;
			Assert.True(nChanged > 100);
			Assert.Same(chart.Background, hit.Object);
		}
	}

	[Fact]
	public void StateSavesAndLoadsThroughAnXcfFile()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			// A non-default culture on the Y axis's value formatting checks that CultureInfo
			// survives both the file round trip and Clone.
			chart.Charts[0].Axis(StandardAxis.PrimaryY).ValueFormatting.CultureInfo = new CultureInfo("fr-FR");
			string path = Path.Combine(Path.GetTempPath(), "chart-control-test.xcf");
			chart.State.SaveToFile(path);
			// Clear empties the chart in between, as the series count of 0 shows, so the values
			// after LoadFromFile can only come from the file.
			chart.Clear();
			Assert.Equal(0, chart.Charts[0].Series.Count);
			chart.State.LoadFromFile(path);
			File.Delete(path);
			// The values come back as boxed doubles, so the expected array holds 10.0 rather than
			// 10.
			Assert.Equal(new object[] { 10.0, 30.0, 20.0 }, FirstSeries(chart).Values.ToArray());
			// The loaded chart clones, as the chart editor's pages clone it.
			Chart copy = (Chart)chart.Charts[0].Clone();
			Assert.Equal(new object[] { 10.0, 30.0, 20.0 }, ((Series)copy.Series[0]).Values.ToArray());
			Assert.Equal("fr-FR", copy.Axis(StandardAxis.PrimaryY).ValueFormatting.CultureInfo.Name);
		}
	}

	[Fact]
	public void ToolbarButtonsChangeTheView()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			Toolbar toolbar = new Toolbar();
			toolbar.ChartControl = chart;
			Xceed.Chart.Core.Chart c = chart.Charts[0];
			// Records the view before the clicks: rotate left subtracts 10, elevation down adds
			// 10, zoom in and width increase add 5, and offset left moves the margin's X by -5.
			float rotation = c.View.Rotation, elevation = c.View.Elevation, zoom = c.View.Zoom, width = c.Width;
			RectangleF margins = c.Margins;

			toolbar.Click(ChartToolbarButtons.RotateLeft);
			toolbar.Click(ChartToolbarButtons.ElevationDown);
			toolbar.Click(ChartToolbarButtons.ZoomIn);
			toolbar.Click(ChartToolbarButtons.OffsetXLeft);
			toolbar.Click(ChartToolbarButtons.IncreaseChartWidth);
			Assert.Equal(rotation - 10, c.View.Rotation);
			Assert.Equal(elevation + 10, c.View.Elevation);
			Assert.Equal(zoom + 5, c.View.Zoom);
			Assert.Equal(margins.X - 5, c.Margins.X);
			Assert.Equal(width + 5, c.Width);

			// View2D sets both the depth and the rotation to 0, undoing the earlier rotate click.
			toolbar.Click(ChartToolbarButtons.View2D);
			Assert.Equal(0, c.View.XDepth);
			Assert.Equal(0, c.View.Rotation);
			toolbar.Click(ChartToolbarButtons.Perspective);
			Assert.Equal(ProjectionType.Perspective, c.View.Projection);
		}
	}

	[Fact]
	public void ToolbarMenusApplyProjectionLightsBorderAndDevice()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			Toolbar toolbar = new Toolbar();
			toolbar.ChartControl = chart;
			Xceed.Chart.Core.Chart c = chart.Charts[0];

			// A fresh View given predefined projection 3 yields the rotation and elevation that
			// picking item 3 of the projection menu must apply to the chart.
			Xceed.Chart.Standard.View expected = new Xceed.Chart.Standard.View();
			expected.SetPredefinedProjection((PredefinedProjection)3);
			toolbar.Pick("m_ProjectionMenu", 3);
			Assert.Equal(expected.Rotation, c.View.Rotation);
			Assert.Equal(expected.Elevation, c.View.Elevation);

			// The button cycles from its own position: the first click applies scheme 1.
			LightModel lights = new LightModel();
			lights.SetPredefinedScheme((LightScheme)1);
			toolbar.Click(ChartToolbarButtons.PredefinedLightScheme);
			Assert.Equal(lights.LightSources[0].Diffuse, c.LightModel.LightSources[0].Diffuse);

			// ImageBorder is clicked while the frame is already standard, and the frame stays
			// standard; item 0 then removes it.
			toolbar.Pick("m_BorderMenu", 2);
			Assert.Equal(FrameType.Standard, chart.Background.FrameType);
			toolbar.Click(ChartToolbarButtons.ImageBorder);
			Assert.Equal(FrameType.Standard, chart.Background.FrameType);
			toolbar.Pick("m_BorderMenu", 0);
			Assert.Equal(FrameType.None, chart.Background.FrameType);

			// A default chart draws with GDI+ on its window: the menu ticks that entry.
			Assert.True(toolbar.Checked(1));
			// Picking OpenGL also switches the render surface to a bitmap, and the check mark
			// moves from item 1 to item 2.
			toolbar.Pick("m_RenderDeviceMenu", 2);
			Assert.Equal(RenderDevice.OpenGL, chart.Settings.RenderDevice);
			Assert.Equal(TargetRenderSurface.Bitmap, chart.Settings.RenderSurface);
			Assert.True(toolbar.Checked(2));
		}
	}

	[Fact]
	public void MouseButtonsFormARadioGroupAndTheirDragMovesTheView()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			Toolbar toolbar = new Toolbar();
			toolbar.ChartControl = chart;

			// Zoom is pressed first, so the trackball press must release it: only one mouse button
			// stays pushed, and the control holds exactly one operation, the trackball drag.
			toolbar.Click(ChartToolbarButtons.MouseZoom);
			toolbar.Click(ChartToolbarButtons.MouseTrackball);
			Assert.True(toolbar.Button(ChartToolbarButtons.MouseTrackball).Pushed);
			Assert.False(toolbar.Button(ChartToolbarButtons.MouseZoom).Pushed);
			Assert.IsType<TrackballDragOperation>(Assert.Single(chart.InteractivityOperations));

			// A drag across half the control's width turns the chart by 90 degrees.
			float rotation = chart.Charts[0].View.Rotation;
			// The FCC handlers are called directly: down at x 100, a move to 250 and up there, a
			// 150-pixel drag over the 300-wide control, so a full width would turn it 180 degrees.
			chart.OnMouseDownFCC(new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
			chart.OnMouseMoveFCC(new MouseEventArgs(MouseButtons.Left, 0, 250, 100, 0));
			chart.OnMouseUpFCC(new MouseEventArgs(MouseButtons.Left, 1, 250, 100, 0));
			Assert.Equal(rotation + 90, chart.Charts[0].View.Rotation, 3);

			// MouseDisabled empties the interactivity operations entirely.
			toolbar.Click(ChartToolbarButtons.MouseDisabled);
			Assert.Empty(chart.InteractivityOperations);
		}
	}

	[Fact]
	public void ActiveChartButtonCyclesOverTheCharts()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			Toolbar toolbar = new Toolbar();
			toolbar.ChartControl = chart;
			// A second chart gives the button somewhere to move; after it is removed, the next
			// click wraps to index 0.
			chart.Charts.Add();
			toolbar.Click(ChartToolbarButtons.ActiveChart);
			Assert.Equal(1, chart.Charts.ActiveChart);
			chart.Charts.RemoveAt(1);
			toolbar.Click(ChartToolbarButtons.ActiveChart);
			Assert.Equal(0, chart.Charts.ActiveChart);
		}
	}

	[Fact]
	public void ToolbarTakesEveryButtonName()
	{
		// There is no ChartControl and no form here: the toolbar builds its buttons from
		// ButtonsConfig alone.
		Toolbar toolbar = new Toolbar();
		ChartToolbarButtonsArray config = new ChartToolbarButtonsArray(null);
		foreach (ChartToolbarButtons id in Enum.GetValues(typeof(ChartToolbarButtons)))
			config.Add(id);
		// Buttons.Count equals config.Count, so each added id made a button, while the two pairs
		// below share one button object.
		toolbar.ButtonsConfig = config;
		Assert.Equal(config.Count, toolbar.Buttons.Count);
		Assert.Same(toolbar.Button(ChartToolbarButtons.Save), toolbar.Button(ChartToolbarButtons.SaveAs));
		Assert.Same(toolbar.Button(ChartToolbarButtons.ImageExport), toolbar.Button(ChartToolbarButtons.Export));
		Assert.Equal(37, toolbar.ImageList.Images.Count - 21);
	}

	class Grid : ChartGridControl
	{
		public void Press(System.Windows.Forms.ToolBarButton button)
		{
			// The lookup is on ChartGridControl itself because reflection through the subclass's
			// type does not find the base class's private members; the sender passed is null and
			// only the button is given.
			typeof(ChartGridControl).GetMethod("GridToolBar_ButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(this, new object[] { null, new ToolBarButtonClickEventArgs(button) });
		}
		public System.Windows.Forms.ToolBarButton UpdateSeries { get { return UpdateSeriesButton; } }
		public System.Windows.Forms.ToolBarButton UpdateGrid { get { return UpdateFromSeriesButton; } }
		/// <summary>
		/// Part looks the field up on ChartGridControl for the same reason, and throws on the
		/// cast's null if the name matches no field.
		/// </summary>
		public T Part<T>(string name) { return (T)typeof(ChartGridControl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this); }
	}

	[Fact]
	public void GridCopiesBetweenTheSeriesAndItsTable()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			Grid grid = new Grid();
			form.Controls.Add(grid);
			grid.ChartControl = chart;
			Series series = FirstSeries(chart);

			// Picking the chart picks its first series; the grid shows its values, never its X values.
			DataTable table = ((DataView)grid.DataSeriesGrid.DataSource).Table;
			Assert.Equal(3, table.Rows.Count);
			Assert.Equal(DataSeriesMask.XValues | DataSeriesMask.Name | DataSeriesMask.IsUserMoveable, grid.DataSeriesGrid.ExcludedSeries);

			// Editing the table alone leaves the series unchanged, as the 10.0 shows, until
			// UpdateSeries is pressed.
			table.Rows[0][series.Values.Name] = 15.0;
			Assert.Equal(10.0, series.Values[0]);
			grid.Press(grid.UpdateSeries);
			Assert.Equal(15.0, series.Values[0]);

			series.Values[1] = 35.0;
			grid.Press(grid.UpdateGrid);
			// The table is fetched again after UpdateGrid rather than reusing the old reference.
			table = ((DataView)grid.DataSeriesGrid.DataSource).Table;
			Assert.Equal(35.0, table.Rows[1][series.Values.Name]);

			// Bound, each row edit reaches the series at once.
			grid.BindToChart = true;
			table.Rows[2][series.Values.Name] = 25.0;
			Assert.Equal(25.0, series.Values[2]);
		}
	}

	[Fact]
	public void GridClearsForAChartWithNoSeriesOrNoChart()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			// A grid surface is added as series 1 of chart 0, and a second chart with no series is
			// added, so both combos have an index 1.
			chart.Charts[0].Series.Add(SeriesType.GridSurface);
			chart.Charts.Add();
			Grid grid = new Grid();
			form.Controls.Add(grid);
			grid.ChartControl = chart;
			Panel editor = grid.Part<Panel>("UserControlContainer");
			// Series 1 is the surface, whose selection fills the editor panel; switching to chart
			// 1, which has no series, then empties the grid, the panel and the caption.
			grid.Part<ComboBox>("SeriesCombo").SelectedIndex = 1;
			Assert.NotEqual(0, editor.Controls.Count);
			grid.Part<ComboBox>("ChartCombo").SelectedIndex = 1;
			Assert.Null(grid.DataSeriesGrid.DataSource);
			// The surface's editor panel and the caption go with its series.
			Assert.Equal(0, editor.Controls.Count);
			Assert.Equal(0, editor.Height);
			Assert.Equal("", grid.DataSeriesGrid.CaptionText);
			// Pressing UpdateSeries with no data source must not throw; the test passes by getting
			// past it.
			grid.Press(grid.UpdateSeries);

			grid.Part<ComboBox>("ChartCombo").SelectedIndex = 0;
			grid.Part<ComboBox>("SeriesCombo").SelectedIndex = 1;
			// Picking the surface again and then clearing every chart before UpdateFromChart
			// checks that the no-chart path also empties the series combo.
			chart.Charts.Clear();
			grid.UpdateFromChart();
			Assert.Null(grid.DataSeriesGrid.DataSource);
			Assert.Equal(0, grid.Part<ComboBox>("SeriesCombo").Items.Count);
			Assert.Equal(0, editor.Controls.Count);
			Assert.Equal("", grid.DataSeriesGrid.CaptionText);
		}
	}

	[Fact]
	public void ReplacedGridShowsTheSurfaceEditorBelowTheToolbar()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			chart.Charts[0].Series.Add(SeriesType.GridSurface);
			Grid grid = new Grid();
			form.Controls.Add(grid);
			// The DataSeriesGrid is replaced before ChartControl is set; the editor panel must
			// still sit in the grid control, with the data grid starting at its bottom edge.
			grid.DataSeriesGrid = new DataSeriesGrid();
			grid.ChartControl = chart;
			grid.Part<ComboBox>("SeriesCombo").SelectedIndex = 1;
			Panel editor = grid.Part<Panel>("UserControlContainer");
			Assert.Same(grid, editor.Parent);
			Assert.True(editor.Height > 0);
			Assert.Equal(editor.Bottom, grid.DataSeriesGrid.Top);
		}
	}

	[Fact]
	public void DataBindingFillsTheSeriesFromADataSet()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			DataSet data = new DataSet();
			DataTable table = data.Tables.Add("Sales");
			table.Columns.Add("Amount", typeof(double));
			table.Rows.Add(1.0);
			table.Rows.Add(2.0);

			Series series = FirstSeries(chart);
			// Binding is declared on the series values by column name, and DataSourceIndex ties
			// chart 0 to the index AddDataSource returns.
			series.Values.ColumnName = "Amount";
			series.Values.IsBind = true;
			chart.Charts[0].DataSourceIndex = chart.DataBindingManager.AddDataSource(data);
			// UpdateFromDataSources replaces the three values from NewChart with the table's two
			// rows.
			chart.UpdateFromDataSources();
			Assert.Equal(new object[] { 1.0, 2.0 }, series.Values.ToArray());

			// A row added later reaches the series without another update call, so the binding
			// follows changes to the table.
			table.Rows.Add(3.0);
			Assert.Equal(3, series.Values.Count);
		}
	}

	// The share of the picture's pixels where blue stands out.
	static double Blue(Bitmap bitmap)
	{
		int blue = 0;
		for (int x = 0; x < bitmap.Width; x++)
		{
			for (int y = 0; y < bitmap.Height; y++)
			{
				Color color = bitmap.GetPixel(x, y);
				// Blue counts only when it exceeds both red and green by more than 100; for
				// example pure blue 0,0,255 counts, and light grey 200,200,255 does not.
				if (color.B > color.R + 100 && color.B > color.G + 100)
					blue++;
			}
		}
		// The cast to double comes before the division, so the share is not cut to 0 by integer
		// division.
		return (double)blue / (bitmap.Width * bitmap.Height);
	}

	static string Run(string program, string arguments)
	{
		using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
		{
			// All of standard output is read before WaitForExit, so a process that fills the pipe
			// is not left blocked waiting for a reader.
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}
	}

	// The PDF files in the folders the PDF printer (cups-pdf) writes to, as /etc/cups/cups-pdf.conf
	// sets them: Out for the system's users, AnonDirName for the others.
	static List<string> PrintedPdfs()
	{
		// These defaults hold when the file sets neither key; a matching line replaces them, and a
		// later line wins over an earlier one.
		string output = "/var/spool/cups-pdf/${USER}", anonymous = "/var/spool/cups-pdf/ANONYMOUS";
		foreach (string line in File.ReadAllLines("/etc/cups/cups-pdf.conf"))
		{
			if (line.StartsWith("Out "))
				output = line.Substring(4).Trim();
			else if (line.StartsWith("AnonDirName "))
				anonymous = line.Substring(12).Trim();
		}
		// Only ${HOME} and ${USER} are expanded, and only in the Out folder.
		output = output.Replace("${HOME}", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)).Replace("${USER}", Environment.UserName);
		List<string> pdfs = new List<string>();
		foreach (string folder in new string[] { output, anonymous })
		{
			// A folder that does not exist adds nothing rather than throwing.
			if (Directory.Exists(folder))
				pdfs.AddRange(Directory.GetFiles(folder, "*.pdf"));
		}
		return pdfs;
	}

	[Fact]
	public void PrintManagerPrintsTheChartOnThePdfPrinter()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			((BarSeries)FirstSeries(chart)).BarFillEffect = new FillEffect(Color.Blue);
			// The PDFs present before printing are noted, so the new page is the one file missing
			// from this list.
			List<string> before = PrintedPdfs();
			chart.PrintManager.Print();

			// The new page is whole once the printer's queue is empty.
			string page = null;
			// Polls every 500 ms for up to 60 s; a page counts only when a new PDF exists and
			// lpstat prints nothing for the PDF queue.
			for (DateTime end = DateTime.Now.AddSeconds(60); page == null && DateTime.Now < end; Thread.Sleep(500))
			{
				string found = PrintedPdfs().Find(delegate (string pdf) { return !before.Contains(pdf); });
				if (found != null && Run("lpstat", "-o PDF").Length == 0)
					page = found;
			}
			Assert.NotNull(page);
			string image = Path.GetTempFileName();
			// pdftoppm at 20 dpi writes one PNG named after the temp file plus .png; the temp file
			// itself is deleted separately.
			Run("pdftoppm", "-r 20 -png -singlefile \"" + page + "\" \"" + image + "\"");
			using (Bitmap bitmap = new Bitmap(image + ".png"))
				Assert.True(Blue(bitmap) > 0.02);
			File.Delete(page);
			File.Delete(image);
			File.Delete(image + ".png");
		}
	}

	[Fact]
	public void PrintedChartTakesThePageSettingsOfPrepareDocument()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			Size image = Size.Empty, margins = Size.Empty;
			// PrepareDocument runs before printing, so the landscape setting and the
			// PreviewPrintController apply to this job, and the controller renders the pages
			// without sending them to a printer.
			chart.PrintManager.PrepareDocument += delegate (object sender, EventArgs e)
			{
				PrintDocument document = ((Xceed.Chart.PrintEventArgs)e).PrintDocument;
				document.DefaultPageSettings.Landscape = true;
				document.PrintController = new PreviewPrintController();
			};
			chart.PrintManager.BeforePrintPage += delegate (object sender, EventArgs e)
			{
				// The sender is the PrintManager, and its private chart bitmap is the one made for
				// the page.
				image = ((Bitmap)typeof(PrintManager).GetField("m_ChartBitmap", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sender)).Size;
				margins = ((PrintPageEventArgs)e).MarginBounds.Size;
			};
			chart.PrintManager.Print();
			// Both the margin bounds and the chart bitmap come out wider than tall, so the bitmap
			// follows the landscape page.
			Assert.True(margins.Width > margins.Height);
			Assert.True(image.Width > image.Height);
		}
	}

	[Fact]
	public void PrintButtonOpensTheDialogWhosePreviewShowsTheChart()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			((BarSeries)FirstSeries(chart)).BarFillEffect = new FillEffect(Color.Blue);
			Toolbar toolbar = new Toolbar();
			toolbar.ChartControl = chart;
			string printer = null;
			double blue = 0;
			// WithDialog is nested: the print dialog's Preview button opens a preview, which is
			// read and closed before the print dialog closes, so each modal loop returns in turn.
			WithDialog(delegate { toolbar.Click(ChartToolbarButtons.Print); }, delegate (Form dialog)
			{
				Button previewButton = null;
				foreach (Control control in dialog.Controls)
				{
					// The Preview button is found by its caption among the dialog's direct
					// controls.
					if (control.Text == "Preview")
						previewButton = (Button)control;
				}
				WithDialog(previewButton.PerformClick, delegate (Form preview)
				{
					printer = ((PrintPreviewDialog)preview).Document.PrinterSettings.PrinterName;
					PrintPreviewControl pages = ((PrintPreviewDialog)preview).PrintPreviewControl;
					using (Bitmap bitmap = new Bitmap(pages.Width, pages.Height))
					{
						// DrawToBitmap captures the preview control as shown; the blue threshold
						// here is ten times lower than for the printed PDF.
						pages.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
						blue = Blue(bitmap);
					}
					preview.Close();
				});
				dialog.Close();
			});
			Assert.Equal("PDF", printer);
			Assert.True(blue > 0.002);
		}
	}

	[Fact]
	public void EditorAndExportButtonsOpenTheirDialogs()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			Toolbar toolbar = new Toolbar();
			toolbar.ChartControl = chart;
			string shown = "";
			// Each dialog's title is appended, and setting DialogResult to Cancel ends its modal
			// loop.
			foreach (ChartToolbarButtons id in new ChartToolbarButtons[] { ChartToolbarButtons.ChartEditor, ChartToolbarButtons.ImageExport })
				WithDialog(delegate { toolbar.Click(id); }, delegate (Form dialog) { shown += dialog.Text + ";"; dialog.DialogResult = DialogResult.Cancel; });
			Assert.Equal("Chart Editor;Image Export;", shown);
		}
	}

	[Fact]
	public void WizardMakesTheChartsSeriesOfTheChosenType()
	{
		using (Form form = new Form())
		{
			ChartControl chart = NewChart(form);
			WithDialog(chart.Wizard.ShowDialog, delegate (Form wizard)
			{
				// The wizard's first control is taken as the series type list; accepting Line
				// replaces the bar series with a line series that keeps its name and values.
				ListBox types = (ListBox)wizard.Controls[0];
				types.SelectedItem = SeriesType.Line;
				((Button)wizard.AcceptButton).PerformClick();
			});
			LineSeries line = Assert.IsType<LineSeries>(chart.Charts[0].Series[0]);
			Assert.Equal("Sales", line.Name);
			Assert.Equal(new object[] { 10.0, 30.0, 20.0 }, line.Values.ToArray());
		}
	}
}
