/*
 * On Load, adds a bar series on the primary Y axis and a line series moved to the right axis. It
 * then gives each vertical axis's ruler its own slice of the chart height.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Axes.Ruler
{
	/// <summary>
	/// Two series sharing the chart height: each vertical axis uses only part of it.
	/// </summary>
	public class RulerSizeUC : ExampleBaseUC
	{
		public RulerSizeUC()
		{
			this.Load += new EventHandler(this.RulerSizeUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the size of an axis ruler: the left axis spans the lower 45 percent of the chart height and the right axis the upper 45 percent, so the two series are drawn one above the other.";
		}

		private void RulerSizeUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Ruler Size");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(8);

			LineSeries line = (LineSeries)chart.Series.Add(SeriesType.Line);
			line.DataLabels.Mode = DataLabelsMode.None;
			line.Values.FillRandom(8);
			// The line series is taken off the primary Y axis and put on the right axis, which is
			// made visible below.
			line.DisplayOnAxis(StandardAxis.PrimaryY, false);
			line.DisplayOnAxis(StandardAxis.Right, true);

			Axis left = chart.Axis(StandardAxis.PrimaryY);
			// The ranges 0 to 45 and 55 to 100 percent leave a gap of 10 percent between the two
			// rulers, with the bars below the line.
			left.Ruler.PositionStartPercent = 0;
			left.Ruler.PositionEndPercent = 45;

			Axis right = chart.Axis(StandardAxis.Right);
			right.Visible = true;
			right.Ruler.PositionStartPercent = 55;
			right.Ruler.PositionEndPercent = 100;
		}
	}
}
