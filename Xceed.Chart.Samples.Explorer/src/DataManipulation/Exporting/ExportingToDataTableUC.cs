/*
 * Builds a bar series of four labelled values. Its labels and values, gathered in a
 * DataSeriesCollection, are exported to a DataTable named Data, which a read-only grid shows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Exporting
{
	/// <summary>
	/// Exports a bar series' values and labels to a DataTable, shown in a grid beside the chart.
	/// </summary>
	public class ExportingToDataTableUC : ExampleBaseUC
	{
		internal DataTable m_Table;
		private DataGrid ExportGrid;

		public ExportingToDataTableUC()
		{
			ExportGrid = new DataGrid();
			ExportGrid.Dock = DockStyle.Fill;
			ExportGrid.ReadOnly = true;
			Controls.Add(ExportGrid);
			Load += new EventHandler(ExportingToDataTableUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example exports the values and labels of a bar series to a DataTable, shown in the grid.";
		}

		private void ExportingToDataTableUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Exporting to a DataTable");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.Every;
			// Each Add pairs a value with its label, so both lists hold four entries.
			bar.Add(42, "Apples");
			bar.Add(27, "Pears");
			bar.Add(65, "Plums");
			bar.Add(38, "Grapes");

			// The labels and the values are added as two separate data series, labels first.
			DataSeriesCollection data = new DataSeriesCollection();
			data.Add(bar.Labels);
			data.Add(bar.Values);
			m_Table = data.ExportToDataTable("Data");
			ExportGrid.DataSource = m_Table;
		}
	}
}
