/*
 * Adds a DataZoomTool to the control's interactivity operations after Load draws a 50-point sine
 * line; DisconnectFromControlEvents clears every operation again.
 */
using System;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.Interactivity
{
	/// <summary>
	/// Turns on the data zoom tool over a line chart.
	/// </summary>
	public class DataZoomToolUC : ExampleBaseUC
	{
		public DataZoomToolUC()
		{
			Load += new EventHandler(DataZoomToolUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example turns on the data zoom tool: drag a rectangle from left to right over the chart to zoom in on the data inside it, and from right to left to zoom out.";
		}

		internal override void DisconnectFromControlEvents()
		{
			m_ChartControl.InteractivityOperations.Clear();
		}

		private void DataZoomToolUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Data Zooming");
			LineSeries line = (LineSeries)m_ChartControl.Charts[0].Series.Add(SeriesType.Line);
			line.DataLabels.Mode = DataLabelsMode.None;
			// 50 + 40 * sin(i / 4) keeps values between 10 and 90; with i up to 49, the argument
			// reaches 12.25, nearly two full cycles.
			for (int i = 0; i < 50; i++)
				line.Add(50 + 40 * Math.Sin(i / 4.0));
			m_ChartControl.InteractivityOperations.Add(new DataZoomTool());
		}
	}
}
