using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xunit;

// The chart control's core: legends, walls, editors, mouse drags, image export and saved state,
// driven through the control base as the chart controls use it.
public class ChartCoreTests
{
	const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

	static T Get<T>(object o, string name)
	{
		Type type = o.GetType();
		while (type.GetField(name, Members) == null)
			type = type.BaseType;
		return (T)type.GetField(name, Members).GetValue(o);
	}

	static ChartControlBase NewControl()
	{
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
		using (Bitmap bitmap = new Bitmap(400, 300))
			control.m_ChartControlScene.RenderToBitmap(bitmap);
	}

	static string[] Texts(Legend legend)
	{
		string[] texts = new string[legend.Data.Items.Count];
		for (int i = 0; i < texts.Length; i++)
			texts[i] = ((LegendDataItem)legend.Data.Items[i]).Text;
		return texts;
	}

	static Rectangle Cell(Legend legend, int index)
	{
		return Get<Rectangle>(legend.Data.Items[index], "m_rcItem");
	}

	// Host of the control as the chart controls are: it hands the device the active chart.
	class Host : Control, IFormControlCallback
	{
		public ChartControlBase m_Base;
		public Host() { m_Base = new ChartControlBase(this); }
		public ViewBase GetView() { return m_Base.Charts[m_Base.Charts.ActiveChart].View; }
		public object GetChart() { return m_Base.Charts[m_Base.Charts.ActiveChart]; }
		public Size GetControlDimensions() { return Size; }
		public void OnViewChange() { }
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
		Assert.Equal(new[] { "Apples", "Pears" }, Texts(legend));
		// the default style stacks the items in one column
		Assert.True(Cell(legend, 1).Top > Cell(legend, 0).Top);

		((Series)control.Charts[0].Series[0]).Legend.Mode = SeriesLegendMode.DataPoints;
		((Series)control.Charts[0].Series[0]).Legend.Format = "<value>";
		legend.SetPredefinedLegendStyle(PredefinedLegendStyle.Bottom);
		Paint(control);
		Assert.Equal(new[] { "10", "20", "30", "Pears" }, Texts(legend));
		// the bottom style lays them out in one row
		Assert.Equal(Cell(legend, 0).Top, Cell(legend, 3).Top);
		Assert.True(Cell(legend, 3).Left > Cell(legend, 0).Left);

		legend.Mode = LegendMode.Manual;
		legend.Data.Items.AddEx(new LegendDataItem("Own", LegendMarkShape.Ellipse, new LineProperties(), new FillEffect()));
		Paint(control);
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
		Assert.False(chart.Wall(ChartWallType.Left).Visible);
		Assert.True(chart.Wall(ChartWallType.Right).Visible);
		Assert.Equal(8f, chart.Wall(ChartWallType.Back).Width);
		Assert.IsType<BackWall>(chart.Wall(ChartWallType.Back));
		Assert.IsType<ChartFloor>(chart.Wall(ChartWallType.Floor));
		Assert.Equal(Color.Red.ToArgb(), chart.Wall(ChartWallType.Floor).FillEffect.Color.ToArgb());
	}

	[Fact]
	public void ChartEditorOpensOnTheChartAndWritesChangesBack()
	{
		ChartControlBase control = NewControl();
		Timer timer = new Timer();
		timer.Interval = 200;
		timer.Tick += delegate
		{
			timer.Stop();
			Form editor = Form.ActiveForm;
			foreach (Form form in Application.OpenForms)
				if (form.Name == "ChartControlEditor")
					editor = form;
			CollectionForm charts = Get<CollectionForm>(editor, "m_ChartsForm");
			((Chart)charts.m_Collection[0]).Series[1].Name = "Plums";
			Get<Button>(editor, "OKbutton").PerformClick();
		};
		timer.Start();

		Assert.True(control.ShowEditor());
		Assert.Equal("Plums", control.Charts[0].Series[1].Name);
		Assert.Equal("Apples", control.Charts[0].Series[0].Name);
	}

	[Fact]
	public void DataZoomDragSetsTheAxisPagesToTheSelection()
	{
		using (Form form = new Form())
		{
			form.ClientSize = new Size(400, 300);
			Host host = new Host();
			host.Dock = DockStyle.Fill;
			form.Controls.Add(host);
			ChartControlBase control = host.m_Base;
			Series bars = (Series)control.Charts[0].Series.Add(SeriesType.Bar);
			for (int i = 0; i < 10; i++)
				bars.Values.Add(i * 10);
			control.InitDevice(host);
			control.InteractivityOperations.Add(new DataZoomTool());
			form.Show();
			host.Refresh();

			Axis x = control.Charts[0].Axis(StandardAxis.PrimaryX);
			Axis y = control.Charts[0].Axis(StandardAxis.PrimaryY);
			host.OnMouseDownFCC(new MouseEventArgs(MouseButtons.Left, 1, 100, 80, 0));
			host.OnMouseMoveFCC(new MouseEventArgs(MouseButtons.Left, 0, 250, 200, 0));
			host.OnMouseUpFCC(new MouseEventArgs(MouseButtons.Left, 1, 250, 200, 0));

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
			new ImageExport(control).SaveToImageFile(file, new Size(320, 200));
			using (Image image = Image.FromFile(file))
			{
				Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
				Assert.Equal(new Size(320, 200), image.Size);
			}
		}
		finally
		{
			File.Delete(file);
		}
	}

	// The state as the chart controls save it: the charts' collection in a formatter stream.
	class ChartsState : ChartControlStateBase
	{
		public ChartControlBase m_Control;
		public override void OnSaveToStream(IFormatter formatter, Stream stream) { formatter.Serialize(stream, m_Control.Charts); }
		public override void OnLoadFromStream(IFormatter formatter, Stream stream) { m_Control.Charts = (ChartCollection)formatter.Deserialize(stream); }
	}

	[Fact]
	public void SavedStateRestoresSeriesAndAxes()
	{
		ChartControlBase saved = NewControl();
		saved.Charts[0].Axis(StandardAxis.PrimaryY).Ruler.PagingMode = RulerPagingMode.FixedPageSize;
		saved.Charts[0].Axis(StandardAxis.PrimaryY).Ruler.PageSize = 12;
		string xml = new ChartsState { m_Control = saved }.SaveStateToXml();

		ChartControlBase loaded = new ChartControlBase(null);
		new ChartsState { m_Control = loaded }.LoadStateFromXml(xml);
		Chart chart = loaded.Charts[0];
		Assert.Equal(2, chart.Series.Count);
		Assert.Equal("Pears", chart.Series[1].Name);
		Assert.Equal(25.0, ((Series)chart.Series[1]).Values[2]);
		Assert.Equal(12.0, chart.Axis(StandardAxis.PrimaryY).Ruler.PageSize);
		// the loaded charts are bound to the control they were loaded into
		Paint(loaded);
		Assert.Equal(new[] { "Apples", "Pears" }, Texts(loaded.Legends[0]));
	}
}
