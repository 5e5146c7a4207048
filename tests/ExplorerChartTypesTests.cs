using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.Samples.Explorer;
using Xceed.Chart.Samples.Explorer.Series.Area;
using Xceed.Chart.Samples.Explorer.Series.Bar;
using Xceed.Chart.Samples.Explorer.Series.Bubble;
using Xceed.Chart.Samples.Explorer.Series.ComboCharts;
using Xceed.Chart.Samples.Explorer.Series.FloatBar;
using Xceed.Chart.Samples.Explorer.Series.GridSurface;
using Xceed.Chart.Samples.Explorer.Series.HighLow;
using Xceed.Chart.Samples.Explorer.Series.Line;
using Xceed.Chart.Samples.Explorer.Series.MeshSurface;
using Xceed.Chart.Samples.Explorer.Series.Pie;
using Xceed.Chart.Samples.Explorer.Series.Point;
using Xceed.Chart.Samples.Explorer.Series.Radar;
using Xceed.Chart.Samples.Explorer.Series.Shape;
using Xceed.Chart.Samples.Explorer.Series.Stock;
using Xunit;

// The explorer's chart-type examples (025): each is created as MainForm creates it, on
// a cleared chart control, and shown, which raises the Load that sets up its chart. The key that
// Main sets is refused, so the test begins behind the licence check: the Licenser is given a
// licence object made without its constructor.
public class ExplorerChartTypesTests
{
	static ExplorerChartTypesTests()
	{
		ExplorerHost.Give();
	}

	// The series of the chart, of type T and each with data.
	static T[] All<T>(Chart chart, int count) where T : Xceed.Chart.Core.Series
	{
		Assert.Equal(count, chart.Series.Count);
		T[] series = new T[count];
		for (int i = 0; i < count; i++)
		{
			series[i] = Assert.IsAssignableFrom<T>(chart.Series[i]);
			Assert.True(series[i].Values.Count > 0, chart.Series[i].Name + " has no data");
		}
		return series;
	}

	static void BarModes(Chart chart, params MultiBarMode[] modes)
	{
		BarSeries[] bars = All<BarSeries>(chart, modes.Length);
		for (int i = 0; i < modes.Length; i++)
			Assert.Equal(modes[i], bars[i].MultiBarMode);
	}

	static void AreaModes(Chart chart, params MultiAreaMode[] modes)
	{
		AreaSeries[] areas = All<AreaSeries>(chart, modes.Length);
		for (int i = 0; i < modes.Length; i++)
			Assert.Equal(modes[i], areas[i].MultiAreaMode);
	}

	static void LineModes(Chart chart, params MultiLineMode[] modes)
	{
		LineSeries[] lines = All<LineSeries>(chart, modes.Length);
		for (int i = 0; i < modes.Length; i++)
			Assert.Equal(modes[i], lines[i].MultiLineMode);
	}

	// The series places its points by their X values, and the other data series is as long.
	static void WithXValues(XYScatterSeries series, DataSeries other)
	{
		Assert.True(series.UseXValues);
		Assert.Equal(series.Values.Count, series.XValues.Count);
		Assert.Equal(series.Values.Count, other.Count);
	}

	// Each day's high and low stand outside its open and close.
	static void Stock(StockSeries stock, CandleStyle style)
	{
		Assert.Equal(style, stock.CandleStyle);
		for (int i = 0; i < stock.Values.Count; i++)
		{
			Assert.True((double)stock.HighValues[i] >= Math.Max((double)stock.OpenValues[i], (double)stock.CloseValues[i]));
			Assert.True((double)stock.LowValues[i] <= Math.Min((double)stock.OpenValues[i], (double)stock.CloseValues[i]));
		}
	}

	// The one surface of the chart, of exactly type T, with elevations.
	static T Surface<T>(Chart chart) where T : GridSurfaceSeries
	{
		T surface = Assert.IsType<T>(Assert.Single(chart.Series));
		Assert.True(surface.Data.GridSizeX > 1 && surface.Data.GridSizeZ > 1);
		return surface;
	}

	static void Radars(Chart chart, PolarStyle style)
	{
		foreach (RadarSeries radar in All<RadarSeries>(chart, 2))
		{
			Assert.Equal(style, radar.Style);
			Assert.Equal(radar.Values.Count, radar.Labels.Count);
		}
	}

	// Picks an item of the example's stack mode combo box, as the user does.
	static void StackModeCombo(ExampleBaseUC uc, int index)
	{
		((ComboBox)uc.GetType().GetField("StackModeCombo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc)).SelectedIndex = index;
	}

	[Fact]
	public void EachChartTypeExampleShowsTheSeriesItNames()
	{
		var family = new System.Collections.Generic.Dictionary<Type, Action<ExampleBaseUC, Chart>>
		{
			{ typeof(StandardBar2DUC), (uc, c) => { BarModes(c, MultiBarMode.Series); Assert.Equal(0f, c.Depth); } },
			{ typeof(StandardBarUC), (uc, c) => { BarModes(c, MultiBarMode.Series); } },
			{ typeof(ClusterBarUC), (uc, c) => { BarModes(c, MultiBarMode.Series, MultiBarMode.Clustered, MultiBarMode.Clustered); } },
			{ typeof(StackedBarUC), (uc, c) =>
			{
				BarModes(c, MultiBarMode.Series, MultiBarMode.Stacked, MultiBarMode.Stacked);
				StackModeCombo(uc, 1);
				BarModes(c, MultiBarMode.Series, MultiBarMode.StackedPercent, MultiBarMode.StackedPercent);
			} },
			{ typeof(ManhattanBarUC), (uc, c) => { BarModes(c, MultiBarMode.Series, MultiBarMode.Series, MultiBarMode.Series, MultiBarMode.Series); } },
			{ typeof(HorizontalBarUC), (uc, c) => { BarModes(c, MultiBarMode.Series); Assert.Equal(PredefinedChartStyle.HorizontalLeft, c.PredefinedChartStyle); } },
			{ typeof(DualHorizontalBarUC), (uc, c) =>
			{
				BarModes(c, MultiBarMode.Series, MultiBarMode.Stacked);
				Assert.Equal(PredefinedChartStyle.HorizontalLeft, c.PredefinedChartStyle);
				foreach (double men in ((BarSeries)c.Series[0]).Values)
					Assert.True(men < 0);
			} },
			{ typeof(ClusterStackCombinationUC), (uc, c) => { BarModes(c, MultiBarMode.Series, MultiBarMode.Stacked, MultiBarMode.Clustered, MultiBarMode.Stacked); } },
			{ typeof(StandardLine2DUC), (uc, c) => { All<LineSeries>(c, 1); Assert.Equal(0f, c.Depth); } },
			{ typeof(StandardLineUC), (uc, c) => { All<LineSeries>(c, 1); } },
			{ typeof(MultiSeriesLineUC), (uc, c) => { All<LineSeries>(c, 3); } },
			{ typeof(OverlappedLineUC), (uc, c) => { LineModes(c, MultiLineMode.Series, MultiLineMode.Overlapped, MultiLineMode.Overlapped); } },
			{ typeof(StackedLineUC), (uc, c) =>
			{
				LineModes(c, MultiLineMode.Series, MultiLineMode.Stacked, MultiLineMode.Stacked);
				StackModeCombo(uc, 1);
				LineModes(c, MultiLineMode.Series, MultiLineMode.StackedPercent, MultiLineMode.StackedPercent);
			} },
			{ typeof(XYScatterLineUC), (uc, c) => { LineSeries line = All<LineSeries>(c, 1)[0]; WithXValues(line, line.XValues); } },
			{ typeof(XYZScatterLineUC), (uc, c) => { LineSeries line = All<LineSeries>(c, 1)[0]; Assert.True(line.UseZValues); WithXValues(line, line.ZValues); } },
			{ typeof(StandardArea2DUC), (uc, c) => { AreaModes(c, MultiAreaMode.Series); Assert.Equal(0f, c.Depth); } },
			{ typeof(StandardAreaUC), (uc, c) => { AreaModes(c, MultiAreaMode.Series); } },
			{ typeof(StackedAreaUC), (uc, c) =>
			{
				AreaModes(c, MultiAreaMode.Series, MultiAreaMode.Stacked, MultiAreaMode.Stacked);
				StackModeCombo(uc, 1);
				AreaModes(c, MultiAreaMode.Series, MultiAreaMode.StackedPercent, MultiAreaMode.StackedPercent);
			} },
			{ typeof(MultiSeriesAreaUC), (uc, c) => { AreaModes(c, MultiAreaMode.Series, MultiAreaMode.Series, MultiAreaMode.Series); } },
			{ typeof(XYScatterAreaUC), (uc, c) => { AreaSeries area = All<AreaSeries>(c, 1)[0]; WithXValues(area, area.XValues); } },
			{ typeof(StandardPieUC), (uc, c) => { All<PieSeries>(c, 1); } },
			{ typeof(ExplodedPieUC), (uc, c) =>
			{
				PieSeries pie = All<PieSeries>(c, 1)[0];
				Assert.Equal(pie.Values.Count, pie.Detachments.Count);
				Assert.Contains(pie.Detachments.ToArray(), d => (double)d > 0);
			} },
			{ typeof(SortedPieUC), (uc, c) =>
			{
				PieSeries pie = All<PieSeries>(c, 1)[0];
				for (int i = 1; i < pie.Values.Count; i++)
					Assert.True((double)pie.Values[i - 1] >= (double)pie.Values[i]);
			} },
			{ typeof(GroupedPieUC), (uc, c) =>
			{
				PieSeries pie = All<PieSeries>(c, 1)[0];
				Assert.Equal(6, pie.Values.Count);
				Assert.Equal("Others", pie.Labels[5]);
				Assert.Equal(6.0, (double)pie.Values[5]);
			} },
			{ typeof(MultiplePiesUC), (uc, c) =>
			{
				Assert.Equal(3, uc.m_ChartControl.Charts.Count);
				foreach (Chart chart in uc.m_ChartControl.Charts)
					All<PieSeries>(chart, 1);
			} },
			{ typeof(StandardPointUC), (uc, c) => { All<PointSeries>(c, 1); } },
			{ typeof(XYScatterPointUC), (uc, c) => { PointSeries point = All<PointSeries>(c, 1)[0]; WithXValues(point, point.XValues); } },
			{ typeof(XYZScatterPointUC), (uc, c) => { PointSeries point = All<PointSeries>(c, 1)[0]; Assert.True(point.UseZValues); WithXValues(point, point.ZValues); } },
			{ typeof(XYZMultiSeriesPointUC), (uc, c) =>
			{
				foreach (PointSeries point in All<PointSeries>(c, 3))
				{
					Assert.True(point.UseZValues);
					WithXValues(point, point.ZValues);
				}
			} },
			{ typeof(ShapeUC), (uc, c) => { ShapeSeries shape = All<ShapeSeries>(c, 1)[0]; Assert.Equal(shape.Values.Count, shape.YSizes.Count); } },
			{ typeof(ShapeHomeUC), (uc, c) => { foreach (ShapeSeries shape in All<ShapeSeries>(c, 3)) WithXValues(shape, shape.ZValues); } },
			{ typeof(ShapeBarsWithDifferentSizeUC), (uc, c) => { ShapeSeries shape = All<ShapeSeries>(c, 1)[0]; Assert.Equal(shape.Values.Count, shape.XSizes.Count); } },
			{ typeof(ShapeXYScatterBarsUC), (uc, c) => { ShapeSeries shape = All<ShapeSeries>(c, 1)[0]; WithXValues(shape, shape.XSizes); } },
			{ typeof(ShapeXYZScatterBarsUC), (uc, c) => { ShapeSeries shape = All<ShapeSeries>(c, 1)[0]; Assert.True(shape.UseZValues); WithXValues(shape, shape.ZValues); } },
			{ typeof(ShapeXYZScatterBubbleUC), (uc, c) => { ShapeSeries shape = All<ShapeSeries>(c, 1)[0]; Assert.Equal(PointStyle.Sphere, shape.Style); WithXValues(shape, shape.ZValues); } },
			{ typeof(StandardFloatBar2DUC), (uc, c) => { FloatBarSeries bar = All<FloatBarSeries>(c, 1)[0]; Assert.Equal(bar.Values.Count, bar.EndValues.Count); Assert.Equal(0f, c.Depth); } },
			{ typeof(StandardFloatBarUC), (uc, c) => { FloatBarSeries bar = All<FloatBarSeries>(c, 1)[0]; Assert.Equal(bar.Values.Count, bar.EndValues.Count); } },
			{ typeof(HorizontalFloatBarUC), (uc, c) => { All<FloatBarSeries>(c, 1); Assert.Equal(PredefinedChartStyle.HorizontalLeft, c.PredefinedChartStyle); } },
			{ typeof(StandardBubbleUC), (uc, c) => { BubbleSeries bubble = All<BubbleSeries>(c, 1)[0]; Assert.Equal(bubble.Values.Count, bubble.Sizes.Count); } },
			{ typeof(XYScatterBubbleUC), (uc, c) => { BubbleSeries bubble = All<BubbleSeries>(c, 1)[0]; WithXValues(bubble, bubble.Sizes); } },
			{ typeof(StockCandleUC), (uc, c) => { Stock(All<StockSeries>(c, 1)[0], CandleStyle.Bar); } },
			{ typeof(StockStickUC), (uc, c) => { Stock(All<StockSeries>(c, 1)[0], CandleStyle.Stick); } },
			{ typeof(StockDateTimeUC), (uc, c) =>
			{
				StockSeries stock = All<StockSeries>(c, 1)[0];
				Stock(stock, CandleStyle.Bar);
				WithXValues(stock, stock.CloseValues);
				Assert.Equal(AxisScaleMode.DateTime, c.Axis(StandardAxis.PrimaryX).ScaleMode);
			} },
			{ typeof(StandardHighLow2DUC), (uc, c) => { HighLowSeries highLow = All<HighLowSeries>(c, 1)[0]; Assert.Equal(highLow.Values.Count, highLow.LowValues.Count); Assert.Equal(0f, c.Depth); } },
			{ typeof(StandardHighLowUC), (uc, c) => { HighLowSeries highLow = All<HighLowSeries>(c, 1)[0]; Assert.Equal(highLow.Values.Count, highLow.LowValues.Count); } },
			{ typeof(AdvancedHighLowUC), (uc, c) => { HighLowSeries highLow = All<HighLowSeries>(c, 1)[0]; WithXValues(highLow, highLow.LowValues); } },
			{ typeof(StandardRadarUC), (uc, c) => { Radars(c, PolarStyle.Line); } },
			{ typeof(FilledAreaRadarUC), (uc, c) => { Radars(c, PolarStyle.Fill); } },
			{ typeof(GridSurfaceUC), (uc, c) => { Assert.Equal(SurfaceFillStyle.Zone, Surface<GridSurfaceSeries>(c).FillStyle); } },
			{ typeof(GridFrameUC), (uc, c) =>
			{
				GridSurfaceSeries surface = Surface<GridSurfaceSeries>(c);
				Assert.Equal(SurfaceFillStyle.None, surface.FillStyle);
				Assert.Equal(SurfaceFrameStyle.Contour, surface.FrameStyle);
			} },
			{ typeof(GridContourUC), (uc, c) => { Assert.True(Surface<GridSurfaceSeries>(c).DrawFlat); } },
			{ typeof(GridEmptyPointsUC), (uc, c) => { Assert.Equal(DBNull.Value, Surface<GridSurfaceSeries>(c).Data.GetValueY(10, 10)); } },
			{ typeof(GridFillEffectUC), (uc, c) => { Assert.Equal(SurfaceFillStyle.Uniform, Surface<GridSurfaceSeries>(c).FillStyle); } },
			{ typeof(MeshSurfaceUC), (uc, c) =>
			{
				MeshSurfaceData data = Surface<MeshSurfaceSeries>(c).Data;
				Assert.NotEqual(data.GetValueX(0, 0), data.GetValueX(0, 1));
			} },
			{ typeof(MeshIntersectedUC), (uc, c) =>
			{
				Assert.Equal(2, c.Series.Count);
				foreach (SeriesBase mesh in c.Series)
					Assert.Equal(SurfaceFillStyle.Uniform, Assert.IsType<MeshSurfaceSeries>(mesh).FillStyle);
			} },
			{ typeof(MeshEmptyPointsUC), (uc, c) => { Assert.Equal(DBNull.Value, Surface<MeshSurfaceSeries>(c).Data.GetValueY(7, 7)); } },
			{ typeof(MeshFillEffectUC), (uc, c) => { Assert.Equal(SurfaceFillStyle.Uniform, Surface<MeshSurfaceSeries>(c).FillStyle); } },
			{ typeof(ParetoUC), (uc, c) =>
			{
				Assert.Equal(2, c.Series.Count);
				BarSeries bar = Assert.IsType<BarSeries>(c.Series[0]);
				LineSeries line = Assert.IsType<LineSeries>(c.Series[1]);
				Assert.True(line.GetDisplayOnAxis((int)StandardAxis.Right));
				Assert.Equal(100.0, (double)line.Values[line.Values.Count - 1], 6);
				for (int i = 1; i < bar.Values.Count; i++)
					Assert.True((double)bar.Values[i - 1] >= (double)bar.Values[i]);
			} },
			{ typeof(FinancialChartUC), (uc, c) =>
			{
				Assert.Equal(2, c.Series.Count);
				BarSeries volume = Assert.IsType<BarSeries>(c.Series[0]);
				StockSeries stock = Assert.IsType<StockSeries>(c.Series[1]);
				Assert.True(volume.GetDisplayOnAxis((int)StandardAxis.Right));
				Assert.Equal(stock.Values.Count, volume.Values.Count);
			} },
		};

		ChartControl control = new ChartControl();
		using (Form form = new Form())
		{
			form.Controls.Add(control);
			form.Show();
			Application.ThreadException += ExplorerHost.Rethrow;
			try
			{
				foreach (var example in family)
				{
					// as MainForm's NavigationTreeView_AfterSelect does
					control.Clear();
					ExampleBaseUC uc = (ExampleBaseUC)Activator.CreateInstance(example.Key);
					uc.m_ChartControl = control;
					form.Controls.Add(uc);
					Application.DoEvents();
					example.Value(uc, control.Charts[0]);
					control.Refresh();
					form.Controls.Remove(uc);
					uc.Dispose();
				}
			}
			finally
			{
				Application.ThreadException -= ExplorerHost.Rethrow;
			}
		}
	}

}
