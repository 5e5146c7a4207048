/*
 * Shows one aggregate of a bar series at a time. The combo lists formula names, and each selection
 * passes the chosen name, with a subset covering every index, to DataSeries.Evaluate. The result
 * is stored in m_dResult and printed in the label. Load fills the series before it selects the
 * first formula, and that selection fills the label for the first time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.General
{
	/// <summary>
	/// Evaluates a formula (MIN, MAX, AVE, SUM, ABSSUM, FIRST, LAST) over a bar series with
	/// DataSeries.Evaluate and shows the result.
	/// </summary>
	public class EvaluatingDataUC : ExampleBaseUC
	{
		private BarSeries m_Bar;
		internal double m_dResult;
		private ComboBox FormulaCombo;
		private Label ResultLabel;

		public EvaluatingDataUC()
		{
			FormulaCombo = new ComboBox();
			FormulaCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			FormulaCombo.Items.AddRange(new object[] { "MIN", "MAX", "AVE", "SUM", "ABSSUM", "FIRST", "LAST" });
			FormulaCombo.Location = new Point(8, 8);
			FormulaCombo.Size = new Size(160, 21);
			FormulaCombo.SelectedIndexChanged += new EventHandler(FormulaCombo_SelectedIndexChanged);
			ResultLabel = new Label();
			ResultLabel.Location = new Point(8, 36);
			ResultLabel.Size = new Size(160, 32);
			Controls.AddRange(new Control[] { FormulaCombo, ResultLabel });
			Load += new EventHandler(EvaluatingDataUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example evaluates a formula over all values of a series.\r\n- \"Formula\" combo box: the formula whose result is shown below it.";
		}

		private void EvaluatingDataUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Evaluating Data");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			m_Bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			m_Bar.DataLabels.Mode = DataLabelsMode.Every;
			// Gives the eight values 5, 75, 45, 15, 85, 55, 25 and 95 (for i = 3, 21 % 10 = 1, so
			// 15); they sum to 400.
			for (int i = 0; i < 8; i++)
				m_Bar.Add(10 * ((i * 7) % 10) + 5);
			// Setting the index from -1 to 0 raises SelectedIndexChanged, which fills the label.
			// The handler has no null check, so this line must stay after the loop.
			FormulaCombo.SelectedIndex = 0;
		}

		private void FormulaCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			DataSeriesSubset all = new DataSeriesSubset();
			// With eight values the range runs from 0 to 7, which is every data point.
			all.AddRange(0, m_Bar.Values.Count - 1);
			m_dResult = m_Bar.Values.Evaluate((string)FormulaCombo.SelectedItem, all);
			ResultLabel.Text = FormulaCombo.SelectedItem + " = " + m_dResult;
		}
	}
}
