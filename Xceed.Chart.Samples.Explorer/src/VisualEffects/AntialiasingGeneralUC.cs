/*
 * On load, switches the chart control to the OpenGL render device with antialiasing on, then adds
 * a thick line series with sphere markers over ten random values, so smoothed slanted edges are
 * easy to see.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.VisualEffects
{
	/// <summary>
	/// A line chart drawn with antialiasing, which smooths the edges of lines and shapes.
	/// </summary>
	public class AntialiasingGeneralUC : ExampleBaseUC
	{
		public AntialiasingGeneralUC()
		{
			this.Load += new EventHandler(this.AntialiasingGeneralUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates antialiasing: the chart is rendered with antialiasing on, so the slanted edges of the line and the markers are drawn smooth instead of stepped.";
		}

		private void AntialiasingGeneralUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Settings.RenderDevice = RenderDevice.OpenGL;
			m_ChartControl.Settings.EnableAntialiasing = true;
			m_ChartControl.Labels.AddHeader("Antialiasing");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			LineSeries line = (LineSeries)chart.Series.Add(SeriesType.Line);
			line.DataLabels.Mode = DataLabelsMode.None;
			// A 3-pixel line gives slanted edges wide enough for the smoothing to show.
			line.LineBorder.Width = 3;
			line.LineBorder.Color = Color.SteelBlue;
			// Sphere markers add curved outlines, another kind of edge the antialiasing smooths.
			line.Markers.Visible = true;
			line.Markers.Style = PointStyle.Sphere;
			line.Values.FillRandom(10);
		}
	}
}
