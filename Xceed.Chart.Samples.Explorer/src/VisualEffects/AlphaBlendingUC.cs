/*
 * Builds an alpha blending sample when the control loads: a half-transparent back wall, an opaque
 * orange bar series and a half-transparent blue area series on the same chart, so the bars stay
 * visible through the area.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.VisualEffects
{
	/// <summary>
	/// A semi-transparent area in front of a bar series, which shows through it.
	/// </summary>
	public class AlphaBlendingUC : ExampleBaseUC
	{
		public AlphaBlendingUC()
		{
			this.Load += new EventHandler(this.AlphaBlendingUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates alpha blending: the area series in front is filled with a half-transparent colour, so the bars behind it show through; the back wall is half transparent as well.";
		}

		private void AlphaBlendingUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Alpha Blending");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			// Alpha 128 of 255 makes the wall about half opaque; the colour channels come from
			// LightSteelBlue.
			chart.Wall(ChartWallType.Back).FillEffect.SetSolidColor(Color.FromArgb(128, Color.LightSteelBlue));

			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.BarFillEffect.SetSolidColor(Color.DarkOrange);
			bar.Values.FillRandomRange(8, 20, 100);

			AreaSeries area = (AreaSeries)chart.Series.Add(SeriesType.Area);
			area.DataLabels.Mode = DataLabelsMode.None;
			// Same alpha as the wall: only the area's fill is see-through, and the bars' fill
			// stays fully opaque.
			area.AreaFillEffect.SetSolidColor(Color.FromArgb(128, Color.RoyalBlue));
			area.Values.FillRandomRange(8, 20, 100);
		}
	}
}
