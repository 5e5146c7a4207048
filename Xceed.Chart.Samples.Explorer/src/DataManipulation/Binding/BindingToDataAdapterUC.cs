/*
 * Binds a bar series to an in-memory DataSet. Load binds the series values to the Sales column and
 * its labels to the Product column, then builds a three-row Products table. It then registers the
 * DataSet with the control's DataBindingManager and shows the table in a grid.
 * DisconnectFromControlEvents clears the registered data sources.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Binding
{
	/// <summary>
	/// Binds a bar series to a DataSet through the control's DataBindingManager. The DataSet is
	/// filled in memory (no database here); a row edited or added in the grid updates the chart.
	/// </summary>
	public class BindingToDataAdapterUC : ExampleBaseUC
	{
		internal BarSeries m_Bar;
		internal DataSet m_DataSet;
		private DataGrid SourceGrid;

		public BindingToDataAdapterUC()
		{
			SourceGrid = new DataGrid();
			SourceGrid.Dock = DockStyle.Fill;
			Controls.Add(SourceGrid);
			Load += new EventHandler(BindingToDataAdapterUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example binds a bar series to a data source: the bars follow the \"Sales\" column and the labels the \"Product\" column.\r\n- Grid: edit or add rows; the chart is updated with each row change.";
		}

		internal override void DisconnectFromControlEvents()
		{
			m_ChartControl.DataBindingManager.ClearDataSourcesCollection();
		}

		private void BindingToDataAdapterUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Binding to a Data Source");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			m_Bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			m_Bar.DataLabels.Mode = DataLabelsMode.Every;
			// These column names must match the columns added to the table below.
			m_Bar.Values.ColumnName = "Sales";
			m_Bar.Values.IsBind = true;
			m_Bar.Labels.ColumnName = "Product";
			m_Bar.Labels.IsBind = true;

			m_DataSet = new DataSet("Sales");
			DataTable table = m_DataSet.Tables.Add("Products");
			table.Columns.Add("Product", typeof(string));
			table.Columns.Add("Sales", typeof(double));
			// The DataTable converts the integer sales figures to the double column type.
			table.Rows.Add(new object[] { "Apples", 42 });
			table.Rows.Add(new object[] { "Pears", 27 });
			table.Rows.Add(new object[] { "Plums", 65 });

			// AddDataSource returns the index of the DataSet; the chart keeps this index to know
			// which source feeds its series.
			chart.DataSourceIndex = m_ChartControl.DataBindingManager.AddDataSource(m_DataSet);
			m_ChartControl.DataBindingManager.UpdateChartControl();
			SourceGrid.DataSource = table;
		}
	}
}
