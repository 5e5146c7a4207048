/*
 * On load, adds five random bars with a solid royal blue fill and attaches a bevel and emboss
 * image filter to that fill, under an orthogonal projection so the bars face the viewer flat.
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
	/// Bars whose fill effect carries a bevel and emboss filter.
	/// </summary>
	public class BevelAndEmbossFilterUC : ExampleBaseUC
	{
		public BevelAndEmbossFilterUC()
		{
			this.Load += new EventHandler(this.BevelAndEmbossFilterUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the bevel and emboss image filter: the fill effect of the bars carries a bevel and emboss filter, which raises the edges of each bar with a light and a dark bevel.";
		}

		private void BevelAndEmbossFilterUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Bevel and Emboss filter");

			// The view is cast to ViewBase to reach SetPredefinedProjection; a flat front view
			// shows the filtered face of each bar directly.
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			((ViewBase)chart.View).SetPredefinedProjection(PredefinedProjection.Orthogonal);
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(5);
			bar.BarFillEffect.SetSolidColor(Color.RoyalBlue);
			bar.BarFillEffect.ImageFiltersCollection.Add(new BevelAndEmbossFilter());
		}
	}
}
