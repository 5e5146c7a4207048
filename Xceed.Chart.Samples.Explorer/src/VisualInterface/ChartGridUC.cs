using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.VisualInterface
{
	/// <summary>
	/// A chart data grid bound to the chart: it lists the data of the selected series and edits it.
	/// </summary>
	public class ChartGridUC : ExampleBaseUC
	{
		private ChartGridControl m_Grid;

		public ChartGridUC()
		{
			m_Grid = new ChartGridControl();
			m_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
			m_Grid.ChartGridButtonsMask = Xceed.Chart.UIControls.ChartGridButtonsMask.All;
			this.Controls.Add(m_Grid);
			this.Load += new EventHandler(this.ChartGridUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the chart data grid: it shows the data series of the selected chart and series, and changes made in the grid update the chart. The grid's toolbar selects the chart and the series.";
		}

		internal override ExampleLayout GetLayout()
		{
			// The grid needs the width of the strip below the chart.
			return ExampleLayout.WideScreen;
		}

		private void ChartGridUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Chart Data Grid");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.Name = "Sales";
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Add(12, "Q1");
			bar.Add(18, "Q2");
			bar.Add(15, "Q3");
			bar.Add(22, "Q4");

			m_Grid.ChartControl = m_ChartControl;
		}
	}
}
