/*
 * On load, switches the chart control to OpenGL with jittering on, then shows six random sea green
 * bars in a 3D view at 45 degrees with 30 degrees of elevation, whose many edges the jittered
 * passes smooth.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.VisualEffects
{
	/// <summary>
	/// A 3D bar chart rendered with jittering: several slightly shifted passes averaged together.
	/// </summary>
	public class JitteringGeneralUC : ExampleBaseUC
	{
		public JitteringGeneralUC()
		{
			this.Load += new EventHandler(this.JitteringGeneralUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates jittering: the scene is rendered in several passes, each shifted by a fraction of a pixel, and the passes are averaged, which smooths the edges of the whole 3D chart.";
		}

		private void JitteringGeneralUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Settings.RenderDevice = RenderDevice.OpenGL;
			m_ChartControl.Settings.EnableJittering = true;
			// JitteringSteps sets how many shifted passes are averaged; here there are 8.
			m_ChartControl.Settings.JitteringSteps = 8;
			m_ChartControl.Labels.AddHeader("Jittering");

			// A 3D projection gives the bars slanted side faces, whose edges show the smoothing.
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			((ViewBase)chart.View).SetPredefinedProjection(PredefinedProjection.Angle45Elevation30);
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.BarFillEffect.SetSolidColor(Color.SeaGreen);
			bar.Values.FillRandom(6);
		}
	}
}
