using System;
using System.Collections;
using System.Data;
using System.Drawing;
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

	// The indices of the data points of the series that the device drew somewhere.
	static ArrayList DrawnPoints(ChartControlBase control, Series series)
	{
		ArrayList found = new ArrayList();
		for (int x = 0; x < 400; x += 2)
			for (int y = 0; y < 300; y += 2)
			{
				EventSinkDescription hit = control.m_ChartControlScene.GetSelectedObject(x, y);
				if (hit.ObjectEventSink == series.Interactivity && !found.Contains(hit.ID))
					found.Add(hit.ID);
			}
		found.Sort();
		return found;
	}

	// The columns and rows the colour covers: left, top, right, bottom.
	static Rectangle Bounds(Bitmap bitmap, Color color)
	{
		int l = int.MaxValue, t = int.MaxValue, r = -1, b = -1;
		for (int x = 0; x < bitmap.Width; x++)
			for (int y = 0; y < bitmap.Height; y++)
				if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
				{
					l = Math.Min(l, x); t = Math.Min(t, y); r = Math.Max(r, x); b = Math.Max(b, y);
				}
		return r < 0 ? Rectangle.Empty : Rectangle.FromLTRB(l, t, r, b);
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
}
