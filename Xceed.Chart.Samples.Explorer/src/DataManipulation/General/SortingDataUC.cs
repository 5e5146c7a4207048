/*
 * Sorts a labelled bar series in place. Each combo selection wraps the series' values and labels
 * in a new DataSeriesCollection, values first, sorts it by the chosen DataSeriesSortOrder and
 * redraws. Load adds six fruits and selects the first order, which performs the first sort.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.General
{
	/// <summary>
	/// Sorts a bar series' values, with their labels, through a DataSeriesCollection whose master
	/// series is the values.
	/// </summary>
	public class SortingDataUC : ExampleBaseUC
	{
		internal BarSeries m_Bar;
		private ComboBox OrderCombo;

		public SortingDataUC()
		{
			OrderCombo = new ComboBox();
			OrderCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			OrderCombo.Items.AddRange(Enum.GetNames(typeof(DataSeriesSortOrder)));
			OrderCombo.Location = new Point(8, 8);
			OrderCombo.Size = new Size(160, 21);
			OrderCombo.SelectedIndexChanged += new EventHandler(OrderCombo_SelectedIndexChanged);
			Controls.Add(OrderCombo);
			Load += new EventHandler(SortingDataUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example sorts the values of a bar series together with their labels.\r\n- \"Sort order\" combo box: ascending or descending.";
		}

		private void SortingDataUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Sorting Data");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			m_Bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			m_Bar.DataLabels.Mode = DataLabelsMode.Every;
			string[] fruits = { "Apples", "Pears", "Plums", "Grapes", "Cherries", "Lemons" };
			// Gives 5, 75, 45, 15, 85 and 55 for Apples through Lemons. Ascending order yields
			// Apples, Grapes, Plums, Lemons, Pears, Cherries, with each label moving with its
			// value.
			for (int i = 0; i < fruits.Length; i++)
				m_Bar.Add(10 * ((i * 7) % 10) + 5, fruits[i]);
			OrderCombo.SelectedIndex = 0;
		}

		private void OrderCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A fresh collection is built on every change, but it wraps the same series, so each
			// sort starts from the order the previous one left.
			DataSeriesCollection data = new DataSeriesCollection();
			data.Add(m_Bar.Values);
			data.Add(m_Bar.Labels);
			data.Sort((DataSeriesSortOrder)OrderCombo.SelectedIndex);
			m_ChartControl.Refresh();
		}
	}
}
