/*
 * Fills the background, the back wall and five bars with two-colour gradients in Load. Each bar
 * gets its own FillEffect, whose gradient style comes from the styles array, and is labelled with
 * that style's name.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.FillEffects
{
	/// <summary>
	/// Bars, back wall and background filled with two-colour gradients of different styles.
	/// </summary>
	public class GradientUC : ExampleBaseUC
	{
		public GradientUC()
		{
			this.Load += new EventHandler(this.GradientUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates gradient fills: the background has a diagonal gradient, the back wall a vertical one, and each bar a gradient of another style (horizontal, vertical, diagonal, from corner, from center).";
		}

		private void GradientUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Gradients");
			m_ChartControl.Background.FillEffect.SetGradient(GradientStyle.DiagonalUp, GradientVariant.Variant1, Color.White, Color.LightSteelBlue);

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.Wall(ChartWallType.Back).FillEffect.SetGradient(GradientStyle.Vertical, GradientVariant.Variant2, Color.White, Color.Wheat);

			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			// Per-point fill mode makes each bar draw with the FillEffect passed to it in Add,
			// instead of one fill for the whole series.
			bar.Appearance.FillMode = AppearanceFillMode.DataPoints;
			GradientStyle[] styles = { GradientStyle.Horizontal, GradientStyle.Vertical, GradientStyle.DiagonalUp, GradientStyle.FromCorner, GradientStyle.FromCenter };
			for (int i = 0; i < styles.Length; i++)
			{
				FillEffect fill = new FillEffect();
				fill.SetGradient(styles[i], GradientVariant.Variant1, Color.Navy, Color.LightSkyBlue);
				// Values rise by 4 from 10: 10, 14, 18, 22, 26. A new FillEffect is created for
				// every bar, so each keeps its own gradient style.
				bar.Add(10 + 4 * i, styles[i].ToString(), fill);
			}
		}
	}
}
