/*
 * On load, shows five random royal blue bars under an orthogonal projection and attaches a
 * lighting image filter to their fill effect, so each bar is shaded by the filter.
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
	/// Bars whose fill effect carries a lighting filter.
	/// </summary>
	public class LightingFilterUC : ExampleBaseUC
	{
		public LightingFilterUC()
		{
			this.Load += new EventHandler(this.LightingFilterUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the lighting image filter: the fill effect of the bars carries a lighting filter, which shades each bar as if lit from its top left, so it looks embossed.";
		}

		private void LightingFilterUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Lighting filter");

			// An orthogonal projection shows each bar as one flat face, where the filter's shading
			// is plain to see.
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			((ViewBase)chart.View).SetPredefinedProjection(PredefinedProjection.Orthogonal);
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(5);
			bar.BarFillEffect.SetSolidColor(Color.RoyalBlue);
			// The filter is part of the series' fill effect, so it applies to every bar of the
			// series.
			bar.BarFillEffect.ImageFiltersCollection.Add(new LightingFilter());
		}
	}
}
