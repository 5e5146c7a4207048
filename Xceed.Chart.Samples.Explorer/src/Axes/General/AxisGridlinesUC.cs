/*
 * On Load, fills one bar series with six random values and styles the grid lines of both primary
 * axes. For each kind of grid line it chooses the walls the lines appear on.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Axes.General
{
	/// <summary>
	/// Major and minor grid lines of the left axis, shown on the back and left walls.
	/// </summary>
	public class AxisGridlinesUC : ExampleBaseUC
	{
		public AxisGridlinesUC()
		{
			this.Load += new EventHandler(this.AxisGridlinesUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates axis grid lines: the left axis draws solid major grid lines and dotted minor grid lines on the back and left walls; the bottom axis draws its major grid lines on the floor.";
		}

		private void AxisGridlinesUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Axis Grid Lines");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(6);

			Axis left = chart.Axis(StandardAxis.PrimaryY);
			left.MajorGridLine.Color = Color.SteelBlue;
			left.MajorGridLine.Pattern = LinePattern.Solid;
			// One minor tick between majors gives the minor grid lines their positions: one dotted
			// line between each pair of solid major lines.
			left.NumericScale.MinorTickCount = 1;
			left.MinorGridLine.Color = Color.LightSteelBlue;
			left.MinorGridLine.Pattern = LinePattern.Dot;
			// Major and minor lines have separate wall switches, so both kinds are turned on for
			// the back and left walls.
			left.SetMajorShowAtWall(ChartWallType.Back, true);
			left.SetMajorShowAtWall(ChartWallType.Left, true);
			left.SetMinorShowAtWall(ChartWallType.Back, true);
			left.SetMinorShowAtWall(ChartWallType.Left, true);

			Axis bottom = chart.Axis(StandardAxis.PrimaryX);
			bottom.MajorGridLine.Color = Color.Gray;
			// The bottom axis draws only its major lines, and only on the floor.
			bottom.SetMajorShowAtWall(ChartWallType.Floor, true);
		}
	}
}
