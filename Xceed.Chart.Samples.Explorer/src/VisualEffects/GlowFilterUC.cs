/*
 * On load, adds five random royal blue bars under an orthogonal projection and attaches a glow
 * image filter to their fill effect, so every bar is drawn with the filter applied.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.Graphics2D.Renderer2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.VisualEffects
{
	/// <summary>
	/// Bars whose fill effect carries a glow filter.
	/// </summary>
	public class GlowFilterUC : ExampleBaseUC
	{
		public GlowFilterUC()
		{
			this.Load += new EventHandler(this.GlowFilterUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the glow image filter: the fill effect of the bars carries a glow filter, which draws a soft coloured halo around each bar.";
		}

		private void GlowFilterUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Glow filter");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			((ViewBase)chart.View).SetPredefinedProjection(PredefinedProjection.Orthogonal);
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(5);
			bar.BarFillEffect.SetSolidColor(Color.RoyalBlue);
			// The filter joins the fill's ImageFiltersCollection after the solid colour is set;
			// colour and filter are separate parts of the same fill effect.
			bar.BarFillEffect.ImageFiltersCollection.Add(new GlowFilter());
		}
	}
}
