/*
 * Highlights the bars whose values pass a comparison. A change in either control calls
 * Filter_Changed, which asks DataSeries.Filter for the subset of matching indices against the
 * up-down value. It then repaints every bar red or steel blue according to membership and
 * refreshes the chart. Per-point fill mode lets each bar keep its own colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.General
{
	/// <summary>
	/// Filters a bar series with DataSeries.Filter and paints the bars in the subset red.
	/// </summary>
	public class FilteringDataUC : ExampleBaseUC
	{
		private BarSeries m_Bar;
		internal DataSeriesSubset m_Subset;
		private ComboBox CompareCombo;
		private NumericUpDown ValueUpDown;

		public FilteringDataUC()
		{
			CompareCombo = new ComboBox();
			CompareCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			// Filter_Changed casts the selected index to CompareMethod, so the items must stay in
			// the enum's own order, which Enum.GetNames returns by value.
			CompareCombo.Items.AddRange(Enum.GetNames(typeof(CompareMethod)));
			CompareCombo.Location = new Point(8, 8);
			CompareCombo.Size = new Size(160, 21);
			CompareCombo.SelectedIndexChanged += new EventHandler(Filter_Changed);
			ValueUpDown = new NumericUpDown();
			ValueUpDown.Location = new Point(8, 36);
			ValueUpDown.Maximum = 100;
			// Changing Value from 0 to 50 fires ValueChanged before Load has created the series,
			// which is why Filter_Changed returns while m_Bar is null.
			ValueUpDown.Value = 50;
			ValueUpDown.ValueChanged += new EventHandler(Filter_Changed);
			Controls.AddRange(new Control[] { CompareCombo, ValueUpDown });
			Load += new EventHandler(FilteringDataUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example filters the values of a series.\r\n- \"Compare\" combo box and value: the bars whose values pass the comparison are painted red.";
		}

		private void FilteringDataUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Filtering Data");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			m_Bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			m_Bar.Appearance.FillMode = AppearanceFillMode.DataPoints;
			// Adds the ten values 5, 75, 45, 15, 85, 55, 25, 95, 65 and 35. A comparison that
			// keeps values above 50 turns indices 1, 4, 5, 7 and 8 red.
			for (int i = 0; i < 10; i++)
				m_Bar.Add(10 * ((i * 7) % 10) + 5, "", new FillEffect(Color.SteelBlue));
			CompareCombo.SelectedIndex = 0;
		}

		private void Filter_Changed(object sender, EventArgs e)
		{
			if (m_Bar == null)
				return;
			m_Subset = m_Bar.Values.Filter((CompareMethod)CompareCombo.SelectedIndex, (double)ValueUpDown.Value);
			// Every bar is repainted, not only the matches, so bars that have left the subset go
			// back to steel blue.
			for (int i = 0; i < m_Bar.Values.Count; i++)
				m_Bar.Appearance.FillEffects[i] = new FillEffect(m_Subset.Contains(i) ? Color.Red : Color.SteelBlue);
			m_ChartControl.Refresh();
		}
	}
}
