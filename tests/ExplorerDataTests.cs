using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.Samples.Explorer;
using Xceed.Chart.Samples.Explorer.CoordinateTransformations;
using Xceed.Chart.Samples.Explorer.DataManipulation.Binding;
using Xceed.Chart.Samples.Explorer.DataManipulation.EmptyDataPoints;
using Xceed.Chart.Samples.Explorer.DataManipulation.Exporting;
using Xceed.Chart.Samples.Explorer.DataManipulation.Functions;
using Xceed.Chart.Samples.Explorer.DataManipulation.General;
using Xceed.Chart.Samples.Explorer.DataManipulation.Importing;
using Xceed.Chart.Samples.Explorer.Interactivity;
using Xceed.Chart.Samples.Explorer.Printing;
using Xceed.Chart.Samples.Explorer.RealTimeCharts;
using Xunit;
using ExplorerChart = Xceed.Chart.Samples.Explorer.Chart;

// The explorer's data manipulation, function, coordinate, real time, interactivity and printing
// examples, each made as MainForm makes it and loaded on a control behind the licence check (the
// Licenser is given a licence object made without its constructor, in tests only).
public class ExplorerDataTests
{
	static ExplorerDataTests()
	{
		ExplorerHost.Give();
	}

	// As NavigationTreeView_AfterSelect: the example made from its type, handed the chart
	// control, and shown beside it, which raises its Load.
	static T Load<T>(out Form form) where T : ExampleBaseUC
	{
		ExampleBaseUC uc = (ExampleBaseUC)Activator.CreateInstance(typeof(T));
		form = new Form();
		form.Size = new Size(640, 480);
		uc.m_ChartControl = new ChartControl();
		uc.m_ChartControl.Dock = DockStyle.Fill;
		uc.Dock = DockStyle.Right;
		form.Controls.Add(uc.m_ChartControl);
		form.Controls.Add(uc);
		form.Show();
		Application.DoEvents();
		Assert.NotEqual("", uc.GetDescription());
		return (T)uc;
	}

	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	static void Mouse(Control control, string method, Point point)
	{
		typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
	}

	static void Tick(Timer timer)
	{
		typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer, new object[] { EventArgs.Empty });
	}

	static double[] Doubles(DataSeries series)
	{
		double[] values = new double[series.Count];
		for (int i = 0; i < values.Length; i++)
			values[i] = Convert.ToDouble(series[i]);
		return values;
	}

	[Fact]
	public void EachExampleOfTheFamilyGivesItsResult()
	{
		Form form;

		// Data manipulation, general: the bars are 5 75 45 15 85 55 25 95 (65 35).
		FindingDataUC finding = Load<FindingDataUC>(out form);
		Assert.Equal(0, finding.m_nFoundIndex);
		Field<ComboBox>(finding, "FindCombo").SelectedIndex = 1;
		Assert.Equal(7, finding.m_nFoundIndex);
		Field<ComboBox>(finding, "FindCombo").SelectedIndex = 2;
		Assert.Equal(2, finding.m_nFoundIndex);
		BarSeries bar = (BarSeries)finding.m_ChartControl.Charts[0].Series[0];
		Assert.Equal(Color.Red.ToArgb(), ((FillEffect)bar.Appearance.FillEffects[2]).Color.ToArgb());
		form.Dispose();

		FilteringDataUC filtering = Load<FilteringDataUC>(out form);
		Assert.Equal(new int[] { 1, 4, 5, 7, 8 }, Array.FindAll(new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, filtering.m_Subset.Contains));
		Field<ComboBox>(filtering, "CompareCombo").SelectedIndex = (int)CompareMethod.Less;
		Assert.True(filtering.m_Subset.Contains(0) && !filtering.m_Subset.Contains(1));
		form.Dispose();

		SortingDataUC sorting = Load<SortingDataUC>(out form);
		Assert.Equal(new double[] { 5, 15, 45, 55, 75, 85 }, Doubles(sorting.m_Bar.Values));
		Assert.Equal("Grapes", sorting.m_Bar.Labels[1]);
		Field<ComboBox>(sorting, "OrderCombo").SelectedIndex = 1;
		Assert.Equal(new double[] { 85, 75, 55, 45, 15, 5 }, Doubles(sorting.m_Bar.Values));
		Assert.Equal("Cherries", sorting.m_Bar.Labels[0]);
		form.Dispose();

		EvaluatingDataUC evaluating = Load<EvaluatingDataUC>(out form);
		Assert.Equal(5, evaluating.m_dResult);
		Field<ComboBox>(evaluating, "FormulaCombo").SelectedItem = "AVE";
		Assert.Equal(50, evaluating.m_dResult);
		form.Dispose();

		// Importing, exporting, binding.
		ImportingFromDataReaderUC reader = Load<ImportingFromDataReaderUC>(out form);
		Assert.Equal(new double[] { 42, 27, 65, 38 }, Doubles(reader.m_Bar.Values));
		Assert.Equal("Plums", reader.m_Bar.Labels[2]);
		form.Dispose();

		ImportingFromDataTableAndDataViewUC table = Load<ImportingFromDataTableAndDataViewUC>(out form);
		Assert.Equal(5, table.m_Bar.Values.Count);
		Field<ComboBox>(table, "SourceCombo").SelectedIndex = 1;
		Assert.Equal(new double[] { 42, 51, 65 }, Doubles(table.m_Bar.Values));
		Assert.Equal("Lemons", table.m_Bar.Labels[1]);
		form.Dispose();

		ExportingToDataTableUC exporting = Load<ExportingToDataTableUC>(out form);
		Assert.Equal(4, exporting.m_Table.Rows.Count);
		Assert.Equal(new object[] { "Plums", 65.0 }, exporting.m_Table.Rows[2].ItemArray);
		form.Dispose();

		BindingToDataAdapterUC binding = Load<BindingToDataAdapterUC>(out form);
		Assert.Equal(new double[] { 42, 27, 65 }, Doubles(binding.m_Bar.Values));
		binding.m_DataSet.Tables[0].Rows.Add(new object[] { "Grapes", 38 });
		Assert.Equal(new double[] { 42, 27, 65, 38 }, Doubles(binding.m_Bar.Values));
		Assert.Equal("Grapes", binding.m_Bar.Labels[3]);
		form.Dispose();

		// The empty values at 2 and 3 lie between 35 and 50.
		EmptyDataPointsValuesUC empty = Load<EmptyDataPointsValuesUC>(out form);
		Assert.Equal(DBNull.Value, empty.m_Line.Values.GetValueForIndex(2));
		Field<ComboBox>(empty, "ValueModeCombo").SelectedIndex = (int)EmptyDataPointsValueMode.Average;
		Assert.Equal(40, Convert.ToDouble(empty.m_Line.Values.GetValueForIndex(2)), 6);
		Field<ComboBox>(empty, "ValueModeCombo").SelectedIndex = (int)EmptyDataPointsValueMode.CustomValue;
		Assert.Equal(10.0, empty.m_Line.Values.GetValueForIndex(3));
		form.Dispose();
	}

	// Each function gives a result series (or a constant line for a single value) beside its
	// source; the moving average and the sum are checked against the source.
	[Fact]
	public void FunctionExamplesShowTheResultOfEachFunction()
	{
		Type[] types = { typeof(BasicFunctionsUC), typeof(AverageMedianMinMaxUC), typeof(SumElementsUC),
			typeof(GeneralPurpose1UC), typeof(GeneralPurpose2UC), typeof(MovingAveragesUC), typeof(MomentumsUC),
			typeof(BollingerBandsUC), typeof(DirectionalMovementUC), typeof(OtherFinancialUC) };
		MethodInfo load = typeof(ExplorerDataTests).GetMethod("Load", BindingFlags.NonPublic | BindingFlags.Static);
		foreach (Type type in types)
		{
			object[] args = { null };
			ExampleBaseUC uc = (ExampleBaseUC)load.MakeGenericMethod(type).Invoke(null, args);
			FunctionExample example = Field<FunctionExample>(uc, "m_Example");
			Xceed.Chart.Core.Chart chart = uc.m_ChartControl.Charts[0];
			int sources = chart.Series.Count - example.m_Results.Count;
			for (int i = 0; i < example.FunctionCombo.Items.Count; i++)
			{
				example.FunctionCombo.SelectedIndex = i;
				int formulas = ((string)example.FunctionCombo.SelectedItem).Split('|').Length;
				Assert.Equal(formulas, example.m_Results.Count + chart.Axis(StandardAxis.PrimaryY).ConstLines.Count);
				Assert.Equal(sources + example.m_Results.Count, chart.Series.Count);
				foreach (LineSeries result in example.m_Results)
					Assert.Contains(result.Values.ToArray(), v => v is double);
			}
			((Form)args[0]).Dispose();
		}

		Form form;
		MovingAveragesUC averages = Load<MovingAveragesUC>(out form);
		double[] source = Doubles(((LineSeries)averages.m_ChartControl.Charts[0].Series[0]).Values);
		LineSeries sma = (LineSeries)averages.m_Example.m_Results[0];
		Assert.Equal(DBNull.Value, sma.Values[3]);
		Assert.Equal((source[0] + source[1] + source[2] + source[3] + source[4]) / 5, (double)sma.Values[4], 6);
		form.Dispose();

		SumElementsUC sum = Load<SumElementsUC>(out form);
		double total = 0;
		foreach (double value in Doubles(((LineSeries)sum.m_ChartControl.Charts[0].Series[0]).Values))
			total += value;
		Assert.Equal(total, sum.m_ChartControl.Charts[0].Axis(StandardAxis.PrimaryY).ConstLines[0].Value, 6);
		form.Dispose();
	}

	[Fact]
	public void CoordinatesRealTimeInteractivityAndPrintingExamplesDoTheirJob()
	{
		Form form;

		// A point in scale values goes to the viewport, higher values higher up; the mouse at that
		// point gives the values back.
		ScaleToViewportUC toViewport = Load<ScaleToViewportUC>(out form);
		Point point = toViewport.m_ViewportPoint;
		Assert.True(toViewport.m_ChartControl.ClientRectangle.Contains(point));
		Field<NumericUpDown>(toViewport, "YValueUpDown").Value = 80;
		Assert.True(toViewport.m_ViewportPoint.Y < point.Y);
		form.Dispose();

		ViewportToScaleUC toScale = Load<ViewportToScaleUC>(out form);
		Mouse(toScale.m_ChartControl, "OnMouseMove", point);
		Assert.Equal(4, toScale.m_dXValue, 0);
		Assert.Equal(50, toScale.m_dYValue, 0);
		form.Dispose();

		// Real time: one tick adds a point; the waves keep their length and scroll.
		RealTimeConstLineUC realTime = Load<RealTimeConstLineUC>(out form);
		Assert.True(realTime.m_Timer.Enabled);
		Tick(realTime.m_Timer);
		Assert.Equal(2, realTime.m_Line.Values.Count);
		Assert.Equal((double)realTime.m_Line.Values[1], realTime.m_ConstLine.Value);
		realTime.DisconnectFromControlEvents();
		Assert.False(realTime.m_Timer.Enabled);
		form.Dispose();

		WavesUC waves = Load<WavesUC>(out form);
		object second = waves.m_Waves[0].Values[1];
		Tick(waves.m_Timer);
		Assert.Equal(60, waves.m_Waves[0].Values.Count);
		Assert.Equal(second, waves.m_Waves[0].Values[0]);
		waves.DisconnectFromControlEvents();
		Assert.False(waves.m_Timer.Enabled);
		form.Dispose();

		// Real time 2 and 3: a tick adds a value to each series, up to 50 values.
		ExplorerChart.StretchMarginModeUC stretch = Load<ExplorerChart.StretchMarginModeUC>(out form);
		Assert.True(stretch.m_Timer.Enabled);
		int count = stretch.m_Line.Values.Count;
		Tick(stretch.m_Timer);
		Assert.Equal(count + 1, stretch.m_Line.Values.Count);
		stretch.DisconnectFromControlEvents();
		Assert.False(stretch.m_Timer.Enabled);
		form.Dispose();

		ExplorerChart.StretchMarginStackChartsUC stack = Load<ExplorerChart.StretchMarginStackChartsUC>(out form);
		for (int i = 0; i < 31; i++)
			Tick(stack.m_Timer);
		Assert.Equal(50, stack.m_Price.Values.Count);
		Assert.Equal(50, stack.m_Volume.Values.Count);
		stack.DisconnectFromControlEvents();
		Assert.False(stack.m_Timer.Enabled);
		form.Dispose();

		// Interactivity: each example turns on its tool or its events.
		DragOperationsUC drag = Load<DragOperationsUC>(out form);
		Assert.IsType<TrackballDragOperation>(drag.m_ChartControl.InteractivityOperations[0]);
		Field<ComboBox>(drag, "OperationCombo").SelectedIndex = 1;
		Assert.IsType<ZoomDragOperation>(Assert.Single(drag.m_ChartControl.InteractivityOperations));
		drag.DisconnectFromControlEvents();
		Assert.Empty(drag.m_ChartControl.InteractivityOperations);
		form.Dispose();

		MouseEventsUC mouse = Load<MouseEventsUC>(out form);
		Mouse(mouse.m_ChartControl, "OnMouseDown", new Point(20, 30));
		Assert.Matches("^Mouse down \\(Left\\) at 20, 30\r\nElement: \\w+$", Field<Label>(mouse, "EventLabel").Text);
		form.Dispose();

		TooltipsAndCursorUC tooltips = Load<TooltipsAndCursorUC>(out form);
		Assert.Equal("Pears: 35", tooltips.m_Bar.Interactivity.GetTooltipText(1));
		Assert.Equal(Cursors.Cross, tooltips.m_Bar.Interactivity.GetCursor(1));
		form.Dispose();

		DataZoomToolUC zoom = Load<DataZoomToolUC>(out form);
		Assert.IsType<DataZoomTool>(Assert.Single(zoom.m_ChartControl.InteractivityOperations));
		form.Dispose();

		DataPanToolUC pan = Load<DataPanToolUC>(out form);
		Assert.IsType<DataPanTool>(Assert.Single(pan.m_ChartControl.InteractivityOperations));
		Assert.Equal(RulerPagingMode.FixedPageSize, pan.m_ChartControl.Charts[0].Axis(StandardAxis.PrimaryX).Ruler.PagingMode);
		form.Dispose();

		// The cursor reports the values under the pressed mouse, inside the axes' ranges.
		DataCursorToolUC cursor = Load<DataCursorToolUC>(out form);
		Control chartControl = cursor.m_ChartControl;
		Mouse(chartControl, "OnMouseDown", new Point(chartControl.Width / 2, chartControl.Height / 2));
		Mouse(chartControl, "OnMouseUp", new Point(chartControl.Width / 2, chartControl.Height / 2));
		Assert.InRange(cursor.m_Cursor.HorizontalValue, 0.5, 18.5);
		Assert.InRange(cursor.m_Cursor.VerticalValue, 10, 90);
		Assert.StartsWith("X: ", Field<Label>(cursor, "ValuesLabel").Text);
		form.Dispose();

		PrintingGeneralUC printing = Load<PrintingGeneralUC>(out form);
		Field<CheckBox>(printing, "LandscapeCheck").Checked = true;
		Field<CheckBox>(printing, "GrayScaleCheck").Checked = true;
		Assert.True(printing.m_ChartControl.PrintManager.Landscape && printing.m_ChartControl.PrintManager.PrintGrayScale);
		form.Dispose();
	}
}
