/*
 * On load, adds six random bars and gives three chart walls their own look: a vertical gradient on
 * the back wall, a solid fill on the left wall, and a thicker tan floor with a saddle brown
 * border.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Walls
{
	/// <summary>
	/// The chart walls with their own fills, widths and borders.
	/// </summary>
	public class WallsGeneralUC : ExampleBaseUC
	{
		public WallsGeneralUC()
		{
			this.Load += new EventHandler(this.WallsGeneralUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the chart walls: the back wall has a gradient fill, the left wall a solid fill and the floor a thicker solid fill with a dark border.";
		}

		private void WallsGeneralUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Chart Walls");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(6);

			ChartWall back = chart.Wall(ChartWallType.Back);
			// Each wall is made visible explicitly before it is styled, so its fill shows whatever
			// visibility the wall had by default.
			back.Visible = true;
			back.FillEffect.SetGradient(GradientStyle.Vertical, GradientVariant.Variant1, Color.LightSteelBlue, Color.White);

			ChartWall left = chart.Wall(ChartWallType.Left);
			left.Visible = true;
			left.FillEffect.SetSolidColor(Color.Lavender);

			ChartWall floor = chart.Wall(ChartWallType.Floor);
			floor.Visible = true;
			// Width 3 makes the floor thicker than the other walls, which keep their own width.
			floor.Width = 3;
			floor.FillEffect.SetSolidColor(Color.Tan);
			floor.Border.Color = Color.SaddleBrown;
		}
	}
}
