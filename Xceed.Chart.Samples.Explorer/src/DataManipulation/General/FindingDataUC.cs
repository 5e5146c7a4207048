/*
 * Marks one bar found in a bar series. Find_Changed runs whenever either control changes and picks
 * FindMinValue, FindMaxValue or FindValue by combo index. It stores the result in m_nFoundIndex,
 * paints that bar red and the rest steel blue, and reports the index or "Not found". The value -1
 * stands for no match throughout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.General
{
	/// <summary>
	/// Finds the minimum, the maximum or a given value in a bar series through the DataSeries
	/// find members and paints the found bar red.
	/// </summary>
	public class FindingDataUC : ExampleBaseUC
	{
		private BarSeries m_Bar;
		internal int m_nFoundIndex = -1;
		private ComboBox FindCombo;
		private NumericUpDown ValueUpDown;
		private Label ResultLabel;

		public FindingDataUC()
		{
			FindCombo = new ComboBox();
			FindCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			FindCombo.Items.AddRange(new object[] { "Min value", "Max value", "Value" });
			FindCombo.Location = new Point(8, 8);
			FindCombo.Size = new Size(160, 21);
			FindCombo.SelectedIndexChanged += new EventHandler(Find_Changed);
			ValueUpDown = new NumericUpDown();
			ValueUpDown.Location = new Point(8, 36);
			ValueUpDown.Maximum = 100;
			// Changing Value from 0 to 45 fires ValueChanged while m_Bar is still null, hence the
			// guard in Find_Changed; the value 45 is present in the data, at index 2.
			ValueUpDown.Value = 45;
			ValueUpDown.ValueChanged += new EventHandler(Find_Changed);
			ResultLabel = new Label();
			ResultLabel.Location = new Point(8, 64);
			ResultLabel.Size = new Size(160, 32);
			Controls.AddRange(new Control[] { FindCombo, ValueUpDown, ResultLabel });
			Load += new EventHandler(FindingDataUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example finds data in a series.\r\n- \"Find\" combo box: looks for the minimum, the maximum or the value in the box below; the bar found is painted red.";
		}

		private void FindingDataUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Finding Data");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			m_Bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			m_Bar.Appearance.FillMode = AppearanceFillMode.DataPoints;
			// All values end in 5 (5, 75, 45 ... 35), so "Min value" gives index 0, "Max value"
			// gives index 7 (95), and a search for 50 gives -1.
			for (int i = 0; i < 10; i++)
				m_Bar.Add(10 * ((i * 7) % 10) + 5, "", new FillEffect(Color.SteelBlue));
			FindCombo.SelectedIndex = 0;
		}

		private void Find_Changed(object sender, EventArgs e)
		{
			if (m_Bar == null)
				return;
			switch (FindCombo.SelectedIndex)
			{
				case 0: m_nFoundIndex = m_Bar.Values.FindMinValue(); break;
				case 1: m_nFoundIndex = m_Bar.Values.FindMaxValue(); break;
				// Index 2, and -1 before any selection, both fall here. Only this branch reads the
				// up-down, yet its changes also rerun the min and max searches.
				default: m_nFoundIndex = m_Bar.Values.FindValue((double)ValueUpDown.Value); break;
			}
			// When nothing is found, no i equals -1, so every bar stays steel blue.
			for (int i = 0; i < m_Bar.Values.Count; i++)
				m_Bar.Appearance.FillEffects[i] = new FillEffect(i == m_nFoundIndex ? Color.Red : Color.SteelBlue);
			ResultLabel.Text = m_nFoundIndex == -1 ? "Not found" : "Found at index " + m_nFoundIndex;
			m_ChartControl.Refresh();
		}
	}
}
