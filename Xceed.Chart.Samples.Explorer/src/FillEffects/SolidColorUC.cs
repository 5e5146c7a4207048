/*
 * Fills five bars with solid colours in Load and varies their material. A predefined light scheme
 * lights the chart, and bar i gets a gray specular colour of 60 * i per channel and a shininess of
 * 32 * i. Each bar is labelled with its colour's name.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.FillEffects
{
	/// <summary>
	/// Bars filled with solid colours whose materials differ in specular colour and shininess.
	/// </summary>
	public class SolidColorUC : ExampleBaseUC
	{
		public SolidColorUC()
		{
			this.Load += new EventHandler(this.SolidColorUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates solid colour fills and materials: each bar is filled with a solid colour, and its material gets a growing white specular highlight and shininess from left to right, seen when the chart is lit.";
		}

		private void SolidColorUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Solid Colors and Materials");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.LightModel.SetPredefinedScheme(LightScheme.Softness);
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Appearance.FillMode = AppearanceFillMode.DataPoints;

			Color[] colors = { Color.Crimson, Color.DarkOrange, Color.Gold, Color.SeaGreen, Color.RoyalBlue };
			for (int i = 0; i < colors.Length; i++)
			{
				FillEffect fill = new FillEffect();
				fill.SetSolidColor(colors[i]);
				// Channels run 0, 60, 120, 180 and 240, so the first bar's specular colour is
				// black. A sixth colour would give 300, past the 0 to 255 range that
				// Color.FromArgb accepts, and the call would throw ArgumentException.
				fill.Specular = Color.FromArgb(255, 60 * i, 60 * i, 60 * i);
				fill.Shininess = 32 * i;
				// Values run 10, 15, 20, 25 and 30, and shininess runs 0 to 128.
				bar.Add(10 + 5 * i, colors[i].Name, fill);
			}
		}
	}
}
