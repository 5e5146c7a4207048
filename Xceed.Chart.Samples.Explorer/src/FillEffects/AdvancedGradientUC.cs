/*
 * Builds two advanced gradient fills in Load. The control background gets a predefined scheme.
 * Every bar in a five-value random series gets a custom AdvancedGradientFill with a navy
 * background colour and two elliptic points.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.FillEffects
{
	/// <summary>
	/// The background with a predefined advanced gradient and the bars with one of their own points.
	/// </summary>
	public class AdvancedGradientUC : ExampleBaseUC
	{
		public AdvancedGradientUC()
		{
			this.Load += new EventHandler(this.AdvancedGradientUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates advanced gradient fills: the background uses a predefined advanced gradient scheme, and the bars an advanced gradient built from two coloured light points over a dark background colour.";
		}

		private void AdvancedGradientUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Advanced Gradients");
			m_ChartControl.Background.FillEffect.SetPredefinedAdvancedGradient(AdvancedGradientScheme.FromTopLeft, 0);

			// A single fill object serves the whole series through BarFillEffect, so every bar
			// shows the same two points.
			AdvancedGradientFill gradient = new AdvancedGradientFill();
			gradient.BackgroundColor = Color.Navy;
			gradient.Points.Add(new AdvancedGradientPoint(Color.White, 30, 20, 0, 60, AGPointShape.ELLIPTIC));
			gradient.Points.Add(new AdvancedGradientPoint(Color.LightSkyBlue, 70, 80, 0, 50, AGPointShape.ELLIPTIC));

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(5);
			bar.BarFillEffect.SetAdvancedGradient(gradient);
		}
	}
}
