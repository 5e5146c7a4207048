using System;
using System.Data;
using System.Data.Common;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Importing
{
	/// <summary>
	/// Reads a bar series row by row from a data reader. No OLE DB provider is at hand here, so the
	/// reader is one over an in-memory table; the series' own FillFromDataReader takes only an
	/// OleDbDataReader, so the rows are added as they are read.
	/// </summary>
	public class ImportingFromDataReaderUC : ExampleBaseUC
	{
		internal BarSeries m_Bar;

		public ImportingFromDataReaderUC()
		{
			Load += new EventHandler(ImportingFromDataReaderUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example fills a bar series from the rows of a data reader: the values from the \"Sales\" column, the labels from the \"Product\" column.";
		}

		private void ImportingFromDataReaderUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Importing from a Data Reader");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			m_Bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			m_Bar.DataLabels.Mode = DataLabelsMode.Every;

			DataTable table = new DataTable("Products");
			table.Columns.Add("Product", typeof(string));
			table.Columns.Add("Sales", typeof(double));
			table.Rows.Add(new object[] { "Apples", 42 });
			table.Rows.Add(new object[] { "Pears", 27 });
			table.Rows.Add(new object[] { "Plums", 65 });
			table.Rows.Add(new object[] { "Grapes", 38 });

			using (DbDataReader reader = table.CreateDataReader())
			{
				while (reader.Read())
					m_Bar.Add(reader.GetDouble(reader.GetOrdinal("Sales")), reader.GetString(reader.GetOrdinal("Product")));
			}
		}
	}
}
