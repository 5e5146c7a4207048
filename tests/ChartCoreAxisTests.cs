using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xunit;

// The axes of a chart as the chart core joins them: the first chart of a chart control, its
// series and axes, drawn by the control's device into a bitmap, which sets the axes up.
public class ChartCoreAxisTests
{
	const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

	static double[] MajorTicks(Axis axis)
	{
		TypedArrayList ticks = (TypedArrayList)typeof(Axis).GetField("m_arrDisplayedMajorTicks", Members).GetValue(axis);
		double[] values = new double[ticks.Count];
		for (int i = 0; i < values.Length; i++)
			values[i] = Math.Round(Convert.ToDouble(ticks[i]), 6);
		return values;
	}

	static float Coordinate(Axis axis, double value)
	{
		return (float)typeof(Axis).GetMethod("GetValueCoordinate", Members).Invoke(axis, new object[] { value });
	}

	// each test has its own control, with the first chart of it
	readonly ChartControlBase control = new ChartControlBase(null);
	Chart chart { get { return control.Charts[0]; } }
	SceneGDI scene { get { return (SceneGDI)control.m_ChartControlScene; } }

	Series AddSeries(SeriesType type, params double[] values)
	{
		Series series = (Series)chart.Series.Add(type);
		foreach (double value in values)
			series.Add(value);
		return series;
	}

	Bitmap Render()
	{
		Bitmap bitmap = new Bitmap(400, 300);
		control.m_ChartControlScene.RenderToBitmap(bitmap);
		return bitmap;
	}

	// The values at the bottom and the top of the chart
	void AssertEnds(Axis axis, double bottom, double top)
	{
		Assert.Equal(bottom, axis.Ruler.CoordinateToValue(-chart.Height / 2), 3);
		Assert.Equal(top, axis.Ruler.CoordinateToValue(chart.Height / 2), 3);
	}

	static void FixRange(Axis axis, double min, double max)
	{
		axis.NumericScale.AutoMin = false;
		axis.NumericScale.AutoMax = false;
		axis.NumericScale.Min = min;
		axis.NumericScale.Max = max;
	}

	[Fact]
	public void NumericAxisTakesItsRangeAndTicksFromTheSeries()
	{
		AddSeries(SeriesType.Bar, 12, 47, 30);

		Render().Dispose();

		// 0..47 in at most 10 steps: step 5, the range rounded out to the last tick
		Assert.Equal(new double[] { 0, 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 }, MajorTicks(chart.Axis(StandardAxis.PrimaryY)));
	}

	[Fact]
	public void LogarithmicAxisPutsItsTicksOnPowersOfTheBase()
	{
		AddSeries(SeriesType.Line, 3, 70, 900);
		Axis left = chart.Axis(StandardAxis.PrimaryY);
		left.ScaleMode = AxisScaleMode.Logarithmic;

		Render().Dispose();

		// exponents 0.48..2.95 in steps of 0.5
		Assert.Equal(new double[] { 1, 3.162278, 10, 31.622777, 100, 316.227766, 1000 }, MajorTicks(left));
		Assert.Equal(-chart.Height / 2, Coordinate(left, 1), 3);
		Assert.Equal(chart.Height / 2, Coordinate(left, 1000), 3);
	}

	[Fact]
	public void DateTimeAxisTicksTheFirstDayOfEachMonth()
	{
		AddSeries(SeriesType.Line, new DateTime(2024, 1, 10).ToOADate(), new DateTime(2024, 3, 20).ToOADate());
		Axis left = chart.Axis(StandardAxis.PrimaryY);
		left.ScaleMode = AxisScaleMode.DateTime;
		left.DateTimeScale.MajorTickMode = MajorTickModeDateTime.Months;

		Render().Dispose();

		Assert.Equal(new double[] { new DateTime(2024, 1, 1).ToOADate(), new DateTime(2024, 2, 1).ToOADate(),
			new DateTime(2024, 3, 1).ToOADate(), new DateTime(2024, 4, 1).ToOADate() }, MajorTicks(left));
		Assert.Equal(chart.Height / 2, Coordinate(left, new DateTime(2024, 4, 1).ToOADate()), 3);
	}

	[Fact]
	public void DimensionAxisFramesEachCategoryWithTicks()
	{
		AddSeries(SeriesType.Bar, 5, 8, 2, 9);

		Render().Dispose();

		Axis bottom = chart.Axis(StandardAxis.PrimaryX);
		Assert.Equal(new double[] { -0.5, 0.5, 1.5, 2.5, 3.5 }, MajorTicks(bottom));
		// four equal slots across the chart's width
		Assert.Equal(-chart.Width / 2 + chart.Width / 8, Coordinate(bottom, 0), 3);
	}

	[Fact]
	public void FixedRangeOverridesTheData()
	{
		AddSeries(SeriesType.Bar, 12, 47, 30);
		Axis left = chart.Axis(StandardAxis.PrimaryY);
		FixRange(left, -20, 80);

		Render().Dispose();

		Assert.Equal(new double[] { -20, 0, 20, 40, 60, 80 }, MajorTicks(left));
		AssertEnds(left, -20, 80);
	}

	[Fact]
	public void ValueMapsToTheChartAndBack()
	{
		AddSeries(SeriesType.Bar, 12, 47, 30);
		Axis left = chart.Axis(StandardAxis.PrimaryY);

		Render().Dispose();

		// 0..50 over the chart's height of 55, centred on 0
		float coordinate = Coordinate(left, 30);
		Assert.Equal(5.5f, coordinate, 3);
		Assert.Equal(30, left.Ruler.CoordinateToValue(coordinate), 3);
	}

	[Fact]
	public void PagedRulerShowsTheCurrentPage()
	{
		AddSeries(SeriesType.Bar, 12, 47, 30);
		Axis left = chart.Axis(StandardAxis.PrimaryY);
		FixRange(left, 0, 100);
		left.Ruler.PagingMode = RulerPagingMode.FixedPageCount;
		left.Ruler.PageCount = 5;
		left.Ruler.CurrentPageIndex = 2;

		Render().Dispose();

		AssertEnds(left, 40, 60);
	}

	[Fact]
	public void CustomAxisCarriesTheSecondSeries()
	{
		AddSeries(SeriesType.Line, 10, 20, 15);
		Series second = AddSeries(SeriesType.Line, 100, 200, 150);
		Axis custom = chart.Axes.AddCustomAxis(AxisOrientation.Y, AxisPredefinedPosition.LeftFront);
		custom.PositionOffset = -10;
		second.DisplayOnAxis(StandardAxis.PrimaryY, false);
		second.DisplayOnAxis(custom.AxisId, true);

		using (Bitmap bitmap = Render())
		{
			Assert.Equal(new double[] { 10, 12, 14, 16, 18, 20 }, MajorTicks(chart.Axis(StandardAxis.PrimaryY)));
			Assert.Equal(new double[] { 100, 120, 140, 160, 180, 200 }, MajorTicks(chart.Axis(custom.AxisId)));
			// its line stands 10 to the left of the left axis
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel((int)Math.Round(scene.ModelScaleX(-chart.Width / 2 - 10)), (int)scene.ModelScaleY(0)).ToArgb());
		}
	}

	[Fact]
	public void ConstLineAndStripeAreDrawnAtTheirValues()
	{
		Axis left = chart.Axis(StandardAxis.PrimaryY);
		FixRange(left, 0, 100);
		AxisConstLine line = left.ConstLines.Add();
		line.Value = 60;
		line.LineProperties.Color = Color.Red;
		left.Stripes.Add(20, 40).FillEffect.SetSolidColor(Color.Blue);

		using (Bitmap bitmap = Render())
		{
			int x = (int)scene.ModelScaleX(0);
			Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(x, (int)scene.ModelScaleY(Coordinate(left, 30))).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(x, (int)Math.Round(scene.ModelScaleY(Coordinate(left, 60)))).ToArgb());
			Assert.NotEqual(Color.Blue.ToArgb(), bitmap.GetPixel(x, (int)scene.ModelScaleY(Coordinate(left, 50))).ToArgb());
		}
	}

	[Fact]
	public void CustomLabelIsDrawnAtItsOffsetWithALineToTheAxis()
	{
		Axis left = chart.Axis(StandardAxis.PrimaryY);
		FixRange(left, 0, 100);
		AxisLabel label = left.CustomLabels.Add();
		label.Value = 30;
		label.Text = "X";
		label.Offset = 10;
		label.TextProps.FillEffect.SetSolidColor(Color.Red);

		using (Bitmap bitmap = Render())
		{
			// the label's origin is 10 to the right of the axis at the value 30
			int x = (int)scene.ModelScaleX(-chart.Width / 2 + 10), y = (int)Math.Round(scene.ModelScaleY(Coordinate(left, 30)));
			int red = 0;
			for (int i = 0; i < 15; i++)
				for (int j = 0; j < 15; j++)
					if (bitmap.GetPixel(x + i, y + j).R > 150 && bitmap.GetPixel(x + i, y + j).G < 100)
						red++;
			Assert.NotEqual(0, red);
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel((int)scene.ModelScaleX(-chart.Width / 2 + 5), y).ToArgb());
		}
	}

	[Fact]
	public void PolarConstLineIsARingAroundTheCentre()
	{
		PolarSeries series = (PolarSeries)chart.Series.Add(SeriesType.Polar);
		series.AddPolar(20, 0);
		series.AddPolar(100, 90);
		Axis polar = chart.Axis(StandardAxis.Polar);
		AxisConstLine line = polar.ConstLines.Add();
		line.Value = 55;
		line.LineProperties.Color = Color.Red;

		using (Bitmap bitmap = Render())
		{
			Vector radius = (Vector)typeof(PolarAxis).GetMethod("GetValueVector", Members).Invoke(polar, new object[] { 55.0, 0.0 });
			Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel((int)Math.Round(scene.ModelScaleX(-radius.x)), (int)scene.ModelScaleY(0)).ToArgb());
		}
	}

	[Fact]
	public void PolarAngleLabelsStandAroundTheRingAtEachStep()
	{
		PolarSeries series = (PolarSeries)chart.Series.Add(SeriesType.Polar);
		series.AddPolar(20, 0);
		PolarAxis polar = (PolarAxis)chart.Axis(StandardAxis.Polar);
		polar.AngleStep = 0;
		System.Threading.Tasks.Task<Bitmap> render = System.Threading.Tasks.Task.Run(() => Render());
		Assert.True(render.Wait(60000), "a step of zero never ends the labels");
		polar.AngleStep = 180;

		using (Bitmap without = render.Result)
		using (Bitmap with = Render())
		{
			// the labels of 0 and 180 degrees, right and left of the centre, hit (but for their glyphs' edges) as the axis
			Rectangle labels = Changed(without, with);
			int centreX = (int)scene.ModelScaleX(0), centreY = (int)scene.ModelScaleY(0);
			Assert.True(labels.Left < centreX - 50 && labels.Right > centreX + 50 && Math.Abs(labels.Top + labels.Height / 2 - centreY) < 20, "labels at " + labels);
			int changed = 0, axis = 0;
			for (int x = labels.Left; x < labels.Right; x++)
				for (int y = labels.Top; y < labels.Bottom; y++)
					if (without.GetPixel(x, y) != with.GetPixel(x, y))
					{
						changed++;
						if (Owner(scene.GetSelectedObject(x, y)) == polar)
							axis++;
					}
			Assert.True(axis > changed * 9 / 10, axis + " of " + changed + " label pixels hit the axis");
		}
	}

	// The rules the jobs rest on

	[Fact]
	public void RulerInvertsAndKeepsItsPageInsideTheScale()
	{
		AddSeries(SeriesType.Line, 12, 47, 30);
		Axis left = chart.Axis(StandardAxis.PrimaryY);
		left.Ruler.Inverted = true;

		Render().Dispose();

		// the scale's minimum, rounded down to 10, stands at the top
		Assert.Equal(chart.Height / 2, Coordinate(left, 10), 3);
		Assert.Equal(10, left.Ruler.CoordinateToValue(chart.Height / 2), 3);

		left.Ruler.Inverted = false;
		FixRange(left, 0, 100);
		left.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
		left.Ruler.PageSize = 30;
		left.Ruler.CurrentPageMode = RulerCurrentPageMode.BeginValue;
		left.Ruler.CurrentPageBeginValue = 85;

		Render().Dispose();

		// a page that would run past the end is the last page
		AssertEnds(left, 70, 100);
	}

	[Fact]
	public void ScaleEndsFollowRoundingAndFixedSidesAndLogarithmsNeedPositiveValues()
	{
		AddSeries(SeriesType.Line, 12, 47, 30);
		Axis left = chart.Axis(StandardAxis.PrimaryY);
		left.NumericScale.RoundToTickMin = false;
		left.NumericScale.RoundToTickMax = false;

		Render().Dispose();

		Assert.Equal(new double[] { 15, 20, 25, 30, 35, 40, 45 }, MajorTicks(left));
		AssertEnds(left, 12, 47);

		// a fixed minimum above the data: the scale runs from the data's maximum up to it
		left.NumericScale.AutoMin = false;
		left.NumericScale.Min = 60;

		Render().Dispose();

		AssertEnds(left, 47, 60);

		AddSeries(SeriesType.Line, 0, 5);
		left.ScaleMode = AxisScaleMode.Logarithmic;

		Render().Dispose();

		Assert.Empty(MajorTicks(left));
	}

	[Fact]
	public void ConstLinesAndStripesStopAtTheScale()
	{
		Axis left = chart.Axis(StandardAxis.PrimaryY);
		FixRange(left, 0, 100);
		Axis bottom = chart.Axis(StandardAxis.PrimaryX);
		bottom.ScaleMode = AxisScaleMode.Numeric;
		FixRange(bottom, 0, 10);
		left.Stripes.Add(80, 150).FillEffect.SetSolidColor(Color.Blue);
		AxisConstLine outside = left.ConstLines.Add();
		outside.Value = 107;
		outside.LineProperties.Color = Color.Red;
		AxisConstLine part = left.ConstLines.Add();
		part.Value = 50;
		part.LineProperties.Color = Color.Red;
		part.EnableBeginEnd = true;
		part.BeginValue = 5;
		part.EndValue = 10;
		part.BeginEndAxis = (int)StandardAxis.PrimaryX;

		using (Bitmap bitmap = Render())
		{
			int x = (int)scene.ModelScaleX(Coordinate(bottom, 2.5));
			Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(x, (int)scene.ModelScaleY(Coordinate(left, 99))).ToArgb());
			Assert.NotEqual(Color.Blue.ToArgb(), bitmap.GetPixel(x, (int)scene.ModelScaleY(Coordinate(left, 104))).ToArgb());
			Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(x, (int)Math.Round(scene.ModelScaleY(Coordinate(left, 107)))).ToArgb());
			int y = (int)Math.Round(scene.ModelScaleY(Coordinate(left, 50)));
			Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel((int)scene.ModelScaleX(Coordinate(bottom, 7.5)), y).ToArgb());
		}
	}

	[Fact]
	public void CustomAxesGetNewIdsAndShareTheRangeOfASharedSeries()
	{
		Assert.Throws<ArgumentException>(() => chart.Axes.AddCustomAxis(AxisOrientation.Depth, AxisPredefinedPosition.BottomRight));
		Assert.Throws<ArgumentException>(() => chart.Axes.RemoveCustomAxis((int)StandardAxis.Depth));
		Assert.Throws<ArgumentException>(() => chart.Axes.RemoveCustomAxis((int)StandardAxis.Polar));

		Axis first = chart.Axes.AddCustomAxis(AxisOrientation.Y, AxisPredefinedPosition.FrontRight);
		chart.Axes.RemoveCustomAxis(first.AxisId);
		Assert.Null(chart.Axis(first.AxisId));
		Axis custom = chart.Axes.AddCustomAxis(AxisOrientation.Y, AxisPredefinedPosition.FrontRight);
		Assert.Equal(first.AxisId + 1, custom.AxisId);

		// the second series shows on both axes, so each axis spans both series
		AddSeries(SeriesType.Line, 10, 20);
		AddSeries(SeriesType.Line, 100, 200).DisplayOnAxis(custom.AxisId, true);

		Render().Dispose();

		Assert.Equal(MajorTicks(custom), MajorTicks(chart.Axis(StandardAxis.PrimaryY)));
		Assert.Equal(new double[] { 0, 20, 40, 60, 80, 100, 120, 140, 160, 180, 200 }, MajorTicks(custom));
	}

	static object Owner(EventSinkDescription hit)
	{
		ObjectDescription description = new ObjectDescription();
		if (hit.ObjectEventSink != null)
			hit.ObjectEventSink.GetObjectDescription(hit.ID, ref description);
		return description.m_Object;
	}

	[Fact]
	public void AxisLabelsHitTestAsTheirAxis()
	{
		AddSeries(SeriesType.Line, 10, 20, 15);
		Axis left = chart.Axis(StandardAxis.PrimaryY), bottom = chart.Axis(StandardAxis.PrimaryX);

		Render().Dispose();

		// Left of the left axis, just under the tick of 14, lie its label and the background;
		// under the bottom axis, just right of the middle of category 1, the bottom axis's label.
		int axisX = (int)scene.ModelScaleX(-chart.Width / 2), y = (int)Math.Round(scene.ModelScaleY(Coordinate(left, 14))) + 3;
		int axisY = (int)scene.ModelScaleY(-chart.Height / 2), x = (int)Math.Round(scene.ModelScaleX(Coordinate(bottom, 1))) + 1;
		var owners = new List<object>();
		for (int i = 0; i < axisX - 3; i++)
			owners.Add(Owner(control.m_ChartControlScene.GetSelectedObject(i, y)));
		Assert.Contains(left, owners);
		Assert.DoesNotContain(chart.Series[0], owners);
		owners.Clear();
		for (int j = axisY + 3; j < 300; j++)
			owners.Add(Owner(control.m_ChartControlScene.GetSelectedObject(x, j)));
		Assert.Contains(bottom, owners);
		Assert.DoesNotContain(chart.Series[0], owners);
	}

	// The rectangles the device (the fixture's when none) recorded for the axis's texts: its
	// labels when it has no title.
	List<RectangleF> LabelAreas(Axis axis, object device = null)
	{
		var rects = new List<RectangleF>();
		foreach (object[] area in (ArrayList)typeof(GraphicsDeviceBase).GetField("m_Areas", Members).GetValue(device ?? scene))
			if (area[3] == null && Owner(new EventSinkDescription { ObjectEventSink = (IObjectEventSink)area[1], ID = (int)area[2] }) == axis)
				rects.Add((RectangleF)area[0]);
		return rects;
	}

	[Fact]
	public void AxisLabelsStandBesideTheirAxisLevelWithTheirTicks()
	{
		AddSeries(SeriesType.Bar, 12000, 47000, 30000, 88000);
		Axis left = chart.Axis(StandardAxis.PrimaryY), right = chart.Axis(StandardAxis.Right), bottom = chart.Axis(StandardAxis.PrimaryX);
		right.Visible = true;
		FixRange(right, 0, 10);

		Render().Dispose();

		float leftX = scene.ModelScaleX(-chart.Width / 2), rightX = scene.ModelScaleX(chart.Width / 2), bottomY = scene.ModelScaleY(-chart.Height / 2);
		Assert.Equal(MajorTicks(left).Length, LabelAreas(left).Count);
		foreach (RectangleF label in LabelAreas(left))
		{
			Assert.True(label.Right <= leftX, label + " crosses the axis at " + leftX);
			Assert.Contains(MajorTicks(left), tick => Math.Abs(scene.ModelScaleY(Coordinate(left, tick)) - (label.Top + label.Height / 2)) < 1);
		}
		Assert.NotEmpty(LabelAreas(right));
		foreach (RectangleF label in LabelAreas(right))
			Assert.True(label.Left >= rightX, label + " crosses the axis at " + rightX);
		Assert.Equal(4, LabelAreas(bottom).Count);
		foreach (RectangleF label in LabelAreas(bottom))
		{
			Assert.True(label.Top >= bottomY);
			Assert.Contains(new[] { 0.0, 1, 2, 3 }, category => Math.Abs(scene.ModelScaleX(Coordinate(bottom, category)) - (label.Left + label.Width / 2)) < 1);
		}
	}

	// The smallest rectangle that holds every pixel that differs between two pictures.
	static Rectangle Changed(Bitmap before, Bitmap after)
	{
		int left = after.Width, top = after.Height, right = 0, bottom = 0;
		for (int y = 0; y < after.Height; y++)
			for (int x = 0; x < after.Width; x++)
				if (before.GetPixel(x, y) != after.GetPixel(x, y))
				{
					left = Math.Min(left, x);
					top = Math.Min(top, y);
					right = Math.Max(right, x + 1);
					bottom = Math.Max(bottom, y + 1);
				}
		return Rectangle.FromLTRB(left, top, right, bottom);
	}

	[Fact]
	public void AxisTitlesStandBeyondTheirLabelsInsideTheControl()
	{
		using (var form = new System.Windows.Forms.Form())
		{
			var chartControl = new Xceed.Chart.ChartControl(false) { Size = new Size(600, 400) };
			form.Controls.Add(chartControl);
			form.Show();
			Chart first = chartControl.Charts[0];
			Series bars = (Series)first.Series.Add(SeriesType.Bar);
			foreach (double value in new double[] { 12000, 47000, 30000, 88000 })
				bars.Values.Add(value);
			Axis left = first.Axis(StandardAxis.PrimaryY), bottom = first.Axis(StandardAxis.PrimaryX);
			var device = chartControl.m_BaseControl.m_ChartControlScene;
			Func<Bitmap> picture = () => { var bitmap = new Bitmap(600, 400); device.RenderToBitmap(bitmap); return bitmap; };

			Bitmap plain = picture();
			float labelsBottom = LabelAreas(bottom, device).Max(r => r.Bottom), labelsLeft = LabelAreas(left, device).Min(r => r.Left);
			bottom.Title = "Quarter";
			Bitmap bottomTitled = picture();
			left.Title = "Revenue";
			Rectangle bottomTitle = Changed(plain, bottomTitled), leftTitle = Changed(bottomTitled, picture());

			Assert.True(bottomTitle.Height > 0 && bottomTitle.Top > labelsBottom && bottomTitle.Bottom < 400, "bottom title at " + bottomTitle + ", labels end at " + labelsBottom);
			Assert.True(leftTitle.Width > 0 && leftTitle.Right <= labelsLeft, "left title at " + leftTitle + ", labels begin at " + labelsLeft);
		}
	}

	// The first area of an image map that holds the point, as a browser finds it.
	static string AreaAt(string map, int x, int y)
	{
		foreach (Match area in Regex.Matches(map, "<area shape=\"(\\w+)\" coords=\"([^\"]*)\"[^>]*>"))
		{
			float[] c = Array.ConvertAll(area.Groups[2].Value.Split(','), float.Parse);
			using (var path = new GraphicsPath())
			{
				if (area.Groups[1].Value == "rect")
					path.AddRectangle(RectangleF.FromLTRB(c[0], c[1], c[2], c[3]));
				else
					for (int i = 0; i + 3 < c.Length; i += 2)
						path.AddLine(c[i], c[i + 1], c[i + 2], c[i + 3]);
				if (path.IsVisible(x, y))
					return area.Value;
			}
		}
		return null;
	}

	[Fact]
	public void EmptyPlotAreaIsTheBackWallOnScreenAndInTheImageMap()
	{
		AddSeries(SeriesType.Bar, 10, 20, 30, 40, 25);
		Axis left = chart.Axis(StandardAxis.PrimaryY), bottom = chart.Axis(StandardAxis.PrimaryX);

		Render().Dispose();

		// above the first bar, between the top two grid lines
		double[] ticks = MajorTicks(left);
		int x = (int)scene.ModelScaleX(Coordinate(bottom, 0)), y = (int)scene.ModelScaleY(Coordinate(left, (ticks[ticks.Length - 1] + ticks[ticks.Length - 2]) / 2));
		Assert.Same(chart.Series[0], Owner(scene.GetSelectedObject(x, (int)scene.ModelScaleY(Coordinate(left, 5)))));
		Assert.Same(chart.Wall(ChartWallType.Back), Owner(scene.GetSelectedObject(x, y)));
		var html = new StringWriter();
		scene.GenerateImageMap(new HTMLMapContext("map", "image", new Size(400, 300), 0, new System.Web.UI.HtmlTextWriter(html),
			ChartElement.Wall | ChartElement.Axis, "post(PostbackEventArguments)", true));
		Assert.Contains("post(32,0,", AreaAt(html.ToString(), x, y));
	}

	[Fact]
	public void PointsInsideAPolarRingOffTheSeriesAreNotTheSeries()
	{
		PolarSeries series = (PolarSeries)chart.Series.Add(SeriesType.Polar);
		series.Style = PolarStyle.Fill;
		series.PolarFillEffect = new FillEffect(Color.Red);
		series.DataLabels.Mode = DataLabelsMode.None;
		for (int angle = 0; angle < 360; angle += 90)
			series.AddPolar(angle % 180 == 0 ? 30 : 20, angle);
		FixRange(chart.Axis(StandardAxis.Polar), 0, 30);

		using (Bitmap bitmap = Render())
		{
			// along the diagonal from the centre: the series where its fill is, not the series
			// where a ring's inside is blank all around
			int centreX = (int)scene.ModelScaleX(0), centreY = (int)scene.ModelScaleY(0), blank = 0, filled = 0;
			for (int d = 0; d < Math.Min(centreY, 150) - 3; d++)
			{
				Color pixel = bitmap.GetPixel(centreX + d, centreY - d);
				object owner = Owner(scene.GetSelectedObject(centreX + d, centreY - d));
				if (pixel.ToArgb() == Color.Red.ToArgb())
				{
					filled++;
					Assert.Same(series, owner);
				}
				bool plain = true;
				for (int i = -3; i <= 3; i++)
					for (int j = -3; j <= 3; j++)
						plain &= bitmap.GetPixel(centreX + d + i, centreY - d + j) == pixel;
				if (plain && pixel.ToArgb() != Color.Red.ToArgb())
				{
					blank++;
					Assert.NotSame(series, owner);
				}
			}
			Assert.True(blank > 10 && filled > 10);
		}
	}

	[Fact]
	public void LogarithmicAxisWithManualTicksSpansThemFromTheFirstRender()
	{
		AddSeries(SeriesType.Line, 10, 50);
		Axis left = chart.Axis(StandardAxis.PrimaryY);
		left.ScaleMode = AxisScaleMode.Logarithmic;
		left.LogarithmicScale.MajorTickMode = MajorTickModeLogarithmic.Manual;
		((TypedArrayList)typeof(Axis).GetField("m_arrManualMajorTicks", Members).GetValue(left)).AddRange(new[] { 1.0, 10.0, 100.0 });

		Render().Dispose();
		AssertEnds(left, 1, 100);
		Render().Dispose();
		AssertEnds(left, 1, 100);
	}
}
