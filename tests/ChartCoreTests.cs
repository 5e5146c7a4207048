/*
 * Exercises the chart control base through the same paths the chart controls use: legend layout,
 * walls, modal editors, mouse-driven zoom and pan tools, image export and saved state. Most cases
 * build a control with an apples bar series and a pears line series, render it into an off-screen
 * bitmap, and then read the layout that rendering left behind. The mouse cases instead dock a Host
 * in a shown form and inject mouse events through it. The editor cases queue a timer before the
 * blocking Show call, so the timer can edit the dialog and close it from inside its message loop.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xunit;

// The chart control's core: legends, walls, editors, mouse drags, image export and saved state,
// driven through the control base as the chart controls use it.
public class ChartCoreTests
{
	static T Get<T>(object o, string name)
	{
		// Delegates to the helper in ChartStandardTests, which these cases use to reach private
		// fields such as m_rcItem and named child controls of dialogs.
		return ChartStandardTests.Get<T>(o, name);
	}

	static ChartControlBase NewControl()
	{
		// No host is passed, so this control is only ever drawn by rendering its scene into a
		// bitmap.
		ChartControlBase control = new ChartControlBase(null);
		Series apples = (Series)control.Charts[0].Series.Add(SeriesType.Bar);
		apples.Name = "Apples";
		apples.Values.Add(10);
		apples.Values.Add(20);
		apples.Values.Add(30);
		Series pears = (Series)control.Charts[0].Series.Add(SeriesType.Line);
		pears.Name = "Pears";
		pears.Values.Add(5);
		pears.Values.Add(15);
		pears.Values.Add(25);
		return control;
	}

	static void Paint(ChartControlBase control)
	{
		// The bitmap is thrown away. What matters is that rendering fills the legend items and
		// their rectangles, which the assertions read afterwards.
		using (Bitmap bitmap = new Bitmap(400, 300))
			control.m_ChartControlScene.RenderToBitmap(bitmap);
	}

	static string[] Texts(Legend legend)
	{
		// A legend with no items gives an empty array, which Assert.Empty relies on below.
		string[] texts = new string[legend.Data.Items.Count];
		for (int i = 0; i < texts.Length; i++)
			texts[i] = ((LegendDataItem)legend.Data.Items[i]).Text;
		return texts;
	}

	static Rectangle Cell(Legend legend, int index)
	{
		// The item's rectangle as laid out by the most recent Paint; it is stale until the control
		// is painted again.
		return Get<Rectangle>(legend.Data.Items[index], "m_rcItem");
	}

	// Host of the control as the chart controls are: it hands the device the active chart.
	class Host : Control, IFormControlCallback
	{
		/// <summary>
		/// Created with this host as its callback, so the device can ask the host for the active
		/// chart, its view and its size.
		/// </summary>
		public ChartControlBase m_Base;
		public Host() { m_Base = new ChartControlBase(this); }
		public ViewBase GetView() { return m_Base.Charts[m_Base.Charts.ActiveChart].View; }
		public object GetChart() { return m_Base.Charts[m_Base.Charts.ActiveChart]; }
		/// <summary>
		/// With Dock set to Fill, this is the form's 400 by 300 client area.
		/// </summary>
		public Size GetControlDimensions() { return Size; }
		public void OnViewChange() { }
		/// <summary>
		/// These forward to Control's protected mouse handlers, which lets the cases inject
		/// presses, moves and releases without real input.
		/// </summary>
		public void OnMouseDownFCC(MouseEventArgs e) { OnMouseDown(e); }
		public void OnMouseMoveFCC(MouseEventArgs e) { OnMouseMove(e); }
		public void OnMouseUpFCC(MouseEventArgs e) { OnMouseUp(e); }
		public void OnMouseWheelFCC(MouseEventArgs e) { }
		public void OnMouseEnterFCC(EventArgs e) { }
		public void OnMouseHoverFCC(EventArgs e) { }
		public void OnMouseLeaveFCC(EventArgs e) { }
		public void SetControlStyles(ControlStyles flag, bool value) { }
	}

	[Fact]
	public void LegendListsSeriesOrDataPointsInItsModeAndStyle()
	{
		ChartControlBase control = NewControl();
		Legend legend = control.Legends[0];

		Paint(control);
		// In the default automatic mode each series gives one item named after the series.
		Assert.Equal(new[] { "Apples", "Pears" }, Texts(legend));
		// the default style stacks the items in one column
		Assert.True(Cell(legend, 1).Top > Cell(legend, 0).Top);

		((Series)control.Charts[0].Series[0]).Legend.Mode = SeriesLegendMode.DataPoints;
		((Series)control.Charts[0].Series[0]).Legend.Format = "<value>";
		// Series 0 now lists one item per data point, formatted by value. The line series still
		// lists a single item under its name, so the legend holds four items.
		legend.SetPredefinedLegendStyle(PredefinedLegendStyle.Bottom);
		Paint(control);
		Assert.Equal(new[] { "10", "20", "30", "Pears" }, Texts(legend));
		// the bottom style lays them out in one row
		Assert.Equal(Cell(legend, 0).Top, Cell(legend, 3).Top);
		Assert.True(Cell(legend, 3).Left > Cell(legend, 0).Left);

		legend.Mode = LegendMode.Manual;
		legend.Data.Items.AddEx(new LegendDataItem("Own", LegendMarkShape.Ellipse, new LineProperties(), new FillEffect()));
		Paint(control);
		// In manual mode only the added items are listed, and the series no longer contribute.
		Assert.Equal(new[] { "Own" }, Texts(legend));
	}

	[Fact]
	public void WallsFoundByTypeKeepTheirSettings()
	{
		ChartControlBase control = NewControl();
		Chart chart = control.Charts[0];
		chart.Wall(ChartWallType.Back).Width = 8;
		chart.Wall(ChartWallType.Floor).FillEffect.SetSolidColor(Color.Red);
		chart.Wall(ChartWallType.Right).Visible = true;

		// a change of chart style shows the wall the vertical axis draws on and keeps the rest
		chart.PredefinedChartStyle = PredefinedChartStyle.HorizontalLeft;
		// Switching to HorizontalLeft hides the left wall. The right wall, made visible
		// beforehand, stays visible.
		Assert.False(chart.Wall(ChartWallType.Left).Visible);
		Assert.True(chart.Wall(ChartWallType.Right).Visible);
		Assert.Equal(8f, chart.Wall(ChartWallType.Back).Width);
		Assert.IsType<BackWall>(chart.Wall(ChartWallType.Back));
		Assert.IsType<ChartFloor>(chart.Wall(ChartWallType.Floor));
		// The back wall's width and the floor's fill survive the style change, and the walls keep
		// their concrete types.
		Assert.Equal(Color.Red.ToArgb(), chart.Wall(ChartWallType.Floor).FillEffect.Color.ToArgb());
	}

	static Host NewHostedControl(Form form)
	{
		form.ClientSize = new Size(400, 300);
		Host host = new Host();
		host.Dock = DockStyle.Fill;
		form.Controls.Add(host);
		Series bars = (Series)host.m_Base.Charts[0].Series.Add(SeriesType.Bar);
		bars.Name = "Apples";
		// Ten bars valued 0 to 90, so the x scale runs from -0.5 to 9.5.
		for (int i = 0; i < 10; i++)
			bars.Values.Add(i * 10);
		// The device is set up before the form is shown, and the Refresh below paints once, so
		// layout exists before any mouse event arrives.
		host.m_Base.InitDevice(host);
		form.Show();
		host.Refresh();
		return host;
	}

	static void Drag(Host host, MouseButtons button, int x1, int y1, int x2, int y2, bool escape)
	{
		// One press, one move and one release. When escape is set, Escape is sent while the button
		// is still down, so the drag is cancelled before the release.
		host.OnMouseDownFCC(new MouseEventArgs(button, 1, x1, y1, 0));
		host.OnMouseMoveFCC(new MouseEventArgs(button, 0, x2, y2, 0));
		if (escape)
			host.m_Base.ProcessDialogKey(Keys.Escape);
		host.OnMouseUpFCC(new MouseEventArgs(button, 1, x2, y2, 0));
	}

	// Runs edit on the open dialog of the given type once it is up, then presses its button.
	static void OnDialog(string name, Action<Form> edit, string button)
	{
		// This is a Windows Forms timer, so it ticks on the UI thread inside the modal dialog's
		// message loop while ShowEditor or ShowLegendsEditor is blocked.
		Timer timer = new Timer();
		timer.Interval = 200;
		timer.Tick += delegate
		{
			// Stopping first makes the callback run once, even though clicking the button
			// re-enters the loop.
			timer.Stop();
			// The list is copied because clicking the button closes the dialog and changes
			// Application.OpenForms during the loop.
			foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
			{
				if (form.GetType().Name != name || !form.Visible)
					continue;
				try
				{
					edit(form);
				}
				finally
				{
					// This runs in finally so the dialog always closes, even if edit throws;
					// otherwise the blocked Show call would never return.
					Get<Button>(form, button).PerformClick();
				}
			}
		};
		timer.Start();
	}

	[Fact]
	public void ChartEditorOpensOnTheChartAndWritesChangesBack()
	{
		using (Form owner = new Form())
		{
			ChartControlBase control = NewHostedControl(owner).m_Base;
			// A second chart lets the editor switch the active chart to index 1 below.
			control.Charts.Add();
			OnDialog("ChartControlEditor", delegate(Form editor)
			{
				((Chart)Get<CollectionForm>(editor, "m_ChartsForm").m_Collection[0]).Series[0].Name = "Plums";
				// the interactivity page and the active chart's walls, as the user opens them
				Get<TabControl>(editor, "ChartControlTab").SelectedIndex = 6;
				// Lets the newly selected page finish loading before its collection form is used.
				Application.DoEvents();
				Get<CollectionForm>(editor, "m_InteractivityForm").m_Collection.Add(new DataPanTool());
				Get<TabControl>(editor, "PrimaryTabControl").SelectedIndex = 1;
				foreach (ChartWall wall in Get<CollectionForm>(editor, "m_WallsForm").m_Collection)
					wall.Width = 9;
				// another chart made active afterwards keeps its own walls
				Get<TabControl>(editor, "PrimaryTabControl").SelectedIndex = 0;
				((ChartCollection)Get<CollectionForm>(editor, "m_ChartsForm").m_Collection).ActiveChart = 1;
			}, "OKbutton");

			// Returns true because the dialog was closed with OKbutton; the edits then appear on
			// the control.
			Assert.True(control.ShowEditor());
			Assert.Equal("Plums", control.Charts[0].Series[0].Name);
			Assert.IsType<DataPanTool>(control.InteractivityOperations[0]);
			Assert.Equal(9f, control.Charts[0].Wall(ChartWallType.Back).Width);
			Assert.IsType<BackWall>(control.Charts[0].Wall(ChartWallType.Back));
			// Only the walls of the chart that was active when the walls page was edited get width
			// 9.
			Assert.NotEqual(9f, control.Charts[1].Wall(ChartWallType.Back).Width);
		}
	}

	[Fact]
	public void DataZoomDragSetsTheAxisPagesToTheSelection()
	{
		using (Form form = new Form())
		{
			Host host = NewHostedControl(form);
			DataZoomTool zoom = new DataZoomTool();
			zoom.ZoomInFillEffect.SetSolidColor(Color.Lime);
			host.m_Base.InteractivityOperations.Add(zoom);
			Axis x = host.m_Base.Charts[0].Axis(StandardAxis.PrimaryX);
			Axis y = host.m_Base.Charts[0].Axis(StandardAxis.PrimaryY);

			// Drag from (100,80) to (250,200). The pixel (175,140) is the middle of that
			// rectangle, while (60,140) lies to its left.
			host.OnMouseDownFCC(new MouseEventArgs(MouseButtons.Left, 1, 100, 80, 0));
			host.OnMouseMoveFCC(new MouseEventArgs(MouseButtons.Left, 0, 250, 200, 0));
			// while it drags, the selection lies over the chart
			using (Bitmap bitmap = new Bitmap(400, 300))
			{
				host.m_Base.m_ChartControlScene.RenderToBitmap(bitmap);
				Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(175, 140).ToArgb());
				Assert.NotEqual(Color.Lime.ToArgb(), bitmap.GetPixel(60, 140).ToArgb());
			}
			host.OnMouseUpFCC(new MouseEventArgs(MouseButtons.Left, 1, 250, 200, 0));

			// On release both axes switch to a fixed page size that covers the selection. For x,
			// that is some part of the ten-bar scale, strictly between 1 and 9.
			Assert.Equal(RulerPagingMode.FixedPageSize, x.Ruler.PagingMode);
			Assert.Equal(RulerPagingMode.FixedPageSize, y.Ruler.PagingMode);
			Assert.True(x.Ruler.PageSize > 1 && x.Ruler.PageSize < 9);
			Assert.True(y.Ruler.CurrentPageBeginValue > 0);
		}
	}

	[Fact]
	public void ImageExportWritesTheChosenFormatAndSize()
	{
		ChartControlBase control = NewControl();
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
		try
		{
			// The format comes from the .jpg extension, and the image is drawn at the requested
			// 320 by 200 rather than the control's size.
			new ImageExport(control).SaveToImageFile(file, new Size(320, 200));
			using (Image image = Image.FromFile(file))
			{
				Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
				Assert.Equal(new Size(320, 200), image.Size);
				// the chart is drawn in it: along the middle row lie more than a few colours
				System.Collections.Generic.HashSet<int> colours = new System.Collections.Generic.HashSet<int>();
				// Samples 80 pixels across row 100. A blank image would give one colour, so more
				// than three shows that the chart was drawn.
				for (int x = 0; x < 320; x += 4)
					colours.Add(((Bitmap)image).GetPixel(x, 100).ToArgb());
				Assert.True(colours.Count > 3);
			}
		}
		finally
		{
			// Runs even when an assertion fails, so no temporary file is left behind.
			File.Delete(file);
		}
	}

	// The state as the chart controls save it: the charts' collection in a formatter stream.
	class ChartsState : ChartControlStateBase
	{
		public ChartControlBase m_Control;
		/// <summary>
		/// Only the charts collection is written; legends, labels and settings are not part of this
		/// state.
		/// </summary>
		public override void OnSaveToStream(IFormatter formatter, Stream stream) { formatter.Serialize(stream, m_Control.Charts); }
		/// <summary>
		/// Assigning Charts replaces the whole collection on the control the state belongs to.
		/// </summary>
		public override void OnLoadFromStream(IFormatter formatter, Stream stream) { m_Control.Charts = (ChartCollection)formatter.Deserialize(stream); }
	}

	[Fact]
	public void SavedStateRestoresSeriesAndAxes()
	{
		ChartControlBase saved = NewControl();
		saved.Charts[0].Axis(StandardAxis.PrimaryY).Ruler.PagingMode = RulerPagingMode.FixedPageSize;
		saved.Charts[0].Axis(StandardAxis.PrimaryY).Ruler.PageSize = 12;
		// The base class turns what OnSaveToStream writes into a string, and LoadStateFromXml
		// below hands it back to OnLoadFromStream.
		string xml = new ChartsState { m_Control = saved }.SaveStateToXml();

		ChartControlBase loaded = new ChartControlBase(null);
		new ChartsState { m_Control = loaded }.LoadStateFromXml(xml);
		Chart chart = loaded.Charts[0];
		Assert.Equal(2, chart.Series.Count);
		Assert.Equal("Pears", chart.Series[1].Name);
		// The third value of the pears series, 25, comes through the round trip.
		Assert.Equal(25.0, ((Series)chart.Series[1]).Values[2]);
		Assert.Equal(12.0, chart.Axis(StandardAxis.PrimaryY).Ruler.PageSize);
		// the loaded charts are bound to the control they were loaded into
		Paint(loaded);
		// The legend lists the loaded series, so the loaded charts are hooked up to this control's
		// legends.
		Assert.Equal(new[] { "Apples", "Pears" }, Texts(loaded.Legends[0]));
	}

	[Fact]
	public void DragsOnAPagedAxisPanWithinTheScaleZoomOutBackwardsAndStopOnEscape()
	{
		using (Form form = new Form())
		{
			Host host = NewHostedControl(form);
			Axis x = host.m_Base.Charts[0].Axis(StandardAxis.PrimaryX);
			// Page of four values starting at 3, inside the -0.5 to 9.5 scale.
			x.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
			x.Ruler.PageSize = 4;
			x.Ruler.CurrentPageBeginValue = 3;
			// Both tools are active together. Per the comments below, the pan responds to the
			// right button and the zoom to the left.
			host.m_Base.InteractivityOperations.Add(new DataPanTool());
			host.m_Base.InteractivityOperations.Add(new DataZoomTool());
			host.Refresh();

			// the pan drags with the right button
			Drag(host, MouseButtons.Right, 200, 150, 300, 150, true);
			// The first pan was cancelled with Escape, so the page start is unchanged.
			Assert.Equal(3.0, x.Ruler.CurrentPageBeginValue);
			// the data follows the mouse to the right: the page starts earlier
			Drag(host, MouseButtons.Right, 200, 150, 300, 150, false);
			Assert.InRange(x.Ruler.CurrentPageBeginValue, 0.0, 2.9);
			// a long drag to the left stops with the page at the end of the scale (-0.5 .. 9.5)
			Drag(host, MouseButtons.Right, 390, 150, 10, 150, false);
			Drag(host, MouseButtons.Right, 390, 150, 10, 150, false);
			Assert.Equal(5.5, x.Ruler.CurrentPageBeginValue);

			// the zoom drags with the left button: backwards it shows the whole scale again
			Drag(host, MouseButtons.Left, 250, 200, 100, 80, false);
			Assert.Equal(RulerPagingMode.None, x.Ruler.PagingMode);
			// A forward zoom cancelled with Escape leaves paging switched off.
			Drag(host, MouseButtons.Left, 100, 80, 250, 200, true);
			Assert.Equal(RulerPagingMode.None, x.Ruler.PagingMode);
		}
	}

	[Fact]
	public void LegendGridFollowsItsExpandModeBetweenHeaderAndFooterAtItsMargins()
	{
		ChartControlBase control = NewControl();
		Legend legend = control.Legends[0];
		legend.Mode = LegendMode.Manual;
		for (int i = 0; i < 5; i++)
			legend.Data.Items.AddEx(new LegendDataItem("item" + i, LegendMarkShape.Rectangle, new LineProperties(), new FillEffect()));
		// Two fixed rows with five items give three columns: items 0 and 1 in the first, 2 and 3
		// in the second, 4 in the third.
		legend.Data.ExpandMode = LegendExpandMode.RowsFixed;
		legend.Data.RowCount = 2;
		legend.Header.Text = "Fruit";
		legend.Footer.Text = "2024";
		Paint(control);

		// two rows, filled column by column
		Assert.Equal(Cell(legend, 0).Left, Cell(legend, 1).Left);
		Assert.True(Cell(legend, 1).Top > Cell(legend, 0).Top);
		Assert.True(Cell(legend, 2).Left > Cell(legend, 0).Left);
		Assert.True(Cell(legend, 4).Left > Cell(legend, 2).Left);
		Rectangle header = Get<Rectangle>(legend.Header, "m_rcItem");
		Rectangle footer = Get<Rectangle>(legend.Footer, "m_rcItem");
		Rectangle all = Get<Rectangle>(legend, "m_rcItem");
		// The header sits above the first row and the footer below the second. The header spans
		// the legend's full width.
		Assert.True(header.Height > 0 && header.Bottom <= Cell(legend, 0).Top);
		Assert.True(footer.Height > 0 && footer.Top >= Cell(legend, 1).Bottom);
		Assert.Equal(all.Width, header.Width);
		// right aligned at 98% of the width, top at 3% of the height
		Assert.Equal(399 * 98 / 100, all.Right);
		Assert.Equal(299 * 3 / 100, all.Top);

		// two columns, filled row by row
		legend.Data.ExpandMode = LegendExpandMode.ColsFixed;
		// Two fixed columns fill row by row: items 0 and 1 share a row, 2 and 3 are the next row,
		// and 4 starts a third row under item 0.
		legend.Data.ColCount = 2;
		Paint(control);
		Assert.Equal(Cell(legend, 0).Top, Cell(legend, 1).Top);
		Assert.True(Cell(legend, 2).Top > Cell(legend, 0).Top);
		Assert.Equal(Cell(legend, 0).Left, Cell(legend, 4).Left);
	}

	[Fact]
	public void LegendsEditorAppliesThePickedStyleOnOkOnly()
	{
		ChartControlBase control = NewControl();
		LegendCollection legends = control.Legends;
		OnDialog("LegendCollectionForm", delegate(Form form) { }, "ButtonCancel");
		// Cancel returns false, and the control keeps its very same legend collection.
		Assert.False(control.ShowLegendsEditor());
		Assert.Same(legends, control.Legends);

		OnDialog("LegendCollectionForm", delegate(Form form)
		{
			ComboBox styles = Get<ComboBox>(Get<object>(form, "m_UserControl"), "StyleComboBox");
			styles.SelectedItem = PredefinedLegendStyle.Bottom;
		}, "ButtonOK");
		Assert.True(control.ShowLegendsEditor());
		// OK returns true and puts a new collection on the control; the picked Bottom style aligns
		// it at the bottom and expands it in columns only.
		Assert.NotSame(legends, control.Legends);
		Assert.Equal(VertAlign.Bottom, control.Legends[0].VertAlign);
		Assert.Equal(LegendExpandMode.ColsOnly, control.Legends[0].Data.ExpandMode);
	}

	[Fact]
	public void ImageExportTakesTheFormatFromTheExtensionInAnyCase()
	{
		ImageExport export = new ImageExport(NewControl());
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		try
		{
			// The extension is matched regardless of case, so .TIFF gives a TIFF file.
			export.SaveToImageFile(file + ".TIFF", new Size(50, 40));
			using (Image image = Image.FromFile(file + ".TIFF"))
				Assert.Equal(ImageFormat.Tiff.Guid, image.RawFormat.Guid);
			// An unknown extension throws before any file is written, which is why only the TIFF
			// file needs deleting.
			Assert.Throws<ArgumentException>(() => export.SaveToImageFile(file + ".xyz", new Size(50, 40)));
			Assert.False(File.Exists(file + ".xyz"));
		}
		finally
		{
			File.Delete(file + ".TIFF");
		}
	}

	[Fact]
	public void LoadedLegendsMeasureTheirHeaderAndClonesCopyOnlyManualItems()
	{
		ChartControlBase saved = NewControl();
		saved.Legends[0].Mode = LegendMode.Manual;
		saved.Legends[0].Data.Items.AddEx(new LegendDataItem("Own", LegendMarkShape.Ellipse, new LineProperties(), new FillEffect()));
		saved.Legends[0].Header.Text = "Head";
		MemoryStream stream = new MemoryStream();
		BinaryFormatter formatter = new BinaryFormatter();
		// Only the legends collection is serialized here, and it is restored onto a different
		// control.
		formatter.Serialize(stream, saved.Legends);
		stream.Position = 0;

		ChartControlBase loaded = NewControl();
		loaded.Legends = (LegendCollection)formatter.Deserialize(stream);
		Paint(loaded);
		Assert.Equal(new[] { "Own" }, Texts(loaded.Legends[0]));
		// After painting, the loaded legend's header has a measured, non-zero height.
		Assert.NotEqual(0, Get<Rectangle>(loaded.Legends[0].Header, "m_rcItem").Height);
		// A clone of a manual legend carries its manually added items.
		Assert.Equal(new[] { "Own" }, Texts((Legend)loaded.Legends[0].Clone()));

		loaded.Legends[0].Mode = LegendMode.Automatic;
		Paint(loaded);
		// In automatic mode the items come from the series on each paint, and a clone carries none
		// of them, although the painted original lists both series.
		Assert.Empty(Texts((Legend)loaded.Legends[0].Clone()));
		Assert.Equal(new[] { "Apples", "Pears" }, Texts(loaded.Legends[0]));
	}

	[Fact]
	public void ChartsListOnTheLegendTheyDisplayOnWhereTheHitTestFindsIt()
	{
		ChartControlBase control = NewControl();
		control.Legends.Add();
		Chart second = control.Charts.Add();
		Series cherries = (Series)second.Series.Add(SeriesType.Pie);
		cherries.Name = "Cherries";
		cherries.Values.Add(3);
		// The second chart lists its series on legend 1. Hiding pears leaves only apples on legend
		// 0.
		second.DisplayOnLegend = 1;
		control.Charts[0].Series[1].Visible = false;
		Paint(control);
		Assert.Equal(new[] { "Apples" }, Texts(control.Legends[0]));
		Assert.Equal(new[] { "Cherries" }, Texts(control.Legends[1]));
		// The expected event description for legend 1, compared verbatim.
		Assert.Equal("<Legend> <parameter value = \"1\"/>  </Legend>", control.Legends[1].GetEventDescription(0));

		// -1 puts the chart on no legend, so legend 1 ends up with no items.
		second.DisplayOnLegend = -1;
		Paint(control);
		Assert.Empty(Texts(control.Legends[1]));
		// with the empty legend undrawn, the first item's text belongs to its legend, not to the
		// background or the frame drawn around everything
		Rectangle item = Cell(control.Legends[0], 0);
		// Probes 12 pixels inside the item's right edge, at its vertical middle, where the item
		// text is drawn.
		EventSinkDescription hit = control.m_ChartControlScene.GetSelectedObject(item.Right - 12, item.Y + item.Height / 2);
		Assert.Same(control.Legends[0].Interactivity, hit.ObjectEventSink);
	}

	// The columns of the pixels where the colour test holds: leftmost and rightmost, -1 for none.
	static int[] Columns(Bitmap bitmap, Func<Color, bool> test)
	{
		int[] columns = { -1, -1 };
		// The scan goes column by column, so the first hit fixes the leftmost column, and each
		// later hit moves the rightmost one further right.
		for (int x = 0; x < bitmap.Width; x++)
			for (int y = 0; y < bitmap.Height; y++)
				if (test(bitmap.GetPixel(x, y)))
				{
					if (columns[0] < 0)
						columns[0] = x;
					columns[1] = x;
				}
		return columns;
	}

	[Fact]
	public void AlignedLabelsStandAtTheirAnchor()
	{
		ChartControlBase control = new ChartControlBase(null);
		ChartLabel label = control.Labels.AddHeader("HHH");
		label.TextProps.Font = new Font("Arial", 24, FontStyle.Bold);
		label.TextProps.FillEffect.SetSolidColor(Color.Red);
		label.TextProps.HorzAlign = HorzAlign.Right;
		label.HorizontalMargin = 98;
		label.VerticalMargin = 50;
		Func<Color, bool> red = c => c.R > 150 && c.G < 100 && c.B < 100;
		using (Bitmap bitmap = new Bitmap(400, 300))
		{
			// a right-aligned label ends at its anchor, a centred one straddles it
			int anchor = (int)(98 * 399 / 100f + 0.5f);
			// This overload draws into the caller's bitmap, so the same bitmap is reused and
			// overwritten by the second render.
			control.m_ChartControlScene.RenderToBitmapAndLeaveSurface(bitmap);
			int[] columns = Columns(bitmap, red);
			Assert.InRange(columns[1], anchor - 8, anchor);

			label.TextProps.HorzAlign = HorzAlign.Center;
			label.HorizontalMargin = 50;
			// 50% of 399 is 199.5, plus 0.5 gives 200. The centred text must have red on both
			// sides of that column.
			anchor = (int)(50 * 399 / 100f + 0.5f);
			control.m_ChartControlScene.RenderToBitmapAndLeaveSurface(bitmap);
			columns = Columns(bitmap, red);
			Assert.True(columns[0] < anchor && columns[1] > anchor);
		}
	}

	[Fact]
	public void GradientTextIsPaintedWithItsFill()
	{
		ChartControlBase control = new ChartControlBase(null);
		ChartLabel label = control.Labels.AddHeader("HHHHHH");
		label.TextProps.Font = new Font("Arial", 24, FontStyle.Bold);
		label.TextProps.FillEffect.SetGradient(GradientStyle.Horizontal, GradientVariant.Variant1, Color.Red, Color.Blue);
		using (Bitmap bitmap = new Bitmap(400, 300))
		{
			control.m_ChartControlScene.RenderToBitmapAndLeaveSurface(bitmap);
			// red towards its beginning, blue towards its end
			int[] red = Columns(bitmap, c => c.R > c.G + 100 && c.R > c.B + 100);
			int[] blue = Columns(bitmap, c => c.B > c.R + 100 && c.B > c.G + 100);
			Assert.True(red[0] >= 0 && blue[0] >= 0);
			// With a horizontal gradient from red to blue, red begins left of where blue ends.
			Assert.True(red[0] < blue[1]);
		}
	}

	[Fact]
	public void SavedStateKeepsTheTransparentBackground()
	{
		Xceed.Chart.ChartControl chart = new Xceed.Chart.ChartControl(false);
		chart.Settings.TransparentBackground = true;
		MemoryStream stream = new MemoryStream();
		// The saved state holds the true value. After the setting is flipped to false, loading
		// restores it.
		chart.State.SaveToStream(stream);
		chart.Settings.TransparentBackground = false;
		stream.Position = 0;
		chart.State.LoadFromStream(stream);
		Assert.True(chart.Settings.TransparentBackground);
	}
}
