/*
 * Shows a line series that holds empty values and lets the user choose how they are drawn. Load
 * adds eight values, three of them DBNull. Selecting the first combo item then fires
 * EmptyPoints_Changed, which copies the chosen mode and the custom value onto the series'
 * empty-point settings and repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.EmptyDataPoints
{
	/// <summary>
	/// A line series with empty (DBNull) values, drawn skipped, averaged from their neighbours or
	/// at a custom value.
	/// </summary>
	public class EmptyDataPointsValuesUC : ExampleBaseUC
	{
		internal LineSeries m_Line;
		private ComboBox ValueModeCombo;
		private NumericUpDown CustomValueUpDown;

		public EmptyDataPointsValuesUC()
		{
			ValueModeCombo = new ComboBox();
			ValueModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			// SelectedIndex is later cast straight to EmptyDataPointsValueMode, so the enum's
			// values must be 0, 1, 2 and so on, matching their position in this list.
			ValueModeCombo.Items.AddRange(Enum.GetNames(typeof(EmptyDataPointsValueMode)));
			ValueModeCombo.Location = new Point(8, 8);
			ValueModeCombo.Size = new Size(160, 21);
			ValueModeCombo.SelectedIndexChanged += new EventHandler(EmptyPoints_Changed);
			CustomValueUpDown = new NumericUpDown();
			CustomValueUpDown.Location = new Point(8, 36);
			CustomValueUpDown.Value = 10;
			CustomValueUpDown.ValueChanged += new EventHandler(EmptyPoints_Changed);
			Controls.AddRange(new Control[] { ValueModeCombo, CustomValueUpDown });
			Load += new EventHandler(EmptyDataPointsValuesUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example shows a line series with empty data points (the 3rd, 4th and 7th values).\r\n- \"Value mode\" combo box: the empty points are skipped, take the average of their neighbours, or take the custom value.\r\n- \"Custom value\": the value used in CustomValue mode.";
		}

		private void EmptyDataPointsValuesUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Empty Data Points");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			m_Line = (LineSeries)chart.Series.Add(SeriesType.Line);
			m_Line.Markers.Visible = true;
			// Indexes 2, 3 and 6 are empty; 2 and 3 are adjacent, so one gap spans two points.
			object[] values = { 20.0, 35.0, DBNull.Value, DBNull.Value, 50.0, 30.0, DBNull.Value, 45.0 };
			foreach (object value in values)
				m_Line.Values.Add(value);
			ValueModeCombo.SelectedIndex = 0;
		}

		private void EmptyPoints_Changed(object sender, EventArgs e)
		{
			// Events raised before Load has created the series are ignored.
			if (m_Line == null)
				return;
			m_Line.Values.EmptyDataPoints.ValueMode = (EmptyDataPointsValueMode)ValueModeCombo.SelectedIndex;
			// The custom value is written in every mode, so it is already in place when
			// CustomValue is chosen.
			m_Line.Values.EmptyDataPoints.CustomValue = (double)CustomValueUpDown.Value;
			m_ChartControl.Refresh();
		}
	}
}
