/*
 * Loads a five-row product table into a bar series. Each combo selection builds a
 * DataSeriesCollection of the series' values and labels, fills it from either the whole DataTable
 * or a DataView of it, and then redraws. Load creates the table and selects the first source,
 * which performs the first fill.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Importing
{
	/// <summary>
	/// Fills a bar series' values and labels from a DataTable, or from a DataView of it that
	/// keeps the rows above 30 sorted by sales.
	/// </summary>
	public class ImportingFromDataTableAndDataViewUC : ExampleBaseUC
	{
		internal BarSeries m_Bar;
		private DataTable m_Table;
		private ComboBox SourceCombo;

		public ImportingFromDataTableAndDataViewUC()
		{
			SourceCombo = new ComboBox();
			SourceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			SourceCombo.Items.AddRange(new object[] { "DataTable", "DataView (Sales > 30, sorted)" });
			SourceCombo.Location = new Point(8, 8);
			SourceCombo.Size = new Size(180, 21);
			SourceCombo.SelectedIndexChanged += new EventHandler(SourceCombo_SelectedIndexChanged);
			Controls.Add(SourceCombo);
			Load += new EventHandler(ImportingFromDataTableAndDataViewUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example fills a bar series from a DataTable or from a DataView.\r\n- \"Source\" combo box: the whole table, or a view that keeps the rows with sales above 30, sorted by sales.";
		}

		private void ImportingFromDataTableAndDataViewUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Importing from a DataTable and a DataView");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			m_Bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			m_Bar.DataLabels.Mode = DataLabelsMode.Every;

			m_Table = new DataTable("Products");
			m_Table.Columns.Add("Product", typeof(string));
			m_Table.Columns.Add("Sales", typeof(double));
			// The int literals are stored in the double Sales column, because a DataTable converts
			// values to the column's type.
			m_Table.Rows.Add(new object[] { "Apples", 42 });
			m_Table.Rows.Add(new object[] { "Pears", 27 });
			m_Table.Rows.Add(new object[] { "Plums", 65 });
			m_Table.Rows.Add(new object[] { "Grapes", 18 });
			m_Table.Rows.Add(new object[] { "Lemons", 51 });
			SourceCombo.SelectedIndex = 0;
		}

		private void SourceCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			DataSeriesCollection data = new DataSeriesCollection();
			data.Add(m_Bar.Values);
			data.Add(m_Bar.Labels);
			// Column names pair with the collection by position: Sales feeds the values, which
			// were added first, and Product feeds the labels.
			string[] columns = { "Sales", "Product" };
			// The view keeps the rows with Sales above 30 and sorts them ascending on Sales,
			// giving Apples 42, Lemons 51, Plums 65. Pears (27) and Grapes (18) are dropped.
			if (SourceCombo.SelectedIndex == 0)
				data.FillFromDataTable(m_Table, columns);
			else
				data.FillFromDataView(new DataView(m_Table, "Sales > 30", "Sales", DataViewRowState.CurrentRows), columns);
			m_ChartControl.Refresh();
		}
	}
}
