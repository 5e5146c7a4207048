using System;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.Interactivity
{
	/// <summary>
	/// Shows a page of 10 of the 50 points of a line chart and turns on the data pan tool, which
	/// moves the page.
	/// </summary>
	public class DataPanToolUC : ExampleBaseUC
	{
		public DataPanToolUC()
		{
			Load += new EventHandler(DataPanToolUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example turns on the data pan tool: the X axis shows a page of 10 points; drag the chart with the left button to move the page.";
		}

		internal override void DisconnectFromControlEvents()
		{
			m_ChartControl.InteractivityOperations.Clear();
		}

		private void DataPanToolUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Data Panning");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			LineSeries line = (LineSeries)chart.Series.Add(SeriesType.Line);
			line.DataLabels.Mode = DataLabelsMode.None;
			for (int i = 0; i < 50; i++)
				line.Add(50 + 40 * Math.Sin(i / 4.0));
			AxisRuler ruler = chart.Axis(StandardAxis.PrimaryX).Ruler;
			ruler.PagingMode = RulerPagingMode.FixedPageSize;
			ruler.PageSize = 10;
			m_ChartControl.InteractivityOperations.Add(new DataPanTool());
		}
	}
}
