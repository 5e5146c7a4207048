/*
 * On Load, builds one line series of eight random values and adds two translucent stripes over
 * value ranges of the primary Y axis. Each stripe is turned on for the back and left walls.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Axes.Attributes
{
	/// <summary>
	/// Axis stripes: coloured bands over value ranges of the left axis, shown on the walls.
	/// </summary>
	public class StripesUC : ExampleBaseUC
	{
		public StripesUC()
		{
			this.Load += new EventHandler(this.StripesUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates axis stripes: the left axis paints the range 20 to 40 in light green and the range 60 to 80 in light blue on the back and left walls.";
		}

		private void StripesUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Axis Stripes");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			LineSeries line = (LineSeries)chart.Series.Add(SeriesType.Line);
			line.DataLabels.Mode = DataLabelsMode.None;
			line.Values.FillRandomRange(8, 0, 100);

			Axis left = chart.Axis(StandardAxis.PrimaryY);
			// Add takes the range's begin and end values: 20 to 40 here, 60 to 80 below.
			AxisStripe low = left.Stripes.Add(20, 40);
			// An alpha of 120 out of 255 is about 47 percent opaque, so the stripe is translucent.
			low.FillEffect.SetSolidColor(Color.FromArgb(120, Color.LightGreen));
			// Wall visibility is switched per wall; both stripes use the same two walls.
			low.SetShowAtWall(ChartWallType.Back, true);
			low.SetShowAtWall(ChartWallType.Left, true);

			AxisStripe high = left.Stripes.Add(60, 80);
			high.FillEffect.SetSolidColor(Color.FromArgb(120, Color.LightBlue));
			high.SetShowAtWall(ChartWallType.Back, true);
			high.SetShowAtWall(ChartWallType.Left, true);
		}
	}
}
