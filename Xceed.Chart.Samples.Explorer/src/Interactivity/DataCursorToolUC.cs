/*
 * Reports the data cursor position. Load draws a 20-point sine line, creates a DataCursorTool,
 * hooks its ValueChanged to Cursor_ValueChanged and adds it to the control's interactivity
 * operations. DisconnectFromControlEvents undoes both the hook and the add.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.Interactivity
{
	/// <summary>
	/// Turns on the data cursor tool over a line chart and shows the axis values it reports.
	/// </summary>
	public class DataCursorToolUC : ExampleBaseUC
	{
		internal DataCursorTool m_Cursor;
		private Label ValuesLabel;

		public DataCursorToolUC()
		{
			ValuesLabel = new Label();
			ValuesLabel.Location = new Point(8, 8);
			ValuesLabel.Size = new Size(160, 48);
			Controls.Add(ValuesLabel);
			Load += new EventHandler(DataCursorToolUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example turns on the data cursor tool: press the left button over the chart and move the mouse; the X and Y values under the cursor are shown.";
		}

		internal override void DisconnectFromControlEvents()
		{
			// Removing the handler with a new delegate works because delegates compare equal by
			// target and method.
			m_Cursor.ValueChanged -= new EventHandler(Cursor_ValueChanged);
			m_ChartControl.InteractivityOperations.Clear();
		}

		private void DataCursorToolUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Data Cursor");
			LineSeries line = (LineSeries)m_ChartControl.Charts[0].Series.Add(SeriesType.Line);
			line.DataLabels.Mode = DataLabelsMode.None;
			// Values stay between 10 and 90, since they are 50 plus or minus 40 times a sine.
			for (int i = 0; i < 20; i++)
				line.Add(50 + 40 * Math.Sin(i / 3.0));
			m_Cursor = new DataCursorTool();
			m_Cursor.ValueChanged += new EventHandler(Cursor_ValueChanged);
			m_ChartControl.InteractivityOperations.Add(m_Cursor);
		}

		private void Cursor_ValueChanged(object sender, EventArgs e)
		{
			// Both axis values are shown with two decimals, so 12.3456 reads as 12.35.
			ValuesLabel.Text = "X: " + m_Cursor.HorizontalValue.ToString("0.00") + "\r\nY: " + m_Cursor.VerticalValue.ToString("0.00");
		}
	}
}
