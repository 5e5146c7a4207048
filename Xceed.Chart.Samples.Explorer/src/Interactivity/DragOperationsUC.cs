/*
 * Lets the mouse rotate, zoom or move the chart. Every combo selection clears the control's
 * interactivity operations and adds one drag operation, so exactly one is active at a time. Load
 * adds a random bar series and selects index 0, which installs the trackball.
 * DisconnectFromControlEvents clears the operations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.Interactivity
{
	/// <summary>
	/// Lets the mouse rotate, zoom or move a 3D bar chart through the control's drag operations.
	/// </summary>
	public class DragOperationsUC : ExampleBaseUC
	{
		private ComboBox OperationCombo;

		public DragOperationsUC()
		{
			OperationCombo = new ComboBox();
			OperationCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			OperationCombo.Items.AddRange(new object[] { "Trackball (rotate)", "Zoom", "Offset (move)" });
			OperationCombo.Location = new Point(8, 8);
			OperationCombo.Size = new Size(160, 21);
			OperationCombo.SelectedIndexChanged += new EventHandler(OperationCombo_SelectedIndexChanged);
			Controls.Add(OperationCombo);
			Load += new EventHandler(DragOperationsUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example lets you change the view of the chart with the mouse: press the left button over the chart and drag.\r\n- \"Drag operation\" combo box: rotate the chart, zoom it, or move it.";
		}

		internal override void DisconnectFromControlEvents()
		{
			m_ChartControl.InteractivityOperations.Clear();
		}

		private void DragOperationsUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Drag Operations");
			BarSeries bar = (BarSeries)m_ChartControl.Charts[0].Series.Add(SeriesType.Bar);
			bar.Values.FillRandomRange(8, 10, 100);
			OperationCombo.SelectedIndex = 0;
		}

		private void OperationCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Without this Clear, each selection would stack another drag operation on top of the
			// ones added before.
			m_ChartControl.InteractivityOperations.Clear();
			switch (OperationCombo.SelectedIndex)
			{
				case 0: m_ChartControl.InteractivityOperations.Add(new TrackballDragOperation()); break;
				case 1: m_ChartControl.InteractivityOperations.Add(new ZoomDragOperation()); break;
				// Index 2 lands here, as would any index past the three items.
				default: m_ChartControl.InteractivityOperations.Add(new OffsetDragOperation()); break;
			}
		}
	}
}
