/*
 * Sets up the constant lines example on Load: one bar series of random values, then two constant
 * lines on the primary Y axis and one on the primary X axis.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Axes.Attributes
{
	/// <summary>
	/// Constant lines on the axes: a line marking a target value and a plane across the chart.
	/// </summary>
	public class ConstLinesUC : ExampleBaseUC
	{
		public ConstLinesUC()
		{
			this.Load += new EventHandler(this.ConstLinesUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates axis constant lines: the left axis has a red line at the value 50 and a semi-transparent plane at the value 80; the bottom axis has a line at the third category.";
		}

		private void ConstLinesUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Axis Constant Lines");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			// Six random values in the range 10 to 100, so the line at 50 and the plane at 80 fall
			// within the data range.
			bar.Values.FillRandomRange(6, 10, 100);

			Axis left = chart.Axis(StandardAxis.PrimaryY);
			AxisConstLine line = left.ConstLines.Add();
			line.Value = 50;
			line.Style = ConstLineStyle.Line;
			line.LineProperties.Color = Color.Red;
			line.LineProperties.Width = 2;

			AxisConstLine plane = left.ConstLines.Add();
			plane.Value = 80;
			plane.Style = ConstLineStyle.Plane;
			// An alpha of 100 out of 255 leaves the plane about 39 percent opaque.
			plane.FillEffect.SetSolidColor(Color.FromArgb(100, Color.SteelBlue));

			AxisConstLine category = chart.Axis(StandardAxis.PrimaryX).ConstLines.Add();
			// Category values count from zero, so 2 marks the third bar; no Style is set for this
			// line.
			category.Value = 2;
			category.LineProperties.Color = Color.DarkGreen;
		}
	}
}
