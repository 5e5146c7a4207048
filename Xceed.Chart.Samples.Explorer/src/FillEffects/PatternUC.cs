/*
 * Fills the back wall with a small grid hatch and five bars with one hatch each in Load. Every bar
 * gets a fresh FillEffect set to its HatchStyle in dark blue and light yellow, and is labelled
 * with the hatch name from ToString.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.FillEffects
{
	/// <summary>
	/// Bars and back wall filled with hatch patterns.
	/// </summary>
	public class PatternUC : ExampleBaseUC
	{
		public PatternUC()
		{
			this.Load += new EventHandler(this.PatternUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates pattern fills: each bar is filled with another hatch pattern in two colours, and the back wall with a light grid pattern.";
		}

		private void PatternUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Patterns");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.Wall(ChartWallType.Back).FillEffect.SetPattern(HatchStyle.SmallGrid, Color.Gainsboro, Color.White);

			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			// Per-point fill mode is what makes the FillEffect given to each Add call show on its
			// own bar.
			bar.Appearance.FillMode = AppearanceFillMode.DataPoints;
			HatchStyle[] hatches = { HatchStyle.DiagonalCross, HatchStyle.Divot, HatchStyle.Weave, HatchStyle.ZigZag, HatchStyle.Sphere };
			for (int i = 0; i < hatches.Length; i++)
			{
				FillEffect fill = new FillEffect();
				fill.SetPattern(hatches[i], Color.DarkBlue, Color.LightYellow);
				// Bar values are 10, 14, 18, 22 and 26, rising by 4 from left to right.
				bar.Add(10 + 4 * i, hatches[i].ToString(), fill);
			}
		}
	}
}
