/*
 * Sets up the legend in Load. Three named bar series of five random values each fill its entries.
 * The first legend gets header and footer text, a visible smooth-edge backplane with a horizontal
 * gradient, and gray lines between entries.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Legend
{
	/// <summary>
	/// The legend of the control with a header, a footer, a filled backplane and a grid of entries.
	/// </summary>
	public class LegendGeneralUC : ExampleBaseUC
	{
		public LegendGeneralUC()
		{
			this.Load += new EventHandler(this.LegendGeneralUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the general legend settings: a header and a footer, a gradient backplane with a smooth edge, and grid lines between the entries, which list three bar series.";
		}

		private void LegendGeneralUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Legend");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			string[] names = { "North", "Center", "South" };
			Color[] colors = { Color.SteelBlue, Color.SeaGreen, Color.Goldenrod };
			for (int i = 0; i < names.Length; i++)
			{
				BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
				bar.Name = names[i];
				// Only the first series is set to Series mode; the other two are set to Clustered.
				bar.MultiBarMode = i == 0 ? MultiBarMode.Series : MultiBarMode.Clustered;
				bar.DataLabels.Mode = DataLabelsMode.None;
				bar.BarFillEffect.SetSolidColor(colors[i]);
				bar.Values.FillRandom(5);
			}

			Xceed.Chart.Core.Legend legend = m_ChartControl.Legends[0];
			legend.Header.Text = "Regions";
			legend.Footer.Text = "Sales in units";
			legend.Backplane.Visible = true;
			legend.Backplane.Style = BackplaneStyle.SmoothEdge;
			legend.Backplane.FillEffect.SetGradient(GradientStyle.Horizontal, GradientVariant.Variant1, Color.White, Color.LightSteelBlue);
			// Both line directions get the same gray, so the entries sit in an even grid.
			legend.Data.HorizontalLinesProps.Color = Color.Gray;
			legend.Data.VerticalLinesProps.Color = Color.Gray;
		}
	}
}
