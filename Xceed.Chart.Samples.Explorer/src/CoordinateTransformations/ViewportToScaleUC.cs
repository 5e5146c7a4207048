/*
 * Shows the X and Y scale values under the mouse on a line chart. Load builds the chart and hooks
 * the chart control's MouseMove. On each move, the handler maps the client point onto the model
 * plane, reads each model coordinate back through its axis ruler and writes the values to the
 * label. DisconnectFromControlEvents removes the hook.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.CoordinateTransformations
{
	/// <summary>
	/// Turns the mouse position over the chart back into X and Y scale values, through
	/// Chart.MapClientPointToModelPlane and the axis rulers.
	/// </summary>
	public class ViewportToScaleUC : ExampleBaseUC
	{
		private Xceed.Chart.Core.Chart m_Chart;
		internal double m_dXValue;
		internal double m_dYValue;
		private Label ValuesLabel;

		public ViewportToScaleUC()
		{
			ValuesLabel = new Label();
			ValuesLabel.Location = new Point(8, 8);
			ValuesLabel.Size = new Size(160, 48);
			Controls.Add(ValuesLabel);
			Load += new EventHandler(ViewportToScaleUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example turns the mouse position over the chart into scale values: move the mouse over the chart and the X and Y values under it are shown.";
		}

		internal override void DisconnectFromControlEvents()
		{
			m_ChartControl.MouseMove -= new MouseEventHandler(ChartControl_MouseMove);
		}

		private void ViewportToScaleUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Viewport to Scale");
			m_Chart = m_ChartControl.Charts[0];
			m_Chart.View.SetPredefinedProjection(PredefinedProjection.Orthogonal);
			LineSeries line = (LineSeries)m_Chart.Series.Add(SeriesType.Line);
			for (int i = 0; i <= 10; i++)
				line.Add(10 * i);
			// The handler is hooked only after m_Chart is set, so it needs no null check.
			m_ChartControl.MouseMove += new MouseEventHandler(ChartControl_MouseMove);
		}

		private void ChartControl_MouseMove(object sender, MouseEventArgs e)
		{
			Vector model = new Vector();
			// When the point cannot be mapped the handler returns, so the label keeps the last
			// values shown.
			if (!m_Chart.MapClientPointToModelPlane(m_Chart.Axis(StandardAxis.PrimaryX), m_Chart.Axis(StandardAxis.PrimaryY),
				m_Chart.Axis(StandardAxis.Depth), 0, new Point(e.X, e.Y), ref model))
				return;
			// Model x is read on the X axis ruler and model y on the Y axis ruler.
			m_dXValue = m_Chart.Axis(StandardAxis.PrimaryX).Ruler.CoordinateToValue(model.x);
			m_dYValue = m_Chart.Axis(StandardAxis.PrimaryY).Ruler.CoordinateToValue(model.y);
			// The values are shown with two decimals, so 4.567 reads as 4.57.
			ValuesLabel.Text = "X: " + m_dXValue.ToString("0.00") + "\r\nY: " + m_dYValue.ToString("0.00");
		}
	}
}
