using System;
using System.Collections;
using System.Data;
using System.Drawing;
using Mono.Data.Sqlite;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xunit;

// The series of a chart, as the chart core joins them: added to the first chart of a chart
// control through Chart.Series, given data, and drawn by the control's device into a bitmap.
public class ChartCoreSeriesTests
{
	static Bitmap Render(ChartControlBase control)
	{
		Bitmap bitmap = new Bitmap(400, 300);
		control.m_ChartControlScene.RenderToBitmapAndLeaveSurface(bitmap);
		return bitmap;
	}

	// The indices of the data points of the series that the device drew somewhere in its last picture.
	static ArrayList DrawnPoints(ChartControlBase control, Series series)
	{
		return DrawnPoints(control, (object)series.Interactivity);
	}

	static ArrayList DrawnPoints(ChartControlBase control, object sink)
	{
		ArrayList found = new ArrayList();
		Size size = control.m_ChartControlScene.CameraSurfaceDimensions;
		for (int x = 0; x < size.Width; x += 2)
			for (int y = 0; y < size.Height; y += 2)
			{
				EventSinkDescription hit = control.m_ChartControlScene.GetSelectedObject(x, y);
				if (hit.ObjectEventSink == sink && !found.Contains(hit.ID))
					found.Add(hit.ID);
			}
		found.Sort();
		return found;
	}

	// The columns and rows the colour covers left of the legend: left, top, right, bottom.
	static Rectangle Bounds(Bitmap bitmap, Color color)
	{
		int l = int.MaxValue, t = int.MaxValue, r = -1, b = -1;
		for (int x = 0; x < 360; x++)
			for (int y = 0; y < bitmap.Height; y++)
				if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
				{
					l = Math.Min(l, x); t = Math.Min(t, y); r = Math.Max(r, x); b = Math.Max(b, y);
				}
		return r < 0 ? Rectangle.Empty : Rectangle.FromLTRB(l, t, r, b);
	}

	// The pixels of the colour in the rectangle.
	static int Count(Bitmap bitmap, Color color, Rectangle rect)
	{
		int count = 0;
		for (int x = rect.Left; x <= rect.Right; x++)
			for (int y = rect.Top; y <= rect.Bottom; y++)
				if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
					count++;
		return count;
	}

	// A radar of 40, 30, 20 and 10 with no data labels, its axis hidden.
	static RadarSeries AddRadar(ChartControlBase control)
	{
		RadarSeries radar = (RadarSeries)control.Charts[0].Series.Add(SeriesType.Radar);
		radar.DataLabels.Mode = DataLabelsMode.None;
		control.Charts[0].Axes.GetAxis((int)StandardAxis.Radar).Visible = false;
		foreach (double value in new double[] { 40, 30, 20, 10 })
			radar.Add(value);
		return radar;
	}

	static BarSeries AddBars(Chart chart, Color color, params double[] values)
	{
		BarSeries bars = (BarSeries)chart.Series.Add(SeriesType.Bar);
		bars.BarFillEffect = new FillEffect(color);
		foreach (double value in values)
			bars.Add(value);
		return bars;
	}

	[Theory]
	[InlineData(SeriesType.Bar)]
	[InlineData(SeriesType.Line)]
	[InlineData(SeriesType.Area)]
	[InlineData(SeriesType.Pie)]
	[InlineData(SeriesType.Point)]
	[InlineData(SeriesType.Bubble)]
	[InlineData(SeriesType.Stock)]
	[InlineData(SeriesType.FloatBar)]
	[InlineData(SeriesType.Polar)]
	[InlineData(SeriesType.Shape)]
	public void SeriesOfEachTypeDrawsEachOfItsDataPoints(SeriesType type)
	{
		ChartControlBase control = new ChartControlBase(null);
		Series series = (Series)control.Charts[0].Series.Add(type);
		Assert.Equal(type + "Series", series.GetType().Name);
		double[] values = { 10, 30, 20, 25 };
		foreach (double value in values)
		{
			series.Add(value, "p");
			if (series is StockSeries)
			{
				StockSeries stock = (StockSeries)series;
				stock.OpenValues.Add(value - 2);
				stock.CloseValues.Add(value + 2);
				stock.HighValues.Add(value + 5);
				stock.LowValues.Add(value - 5);
			}
			if (series is FloatBarSeries)
				((FloatBarSeries)series).EndValues.Add(value + 10);
			if (series is PolarSeries)
				((PolarSeries)series).Angles.Add(value * 5);
			if (series is BubbleSeries)
				((BubbleSeries)series).Sizes.Add(4.0);
			if (series is ShapeSeries)
			{
				ShapeSeries shape = (ShapeSeries)series;
				shape.XSizes.Add(1.0);
				shape.YSizes.Add(4.0);
				shape.ZSizes.Add(1.0);
			}
		}

		Render(control).Dispose();

		Assert.Equal(new object[] { 0, 1, 2, 3 }, DrawnPoints(control, series).ToArray());
	}

	[Fact]
	public void RandomValuesFillTheSlicesOfARingPie()
	{
		// As the watermark example builds its pie: labelled slices, then random values.
		ChartControlBase control = new ChartControlBase(null);
		PieSeries pie = (PieSeries)control.Charts[0].Series.Add(SeriesType.Pie);
		foreach (string make in new string[] { "Toyota", "Peugeot", "Volkswagen", "Crysler", "Ford" })
			pie.Add(0, make);
		pie.Values.FillRandom(5);
		pie.PieStyle = PieStyle.Ring;
		pie.LabelMode = PieLabelMode.Spider;
		pie.Appearance.FillMode = AppearanceFillMode.DataPoints;
		pie.Legend.Mode = SeriesLegendMode.DataPoints;

		// Large enough that the legend, of the machine's font, leaves the ring uncovered.
		using (Bitmap bitmap = new Bitmap(800, 600))
			control.m_ChartControlScene.RenderToBitmapAndLeaveSurface(bitmap);

		// Each slice is drawn but one of a zero value, which has no angle.
		ArrayList slices = new ArrayList();
		for (int i = 0; i < pie.Values.Count; i++)
		{
			Assert.InRange((double)pie.Values[i], 0, 99);
			if ((double)pie.Values[i] > 0)
				slices.Add(i);
		}
		Assert.Equal(5, pie.Values.Count);
		Assert.Equal(slices.ToArray(), DrawnPoints(control, pie).ToArray());
		Assert.Equal(5, control.Legends[0].Data.Items.Count);
	}

	[Fact]
	public void PieWedgesAndTheirLegendSwatchesTakeTheWedgesFills()
	{
		ChartControlBase control = new ChartControlBase(null);
		PieSeries pie = (PieSeries)control.Charts[0].Series.Add(SeriesType.Pie);
		pie.AddPie(10, 0, "", new FillEffect(Color.Lime), null);
		pie.AddPie(30, 0, "", new FillEffect(Color.Blue), null);
		pie.Appearance.FillMode = AppearanceFillMode.DataPoints;
		pie.Legend.Mode = SeriesLegendMode.DataPoints;
		pie.DataLabels.Mode = DataLabelsMode.None;
		using (Bitmap bitmap = Render(control))
		{
			// A quarter of the disc from the right up to the top is filled in lime, the rest in blue.
			Rectangle lime = Bounds(bitmap, Color.Lime), blue = Bounds(bitmap, Color.Blue);
			Assert.InRange(blue.Width, 100, 300);
			Assert.InRange(lime.Left, blue.Left + blue.Width / 2 - 2, blue.Left + blue.Width / 2 + 2);
			Assert.InRange(lime.Bottom, blue.Top + blue.Height / 2 - 2, blue.Top + blue.Height / 2 + 2);
			Assert.InRange(Count(bitmap, Color.Lime, lime) * 100, lime.Width * lime.Height * 72, lime.Width * lime.Height * 86);
			// The swatches of the legend, right of the pie, show the wedges' fills.
			Rectangle legend = Rectangle.FromLTRB(360, 0, 399, 299);
			Assert.InRange(Count(bitmap, Color.Lime, legend), 4, 400);
			Assert.InRange(Count(bitmap, Color.Blue, legend), 4, 400);
		}
	}

	[Fact]
	public void AreaIsFilledDownToItsOrigin()
	{
		ChartControlBase control = new ChartControlBase(null);
		AreaSeries area = (AreaSeries)control.Charts[0].Series.Add(SeriesType.Area);
		area.AreaFillEffect = new FillEffect(Color.Lime);
		area.DataLabels.Mode = DataLabelsMode.None;
		area.Add(10);
		area.Add(20);
		using (Bitmap bitmap = Render(control))
		{
			// From 0 up to 10 at the left, up to 20 at the right.
			Rectangle lime = Bounds(bitmap, Color.Lime);
			Assert.InRange(lime.Height, 50, 300);
			int left = Count(bitmap, Color.Lime, new Rectangle(lime.Left, lime.Top, 0, lime.Height));
			int right = Count(bitmap, Color.Lime, new Rectangle(lime.Right, lime.Top, 0, lime.Height));
			Assert.InRange(left * 2, lime.Height - 6, lime.Height + 6);
			Assert.InRange(right, lime.Height - 4, lime.Height + 1);
		}
	}

	[Fact]
	public void FilledRadarFillsItsContour()
	{
		ChartControlBase control = new ChartControlBase(null);
		RadarSeries radar = AddRadar(control);
		radar.Style = PolarStyle.Fill;
		radar.PolarFillEffect = new FillEffect(Color.Lime);
		using (Bitmap bitmap = Render(control))
		{
			// 10 at the centre, on the line from 40 at the top to 20 below: a triangle with 30 on
			// the right, which fills half its bounds.
			Rectangle lime = Bounds(bitmap, Color.Lime);
			Assert.InRange(lime.Height, 50, 300);
			Assert.InRange(Count(bitmap, Color.Lime, lime) * 100, lime.Width * lime.Height * 42, lime.Width * lime.Height * 60);
		}
	}

	[Fact]
	public void StackedBarsPileUpClusteredBarsStandSideBySide()
	{
		ChartControlBase control = new ChartControlBase(null);
		Chart chart = control.Charts[0];
		AddBars(chart, Color.Red, 10, -5);
		BarSeries blue = AddBars(chart, Color.Blue, 20, -10);
		blue.MultiBarMode = MultiBarMode.Stacked;
		Rectangle red1, blue1;
		using (Bitmap bitmap = Render(control))
		{
			red1 = Bounds(bitmap, Color.Red);
			blue1 = Bounds(bitmap, Color.Blue);
		}
		// Both piles stand in the same column, the positive blue bar on the red one and the
		// negative blue bar under the negative red one: twice as high, each from where red ends.
		Assert.Equal(red1.Left, blue1.Left);
		Assert.InRange(blue1.Top, 0, red1.Top - 1);
		Assert.InRange(blue1.Bottom, red1.Bottom + 1, 300);

		blue.MultiBarMode = MultiBarMode.Clustered;
		using (Bitmap bitmap = Render(control))
		{
			Rectangle red2 = Bounds(bitmap, Color.Red), blue2 = Bounds(bitmap, Color.Blue);
			// Each blue bar stands right of its red one.
			Assert.InRange(blue2.Left, red2.Left + 10, red2.Right);
		}

		blue.MultiBarMode = MultiBarMode.StackedPercent;
		using (Bitmap bitmap = Render(control))
		{
			// In percent both categories fill the whole height: 10 and 20 of 30, 5 and 10 of 15.
			Rectangle red3 = Bounds(bitmap, Color.Red), blue3 = Bounds(bitmap, Color.Blue);
			Assert.InRange(red3.Height * 3, blue3.Height * 3 / 2 - 6, blue3.Height * 3 / 2 + 6);
		}

		// A stacked area rises from the top of the area before it: 5 on 10 and on 20.
		control = new ChartControlBase(null);
		AreaSeries low = (AreaSeries)control.Charts[0].Series.Add(SeriesType.Area);
		low.AreaBorder = new LineProperties(1, Color.Red);
		low.DataLabels.Mode = DataLabelsMode.None;
		low.Add(10);
		low.Add(20);
		AreaSeries high = (AreaSeries)control.Charts[0].Series.Add(SeriesType.Area);
		high.AreaBorder = new LineProperties(1, Color.Blue);
		high.AreaFillEffect = new FillEffect(Color.Blue);
		high.MultiAreaMode = MultiAreaMode.Stacked;
		high.DataLabels.Mode = DataLabelsMode.None;
		high.Add(5);
		high.Add(5);
		using (Bitmap bitmap = Render(control))
		{
			// It spans 10 to 25; at the first category it is 5 high, a third of that.
			Rectangle area = Bounds(bitmap, Color.Blue);
			int top = area.Bottom, bottom = area.Top;
			for (int y = area.Top; y <= area.Bottom; y++)
				if (bitmap.GetPixel(area.Left, y).ToArgb() == Color.Blue.ToArgb())
				{
					top = Math.Min(top, y);
					bottom = Math.Max(bottom, y);
				}
			Assert.InRange(area.Height, 30, 300);
			Assert.InRange((bottom - top) * 3, area.Height - 4, area.Height + 4);
		}
	}

	[Fact]
	public void PagedSeriesAreDrawnAndHitInsideThePlotAreaOnly()
	{
		ChartControlBase control = new ChartControlBase(null);
		Chart chart = control.Charts[0];
		BarSeries bars = AddBars(chart, Color.Blue);
		LineSeries line = (LineSeries)chart.Series.Add(SeriesType.Line);
		line.LineBorder = new LineProperties(1, Color.Red);
		line.DataLabels.Mode = DataLabelsMode.None;
		for (int i = 0; i < 30; i++)
		{
			bars.Add(10 + i % 7);
			line.Add(5 + i % 5);
		}
		Axis x = chart.Axis(StandardAxis.PrimaryX);
		x.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
		x.Ruler.PageSize = 10;
		using (Bitmap bitmap = Render(control))
		{
			SceneGDI scene = (SceneGDI)control.m_ChartControlScene;
			int right = (int)Math.Ceiling(scene.ModelScaleX(chart.Width / 2));
			Rectangle outside = Rectangle.FromLTRB(right + 1, 0, 359, bitmap.Height - 1);
			Assert.Equal(0, Count(bitmap, Color.Blue, outside) + Count(bitmap, Color.Red, outside));
			Assert.InRange(Bounds(bitmap, Color.Blue).Right, right - 20, right);
			Assert.InRange(Bounds(bitmap, Color.Red).Right, right - 2, right);
		}
		Assert.Equal(new object[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, DrawnPoints(control, bars).ToArray());
	}

	[Fact]
	public void StackedLinesPileUpOnTheLineBefore()
	{
		ChartControlBase control = new ChartControlBase(null);
		Chart chart = control.Charts[0];
		LineSeries low = (LineSeries)chart.Series.Add(SeriesType.Line);
		low.LineBorder = new LineProperties(1, Color.Red);
		low.DataLabels.Mode = DataLabelsMode.None;
		low.Add(10);
		low.Add(20);
		LineSeries high = (LineSeries)chart.Series.Add(SeriesType.Line);
		high.LineBorder = new LineProperties(1, Color.Blue);
		high.MultiLineMode = MultiLineMode.Stacked;
		high.DataLabels.Mode = DataLabelsMode.None;
		high.Add(5);
		high.Add(5);
		using (Bitmap bitmap = Render(control))
		{
			// Drawn at the sums, 15 to 25, the second line runs above the first (10 to 20) and
			// rises as much; alone, at 5, it would lie flat below it.
			Rectangle red = Bounds(bitmap, Color.Red), blue = Bounds(bitmap, Color.Blue);
			Assert.InRange(blue.Bottom, red.Top, red.Bottom - 10);
			Assert.InRange(blue.Height, red.Height - 4, red.Height + 4);
		}

		high.MultiLineMode = MultiLineMode.StackedPercent;
		using (Bitmap bitmap = Render(control))
		{
			// In percent the second line tops each pile at 100%: flat, above the slanted first.
			Rectangle red = Bounds(bitmap, Color.Red), blue = Bounds(bitmap, Color.Blue);
			Assert.InRange(blue.Height, 0, 3);
			Assert.InRange(blue.Bottom, 0, red.Top - 1);
		}
	}

	// The highest row of the column at x that hit-tests as the first data point of the bars.
	static int TopOfFirstPoint(ChartControlBase control, BarSeries bars, int x)
	{
		for (int y = 0; y < 300; y++)
		{
			EventSinkDescription hit = control.m_ChartControlScene.GetSelectedObject(x, y);
			if (hit.ObjectEventSink == bars.Interactivity && hit.ID == 0)
				return y;
		}
		return -1;
	}

	[Fact]
	public void DataLabelsStandAboveTheirBarsInTheirMode()
	{
		ChartControlBase control = new ChartControlBase(null);
		BarSeries bars = AddBars(control.Charts[0], Color.Red, 20, 10);
		int x;
		using (Bitmap bitmap = Render(control))
		{
			// The middle of the first, highest bar, read along its bottom row, which no label covers.
			Rectangle red = Bounds(bitmap, Color.Red);
			int right = red.Left;
			while (bitmap.GetPixel(right + 1, red.Bottom).ToArgb() == Color.Red.ToArgb())
				right++;
			x = (red.Left + right) / 2;
		}
		int labelTop = TopOfFirstPoint(control, bars, x);

		// Without labels the data point ends lower, at its bar's top; nothing of the series is above.
		bars.DataLabels.Mode = DataLabelsMode.None;
		Render(control).Dispose();
		int barTop = TopOfFirstPoint(control, bars, x);
		Assert.InRange(labelTop, 0, barTop - 5);
		Assert.Null(control.m_ChartControlScene.GetSelectedObject(x, labelTop).ObjectEventSink as SeriesInteractivity);
	}

	[Fact]
	public void EmptyDataPointIsSkippedOrAveragedInItsOwnAppearance()
	{
		ChartControlBase control = new ChartControlBase(null);
		BarSeries bars = AddBars(control.Charts[0], Color.Red, 10);
		bars.Values.Add(DBNull.Value);
		bars.Values.Add(30.0);
		Render(control).Dispose();
		Assert.Equal(new object[] { 0, 2 }, DrawnPoints(control, bars).ToArray());

		// Averaged, the empty bar stands at 20 between its neighbours, in green.
		bars.Values.EmptyDataPoints.ValueMode = EmptyDataPointsValueMode.Average;
		bars.EmptyDataPointsAppearance.Mode = EmptyDataPointsAppearanceMode.DifferentAppearance;
		bars.EmptyDataPointsAppearance.FillEffect = new FillEffect(Color.Lime);
		using (Bitmap bitmap = Render(control))
		{
			Rectangle red = Bounds(bitmap, Color.Red), green = Bounds(bitmap, Color.Lime);
			Assert.InRange(green.Left, red.Left + 10, red.Right - 10);
			Assert.Equal(red.Bottom, green.Bottom);
			Assert.InRange(green.Top, red.Top + (red.Bottom - red.Top) / 3 - 2, red.Top + (red.Bottom - red.Top) / 3 + 2);
		}
		Assert.Equal(new object[] { 0, 1, 2 }, DrawnPoints(control, bars).ToArray());
	}

	[Fact]
	public void SortFindAndFilterKeepTheDataPointsTogether()
	{
		ChartControlBase control = new ChartControlBase(null);
		BarSeries bars = AddBars(control.Charts[0], Color.Red);
		bars.Add(30, "c");
		bars.Add(10, "a");
		bars.Add(20, "b");

		DataSeriesCollection data = bars.GetDataSeries(DataSeriesMask.Values | DataSeriesMask.Labels, DataSeriesMask.None, true);
		data.Sort(DataSeriesSortOrder.Descending);
		Assert.Equal(new object[] { 30.0, 20.0, 10.0 }, bars.Values.ToArray());
		Assert.Equal(new object[] { "c", "b", "a" }, bars.Labels.ToArray());
		Assert.Equal(1, bars.Values.FindValue(20));
		Assert.Equal(2, bars.Labels.FindString("a"));
		Assert.Equal(2, bars.Values.FindMinValue());

		DataSeriesSubset subset = bars.Values.Filter(CompareMethod.Less, 25);
		Assert.Equal("1-2", subset.ToString());
		data.ExtractSubset(subset);
		Assert.Equal(new object[] { "b", "a" }, bars.Labels.ToArray());
		Render(control).Dispose();
		Assert.Equal(new object[] { 0, 1 }, DrawnPoints(control, bars).ToArray());
	}

	[Fact]
	public void SurfaceGridKeepsElevationsAndPositionsPerCell()
	{
		MeshSurfaceData grid = new MeshSurfaceData();
		grid.SetGridSize(3, 2);
		grid.SetValueY(2, 1, 7);
		// A new cell lies at its column and row.
		Assert.Equal(2.0, grid.GetValueX(2, 1));
		Assert.Equal(1.0, grid.GetValueZ(2, 1));

		grid.SetGridSize(2, 3);
		grid.SetValue(1, 1, 4, 1.5, 0.5);
		Assert.Equal(new object[] { 2, 3 }, new object[] { grid.GridSizeX, grid.GridSizeZ });
		Assert.Equal(2.0, grid.GetValueZ(0, 2));
		Assert.Equal(0.0, grid.GetValueY(1, 2));
		Assert.Equal(0.5, grid.GetValueZ(1, 1));

		MeshSurfaceData copy = (MeshSurfaceData)grid.Clone();
		copy.SetValueY(1, 1, 9);
		Assert.Equal(4.0, grid.GetValueY(1, 1));
		Assert.Throws<ArgumentOutOfRangeException>(() => grid.GetValueY(2, 0));
	}

	[Fact]
	public void BoundSeriesTakeTheColumnsOfTheDataTableAndFollowItsRows()
	{
		DataSet data = new DataSet();
		DataTable table = data.Tables.Add("Sales");
		table.Columns.Add("Month", typeof(string));
		table.Columns.Add("Amount", typeof(double));
		table.Rows.Add("Jan", 12.0);
		table.Rows.Add("Feb", 30.0);

		ChartControlBase control = new ChartControlBase(null);
		Chart chart = control.Charts[0];
		BarSeries bars = AddBars(chart, Color.Red, 99);
		bars.Values.ColumnName = "Amount";
		bars.Values.IsBind = true;
		bars.Labels.ColumnName = "Month";
		bars.Labels.IsBind = true;
		chart.DataSourceIndex = control.DataBindingManager.AddDataSource(data);
		control.DataBindingManager.UpdateChartControl();

		Assert.Equal(new object[] { 12.0, 30.0 }, bars.Values.ToArray());
		Assert.Equal(new object[] { "Jan", "Feb" }, bars.Labels.ToArray());

		// A changed or added row fills the series again.
		table.Rows[0]["Amount"] = 15.0;
		table.Rows.Add("Mar", 8.0);
		Assert.Equal(new object[] { 15.0, 30.0, 8.0 }, bars.Values.ToArray());
		Assert.Equal(new object[] { "Jan", "Feb", "Mar" }, bars.Labels.ToArray());
	}

	[Fact]
	public void DataAdapterFillLeavesTheCallersConnectionOpen()
	{
		using (SqliteConnection connection = new SqliteConnection("Data Source=:memory:"))
		{
			connection.Open();
			SqliteCommand command = new SqliteCommand("CREATE TABLE Sales (Amount REAL, Day DATETIME); INSERT INTO Sales (Amount) VALUES (12.5), (30)", connection);
			command.ExecuteNonQuery();
			ChartControlBase control = new ChartControlBase(null);
			Chart chart = control.Charts[0];
			BarSeries bars = AddBars(chart, Color.Red);
			bars.Values.ColumnName = "Amount";
			bars.Values.IsBind = true;
			chart.DataSourceIndex = control.DataBindingManager.AddDataSource(new SqliteDataAdapter("SELECT Amount, Day FROM Sales", connection));
			control.DataBindingManager.UpdateChartControl();

			Assert.Equal(new object[] { 12.5, 30.0 }, bars.Values.ToArray());
			// The caller's next command runs on its still open connection.
			command.CommandText = "SELECT COUNT(*) FROM Sales";
			Assert.Equal(2L, command.ExecuteScalar());

			// A value that cannot be read fails the fill instead of leaving it silently cut short.
			command.CommandText = "INSERT INTO Sales VALUES (8, 'someday')";
			command.ExecuteNonQuery();
			bars.Labels.ColumnName = "Day";
			bars.Labels.IsBind = true;
			Assert.ThrowsAny<Exception>(() => control.DataBindingManager.UpdateChartControl());
		}
	}

	[Fact]
	public void RadarPointsStandClockwiseFromTheTopAroundTheCentre()
	{
		ChartControlBase control = new ChartControlBase(null);
		RadarSeries radar = AddRadar(control);
		radar.PolarBorder = new LineProperties(1, Color.Red);
		using (Bitmap bitmap = Render(control))
		{
			// The scale runs from 10 at the centre to 40: 40 at the top, 30 right, 20 below.
			Rectangle red = Bounds(bitmap, Color.Red);
			int top = red.Left, bottom = red.Left, right = red.Top;
			while (bitmap.GetPixel(top, red.Top).ToArgb() != Color.Red.ToArgb()) top++;
			while (bitmap.GetPixel(bottom, red.Bottom).ToArgb() != Color.Red.ToArgb()) bottom++;
			while (bitmap.GetPixel(red.Right, right).ToArgb() != Color.Red.ToArgb()) right++;
			// 20 right below 40 on the line through the centre, where 10 lies: nothing left of it.
			Assert.InRange(bottom, top - 1, top + 1);
			Assert.InRange(red.Left, top - 1, top + 1);
			Assert.InRange(right - red.Top, (red.Bottom - right) * 3 - 6, (red.Bottom - right) * 3 + 6);
		}
		Assert.Equal(new object[] { 0, 1, 2, 3 }, DrawnPoints(control, radar).ToArray());
	}

	[Fact]
	public void HighLowBandTakesTheFillOfTheValueOnTop()
	{
		ChartControlBase control = new ChartControlBase(null);
		HighLowSeries highLow = (HighLowSeries)control.Charts[0].Series.Add(SeriesType.HighLow);
		highLow.HighFillEffect = new FillEffect(Color.Lime);
		highLow.LowFillEffect = new FillEffect(Color.Red);
		highLow.AddHighLow(20, 10);
		highLow.AddHighLow(10, 20);
		highLow.AddHighLow(10, 20);
		using (Bitmap bitmap = Render(control))
		{
			// The lines cross halfway to the second point: high on top before, low on top after.
			Rectangle high = Bounds(bitmap, Color.Lime), low = Bounds(bitmap, Color.Red);
			Assert.InRange(low.Left, high.Right - 1, high.Right + 3);
			Assert.InRange(low.Width, high.Width * 5 / 2, high.Width * 7 / 2);
		}
	}

	static MeshSurfaceData SurfaceOfTwoCells(GridSurfaceSeries surface)
	{
		surface.AutomaticPalette = false;
		surface.Palette = new Palette();
		surface.Palette.Add(0, Color.Red);
		surface.Palette.Add(50, Color.Blue);
		// Elevations 0 0 100 in front, 0 40 100 behind: means of 10 and 60 in the two cells.
		surface.Data.SetGridSize(3, 2);
		surface.Data.SetValueY(1, 1, 40.0);
		for (int z = 0; z < 2; z++)
			surface.Data.SetValue(2, z, 100.0, 10.0, (double)z);
		return surface.Data;
	}

	[Fact]
	public void GridSurfaceCellsTakeTheZoneOfTheirElevation()
	{
		ChartControlBase control = new ChartControlBase(null);
		GridSurfaceSeries surface = (GridSurfaceSeries)control.Charts[0].Series.Add(SeriesType.GridSurface);
		SurfaceOfTwoCells(surface);
		using (Bitmap bitmap = Render(control))
		{
			Rectangle low = Bounds(bitmap, Color.Red), high = Bounds(bitmap, Color.Blue);
			// Cells of one width: the low one (mean 0) in the first zone, the high one (mean 50) in the next.
			Assert.InRange(high.Left, low.Right - 1, low.Right + 2);
			Assert.InRange(high.Width, low.Width - 4, low.Width + 4);
		}
		Assert.Equal(new object[] { 0, 1 }, DrawnPoints(control, surface.Interactivity).ToArray());
	}

	[Fact]
	public void MeshSurfaceCellsStandAtTheirXPositions()
	{
		ChartControlBase control = new ChartControlBase(null);
		MeshSurfaceSeries surface = (MeshSurfaceSeries)control.Charts[0].Series.Add(SeriesType.MeshSurface);
		SurfaceOfTwoCells(surface);
		control.Charts[0].Axes.GetAxis((int)StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.Numeric;
		using (Bitmap bitmap = Render(control))
		{
			// X runs 0, 1, 10: the second cell is nine times as wide as the first.
			Rectangle low = Bounds(bitmap, Color.Red), high = Bounds(bitmap, Color.Blue);
			Assert.InRange(high.Width, low.Width * 8, low.Width * 10);
		}
		Assert.Equal(new object[] { 0, 1 }, DrawnPoints(control, surface.Interactivity).ToArray());
	}

	// The distance from p to the segment from a to b.
	static double Distance(PointF p, PointF a, PointF b)
	{
		double dx = b.X - a.X, dy = b.Y - a.Y;
		double t = Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / (dx * dx + dy * dy)));
		return Math.Sqrt(Math.Pow(p.X - a.X - t * dx, 2) + Math.Pow(p.Y - a.Y - t * dy, 2));
	}

	[Fact]
	public void LineDrawnOverBarsTakesOnlyItsOwnPixelsFromThem()
	{
		ChartControlBase control = new ChartControlBase(null);
		BarSeries bars = AddBars(control.Charts[0], Color.Red, 10, 40);
		bars.DataLabels.Mode = DataLabelsMode.None;
		LineSeries line = (LineSeries)control.Charts[0].Series.Add(SeriesType.Line);
		line.DataLabels.Mode = DataLabelsMode.None;
		line.Add(10);
		line.Add(40);
		using (Bitmap bitmap = Render(control))
		{
			// The bars' columns, from their fill; the line runs from the middle of the low bar's
			// top to the middle of the high bar's, across the high bar.
			Rectangle red = Bounds(bitmap, Color.Red);
			int end = red.Left, start = red.Right, y = red.Top;
			while (bitmap.GetPixel(end + 1, red.Bottom).ToArgb() == Color.Red.ToArgb())
				end++;
			while (bitmap.GetPixel(start - 1, red.Bottom).ToArgb() == Color.Red.ToArgb())
				start--;
			while (bitmap.GetPixel((red.Left + end) / 2, y).ToArgb() != Color.Red.ToArgb())
				y++;
			PointF a = new PointF((red.Left + end) / 2f, y), b = new PointF((start + red.Right) / 2f, red.Top);

			// each bar's pixels away from the line (and above the x axis drawn over their feet) are
			// the bar's, the line's own are the line's
			int checkedPixels = 0;
			for (int px = red.Left; px <= red.Right; px++)
				for (int py = red.Top; py < red.Bottom - 4; py++)
					if (bitmap.GetPixel(px, py).ToArgb() == Color.Red.ToArgb() && Distance(new PointF(px, py), a, b) > 5)
					{
						EventSinkDescription hit = control.m_ChartControlScene.GetSelectedObject(px, py);
						Assert.Same(bars.Interactivity, hit.ObjectEventSink);
						Assert.Equal(px <= end ? 0 : 1, hit.ID);
						checkedPixels++;
					}
			Assert.InRange(checkedPixels, 100, int.MaxValue);
			EventSinkDescription onLine = control.m_ChartControlScene.GetSelectedObject((int)((a.X + b.X) / 2), (int)((a.Y + b.Y) / 2));
			Assert.Same(line.Interactivity, onLine.ObjectEventSink);
			Assert.Equal(1, onLine.ID);
		}
	}

	[Fact]
	public void FirstBarSetToStackedStartsAPileOfItsOwn()
	{
		ChartControlBase control = new ChartControlBase(null);
		Chart chart = control.Charts[0];
		BarSeries red = AddBars(chart, Color.Red, 10);
		BarSeries blue = AddBars(chart, Color.Blue, 20);
		blue.MultiBarMode = MultiBarMode.Stacked;
		AddBars(chart, Color.Lime, 20).MultiBarMode = MultiBarMode.Stacked;
		chart.Series.Remove(red);
		using (Bitmap bitmap = Render(control))
		{
			// The green bar stands on the blue one.
			Rectangle blue1 = Bounds(bitmap, Color.Blue), lime1 = Bounds(bitmap, Color.Lime);
			Assert.Equal(blue1.Left, lime1.Left);
			Assert.InRange(lime1.Bottom, blue1.Top - 3, blue1.Top);
		}
		blue.MultiBarMode = MultiBarMode.StackedPercent;
		Render(control).Dispose();
	}

	[Fact]
	public void StockCandleRisingFromOpenToCloseIsUpOnAnInvertedAxis()
	{
		ChartControlBase control = new ChartControlBase(null);
		StockSeries stock = (StockSeries)control.Charts[0].Series.Add(SeriesType.Stock);
		stock.DataLabels.Mode = DataLabelsMode.None;
		stock.UpFillEffect = new FillEffect(Color.Lime);
		stock.DownFillEffect = new FillEffect(Color.Red);
		stock.UpLineProperties = new LineProperties(1, Color.Blue);
		stock.DownLineProperties = new LineProperties(1, Color.Yellow);
		stock.OpenValues.Add(10.0);
		stock.CloseValues.Add(30.0);
		stock.HighValues.Add(35.0);
		stock.LowValues.Add(5.0);
		control.Charts[0].Axis(StandardAxis.PrimaryY).Ruler.Inverted = true;
		using (Bitmap bitmap = Render(control))
		{
			Assert.NotEqual(Rectangle.Empty, Bounds(bitmap, Color.Lime));
			Assert.NotEqual(Rectangle.Empty, Bounds(bitmap, Color.Blue));
			Assert.Equal(Rectangle.Empty, Bounds(bitmap, Color.Red));
			Assert.Equal(Rectangle.Empty, Bounds(bitmap, Color.Yellow));
		}
	}

	[Fact]
	public void FillRandomFillsBoolAndCursorSeries()
	{
		ChartControlBase control = new ChartControlBase(null);
		SeriesInteractivity interactivity = AddBars(control.Charts[0], Color.Red).Interactivity;
		interactivity.OpenInNewWindow.FillRandom(5);
		interactivity.Cursors.FillRandom(5);
		Assert.Equal(5, interactivity.OpenInNewWindow.Count);
		Assert.IsType<bool>(interactivity.OpenInNewWindow[4]);
		Assert.Equal(5, interactivity.Cursors.Count);
		Assert.IsType<CursorType>(interactivity.Cursors[4]);
	}
}
