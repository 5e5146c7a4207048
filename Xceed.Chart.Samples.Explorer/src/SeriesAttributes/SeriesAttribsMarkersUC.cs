/*
 * Shows markers on a line series: eight random values, data labels turned off, and a visible
 * orange sphere marker with a dark red border on each point, 2.5 wide and 2.5 high.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.SeriesAttributes
{
	/// <summary>
	/// A line series that shows a marker on each data point.
	/// </summary>
	public class SeriesAttribsMarkersUC : ExampleBaseUC
	{
		public SeriesAttribsMarkersUC()
		{
			this.Load += new EventHandler(this.SeriesAttribsMarkersUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the markers of a series: a line series shows a sphere marker on each of its data points.";
		}

		private void SeriesAttribsMarkersUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Markers");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			LineSeries line = (LineSeries)chart.Series.Add(SeriesType.Line);
			line.Name = "Line";
			line.DataLabels.Mode = DataLabelsMode.None;
			// FillRandom(8) gives eight points, so the line shows eight markers.
			line.Values.FillRandom(8);

			line.Markers.Visible = true;
			line.Markers.Style = PointStyle.Sphere;
			line.Markers.Width = 2.5f;
			line.Markers.Height = 2.5f;
			line.Markers.FillEffect.SetSolidColor(Color.Orange);
			line.Markers.Border.Color = Color.DarkRed;
		}
	}
}
