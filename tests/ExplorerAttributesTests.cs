/*
 * Runs every explorer attribute example in turn and checks one chart setting for each, through a
 * table that maps the example's type to its check. The static constructor calls ExplorerHost.Give
 * once before any test runs. Each example is then created from its type, shown through
 * ExplorerHost.Show, checked against the chart control it holds, and redrawn before its form is
 * disposed. The small helpers read the first chart's axes and first series; two of them use
 * reflection to reach private axis members, to read the displayed ticks and to map values to
 * screen points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.Graphics2D.Renderer2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Samples.Explorer;
using Xceed.Chart.Samples.Explorer.Axes.Attributes;
using Xceed.Chart.Samples.Explorer.Axes.General;
using Xceed.Chart.Samples.Explorer.Axes.Ruler;
using Xceed.Chart.Samples.Explorer.Axes.Scaling;
using Xceed.Chart.Samples.Explorer.BackgroundFrame;
using Xceed.Chart.Samples.Explorer.FillEffects;
using Xceed.Chart.Samples.Explorer.SeriesAttributes;
using Xceed.Chart.Samples.Explorer.TextsAndLabels;
using Xceed.Chart.Samples.Explorer.VisualEffects;
using Xceed.Chart.Samples.Explorer.VisualInterface;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xunit;
using ExplorerChart = Xceed.Chart.Samples.Explorer.Chart;
using ExplorerLegend = Xceed.Chart.Samples.Explorer.Legend;

// The explorer's attribute examples (axes, labels, legend, frames, fill and visual effects,
// interface components): each is created as MainForm creates it, shown on a chart control
// behind the licence check, and must leave on the chart the attribute its name says.
public class ExplorerAttributesTests
{
	static ExplorerAttributesTests()
	{
		ExplorerHost.Give();
	}

	/// <summary>
	/// Shorthands for the first chart's primary axes and its first series, cast to the type the
	/// checks need; a wrong cast throws and fails that example.
	/// </summary>
	static Axis Y(ChartControl c) { return c.Charts[0].Axis(StandardAxis.PrimaryY); }
	static Axis X(ChartControl c) { return c.Charts[0].Axis(StandardAxis.PrimaryX); }
	static Xceed.Chart.Core.Series S(ChartControl c) { return (Xceed.Chart.Core.Series)c.Charts[0].Series[0]; }
	static BarSeries Bar(ChartControl c) { return (BarSeries)c.Charts[0].Series[0]; }
	static FillEffectType PointFill(ChartControl c, int i) { return ((FillEffect)S(c).Appearance.FillEffects[i]).Type; }
	static ImageFilterType BarFilter(ChartControl c) { return ((Filter)Bar(c).BarFillEffect.ImageFiltersCollection[0]).GetFilterType(); }
	/// <summary>
	/// Reads the axis's private list of displayed major ticks and rounds each to 6 decimals, so
	/// ticks with tiny floating-point error still equal exact values such as 100.
	/// </summary>
	static double[] MajorTicks(Axis axis)
	{
		TypedArrayList ticks = (TypedArrayList)typeof(Axis).GetField("m_arrDisplayedMajorTicks", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(axis);
		double[] values = new double[ticks.Count];
		for (int i = 0; i < values.Length; i++)
			values[i] = Math.Round(Convert.ToDouble(ticks[i]), 6);
		return values;
	}
	// The data point hit at the category's centre and the value's height, found through the
	// axes' coordinates and the chart's conversion to the viewport.
	static int DataPointAt(ChartControl c, double category, double value)
	{
		MethodInfo coordinate = typeof(Axis).GetMethod("GetValueCoordinate", BindingFlags.Instance | BindingFlags.NonPublic);
		// The category and value become model coordinates on the X and Y axes with depth 0. The
		// chart then maps that point to viewport pixels for the hit test, and the assertion fails
		// if it cannot.
		Vector model = new Vector((float)coordinate.Invoke(X(c), new object[] { category }), (float)coordinate.Invoke(Y(c), new object[] { value }), 0);
		Vector viewport = new Vector();
		Assert.True(c.Charts[0].ConvertModelToViewportCoordinate(model, ref viewport));
		return c.HitTest((int)viewport.x, (int)viewport.y).DataPointIndex;
	}
	/// <summary>
	/// Returns the first direct child of type T, without searching deeper, or null when there is
	/// none.
	/// </summary>
	static T Child<T>(Control uc) where T : Control
	{
		foreach (Control control in uc.Controls)
			if (control is T)
				return (T)control;
		return null;
	}

	/// <summary>
	/// Each check gets the shown example and its chart. Most assert one property, such as series
	/// 1's alpha of 128 or the second chart in the stacked-charts example; some first work the
	/// example's own controls or refresh it.
	/// </summary>
	static readonly Dictionary<Type, Action<ExampleBaseUC, ChartControl>> Family = new Dictionary<Type, Action<ExampleBaseUC, ChartControl>>
	{
		{ typeof(SeriesAttribsDataLabelsUC), (uc, c) => Assert.Equal(DataLabelsMode.Every, S(c).DataLabels.Mode) },
		{ typeof(SeriesAttribsMarkersUC), (uc, c) => Assert.True(S(c).Markers.Visible) },
		{ typeof(SeriesAttribsLegendUC), (uc, c) => Assert.Equal(SeriesLegendMode.DataPoints, S(c).Legend.Mode) },
		{ typeof(SeriesAttribsAppearanceUC), (uc, c) => Assert.Equal(new object[] { 10.0, 20.0, 30.0, 25.0, 29.0 }, Bar(c).Values.ToArray()) },
		{ typeof(AxisGridlinesUC), (uc, c) => Assert.True(Y(c).GetMajorShowAtWall(ChartWallType.Back) && Y(c).GetMinorShowAtWall(ChartWallType.Back)) },
		{ typeof(AxisPositionUC), (uc, c) => Assert.Equal(AxisPredefinedPosition.FrontRight, Y(c).PredefinedPosition) },
		{ typeof(ConstLinesUC), (uc, c) => Assert.Equal(50.0, Y(c).ConstLines[0].Value) },
		{ typeof(StripesUC), (uc, c) => Assert.Equal(40.0, Y(c).Stripes[0].To) },
		{ typeof(CustomLabelsUC), (uc, c) => Assert.Equal("Target", Y(c).CustomLabels[1].Text) },
		{ typeof(RulerSizeUC), (uc, c) => Assert.Equal(45, Y(c).Ruler.PositionEndPercent) },
		{ typeof(DimensionScaleUC), (uc, c) => Assert.Equal(2, X(c).DimensionScale.NumberOfDataPointsBetweenTicks) },
		{ typeof(NumericScaleUC), (uc, c) => Assert.Equal(MajorTickModeNumeric.CustomStep, Y(c).NumericScale.MajorTickMode) },
		{ typeof(LogarithmicScaleUC), (uc, c) =>
			{
				// the bars rise from the least value, 1, so the scale is valid and ticks the powers of ten
				c.Refresh();
				Assert.Equal(AxisScaleMode.Logarithmic, Y(c).ScaleMode);
				Assert.Equal(new double[] { 1, 10, 100, 1000, 10000, 100000 }, MajorTicks(Y(c)));
				// At category 1 a hit at value 10 lands on point 1 and a hit at 100 does not, so
				// that bar ends between 10 and 100; point 4 reaches past 1000.
				Assert.Equal(1, DataPointAt(c, 1, 10));
				Assert.NotEqual(1, DataPointAt(c, 1, 100));
				Assert.Equal(4, DataPointAt(c, 4, 1000));
			} },
		{ typeof(DateTimeScaleUC), (uc, c) => Assert.Equal(AxisScaleMode.DateTime, X(c).ScaleMode) },
		{ typeof(Xceed.Chart.Samples.Explorer.Walls.WallsGeneralUC), (uc, c) => Assert.Equal(FillEffectType.Gradient, c.Charts[0].Wall(ChartWallType.Back).FillEffect.Type) },
		{ typeof(ExplorerLegend.LegendGeneralUC), (uc, c) => Assert.Equal("Regions", c.Legends[0].Header.Text) },
		{ typeof(ExplorerLegend.LegendPositioningUC), (uc, c) =>
			{
				// The combo's index comes from the enum's number, so this relies on the combo
				// listing styles in PredefinedLegendStyle order.
				Child<ComboBox>(uc).SelectedIndex = (int)PredefinedLegendStyle.Bottom;
				Assert.Equal(VertAlign.Bottom, c.Legends[0].VertAlign);
			} },
		{ typeof(LabelGeneralUC), (uc, c) => Assert.Equal(2, c.Labels.Count) },
		{ typeof(XMLFormattedTextUC), (uc, c) => Assert.Equal(TextType.XMLFormatted, c.Labels[0].TextProps.TextType) },
		{ typeof(ExplorerChart.FitMarginModeUC), (uc, c) => Assert.Equal(new RectangleF(5, 15, 90, 80), c.Charts[0].Margins) },
		{ typeof(ExplorerChart.StretchMarginModeUC), (uc, c) => Assert.Equal(MarginMode.Stretch, c.Charts[0].MarginMode) },
		{ typeof(ExplorerChart.StretchMarginStackChartsUC), (uc, c) => Assert.Equal(MarginMode.Stretch, c.Charts.GetAt(1).MarginMode) },
		{ typeof(StandardBackgroundFrameUC), (uc, c) => Assert.Equal(FrameBevelStyle.Sunken, c.Background.StandardFrame.InnerStyle) },
		{ typeof(SolidColorUC), (uc, c) => Assert.Equal(FillEffectType.SolidColor, PointFill(c, 4)) },
		{ typeof(GradientUC), (uc, c) => Assert.Equal(FillEffectType.Gradient, PointFill(c, 0)) },
		{ typeof(ImageUC), (uc, c) => Assert.Equal(FillEffectType.Image, Bar(c).BarFillEffect.Type) },
		{ typeof(PatternUC), (uc, c) => Assert.Equal(FillEffectType.Pattern, PointFill(c, 0)) },
		{ typeof(AdvancedGradientUC), (uc, c) => Assert.Equal(FillEffectType.AdvancedGradient, Bar(c).BarFillEffect.Type) },
		{ typeof(AntialiasingGeneralUC), (uc, c) => Assert.True(c.Settings.EnableAntialiasing && c.Settings.RenderDevice == RenderDevice.OpenGL) },
		{ typeof(AlphaBlendingUC), (uc, c) => Assert.Equal(128, ((AreaSeries)c.Charts[0].Series[1]).AreaFillEffect.Color.A) },
		{ typeof(JitteringGeneralUC), (uc, c) => Assert.True(c.Settings.EnableJittering) },
		{ typeof(LightingFilterUC), (uc, c) => Assert.Equal(ImageFilterType.Lighting, BarFilter(c)) },
		{ typeof(BevelAndEmbossFilterUC), (uc, c) => Assert.Equal(ImageFilterType.BevelAndEmboss, BarFilter(c)) },
		{ typeof(GlowFilterUC), (uc, c) => Assert.Equal(ImageFilterType.Glow, BarFilter(c)) },
		{ typeof(ChartGridUC), (uc, c) => Assert.Same(c, Child<ChartGridControl>(uc).ChartControl) },
		{ typeof(ChartGridCustomizedUC), (uc, c) => Assert.Equal(DataSeriesMask.Values | DataSeriesMask.Labels,
			Child<ChartGridControl>(uc).DataSeriesGrid.IncludedSeries) },
		{ typeof(ChartToolbarUC), (uc, c) =>
			{
				ToolbarConfig tbc = new ToolbarConfig();
				uc.GetToolbarConfig(tbc);
				// A fresh ToolbarConfig must come back from GetToolbarConfig with every group flag
				// set.
				Assert.True(tbc.bSaveAndExport && tbc.bLoadAndEdit && tbc.bInterctivity && tbc.bCameraAndLights
					&& tbc.bResizeChart && tbc.bActiveChart && tbc.bBackgroundAndFrame && tbc.bChangeDevice);
			} },
	};


	[Fact]
	public void EachAttributeExampleSetsTheAttributeItNames()
	{
		foreach (KeyValuePair<Type, Action<ExampleBaseUC, ChartControl>> example in Family)
		{
			// As MainForm does: the example made from its type, given the control, then shown,
			// which raises its Load.
			ExampleBaseUC uc = (ExampleBaseUC)Activator.CreateInstance(example.Key);
			// The using disposes the form even when a check throws, so a failure leaves no window
			// open.
			using (Form form = ExplorerHost.Show(uc))
			{
				ChartControl chart = uc.m_ChartControl;
				try
				{
					example.Value(uc, chart);
				}
				catch (Exception e)
				{
					// Wraps any failure with the example's type name, keeping the original as the
					// inner exception, so the failing table entry is named; the loop stops at the
					// first failure.
					throw new Exception(example.Key.Name + ": " + e.Message, e);
				}
				// Redrawing after the check means a rendering error from the example's settings
				// also fails the test.
				chart.Refresh();
			}
		}
	}
}
