/*
 * On Load, adds a bar series of twelve random values and puts the bottom axis on a dimension
 * scale, with ticks and labels every two data points.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Axes.Scaling
{
	/// <summary>
	/// The bottom axis on a dimension (category) scale, with a tick and a label every second bar.
	/// </summary>
	public class DimensionScaleUC : ExampleBaseUC
	{
		public DimensionScaleUC()
		{
			this.Load += new EventHandler(this.DimensionScaleUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the dimension scale: the bottom axis counts data points instead of values, with a tick between every two data points and a label on every second one.";
		}

		private void DimensionScaleUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Dimension Scale");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(12);

			Axis bottom = chart.Axis(StandardAxis.PrimaryX);
			bottom.ScaleMode = AxisScaleMode.Dimension;
			// Data points sit between ticks rather than on them; with 2 points per tick, the 12
			// bars fall into 6 tick intervals.
			bottom.DimensionScale.DisplayDataPointsBetweenTicks = true;
			bottom.DimensionScale.NumberOfDataPointsBetweenTicks = 2;
			// A label on every second data point, so 6 of the 12 bars get one.
			bottom.DimensionScale.NumberOfDataPointsBetweenLabels = 2;
		}
	}
}
