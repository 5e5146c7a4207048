/*
 * Places a red marker on a line chart at the viewport position of a point entered as X and Y scale
 * values. Point_Changed turns each value into a ruler coordinate, converts the model point with
 * ConvertModelToViewportCoordinate and moves the marker. It runs when either up-down changes and
 * after every paint of the chart, so the marker follows layout changes.
 * DisconnectFromControlEvents removes the AfterPaint hook and takes the marker off the chart
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.CoordinateTransformations
{
	/// <summary>
	/// Turns a point given in X and Y scale values into its viewport position, through the axis
	/// rulers and Chart.ConvertModelToViewportCoordinate, and shows a marker there.
	/// </summary>
	public class ScaleToViewportUC : ExampleBaseUC
	{
		private Xceed.Chart.Core.Chart m_Chart;
		internal Point m_ViewportPoint;
		private NumericUpDown XValueUpDown;
		private NumericUpDown YValueUpDown;
		private Label PositionLabel;
		private Panel Marker;

		public ScaleToViewportUC()
		{
			XValueUpDown = new NumericUpDown();
			XValueUpDown.Location = new Point(8, 8);
			// X goes up to 10 to match the 11 points added at Load; Y keeps the NumericUpDown
			// default maximum of 100, the top line value.
			XValueUpDown.Maximum = 10;
			XValueUpDown.Value = 4;
			XValueUpDown.ValueChanged += new EventHandler(Point_Changed);
			YValueUpDown = new NumericUpDown();
			YValueUpDown.Location = new Point(8, 36);
			YValueUpDown.Value = 50;
			YValueUpDown.ValueChanged += new EventHandler(Point_Changed);
			PositionLabel = new Label();
			PositionLabel.Location = new Point(8, 64);
			PositionLabel.Size = new Size(160, 32);
			Controls.AddRange(new Control[] { XValueUpDown, YValueUpDown, PositionLabel });
			Marker = new Panel();
			Marker.Size = new Size(7, 7);
			Marker.BackColor = Color.Red;
			Load += new EventHandler(ScaleToViewportUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example turns a point given in scale values into viewport coordinates.\r\n- \"X value\" and \"Y value\": the point; the red marker is placed at its viewport position, which is shown below.";
		}

		internal override void DisconnectFromControlEvents()
		{
			if (m_Chart != null)
				m_Chart.AfterPaint -= new EventHandler(Point_Changed);
			m_ChartControl.Controls.Remove(Marker);
		}

		private void ScaleToViewportUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Scale to Viewport");
			m_Chart = m_ChartControl.Charts[0];
			m_Chart.View.SetPredefinedProjection(PredefinedProjection.Orthogonal);
			LineSeries line = (LineSeries)m_Chart.Series.Add(SeriesType.Line);
			for (int i = 0; i <= 10; i++)
				line.Add(10 * i);
			m_ChartControl.Controls.Add(Marker);
			m_Chart.AfterPaint += new EventHandler(Point_Changed);
			m_ChartControl.Refresh();
			Point_Changed(this, EventArgs.Empty);
		}

		// The rulers are linear, so a value's ruler coordinate follows from two coordinates.
		internal static float ValueToCoordinate(Axis axis, double value)
		{
			// Two sampled values fix the linear mapping: if 0 maps to 0 and 1 maps to 100, the
			// value 50 gives (50 - 0) / (100 - 0) = 0.5. Equal samples would make the divisor
			// zero, so 0 is returned instead.
			double v0 = axis.Ruler.CoordinateToValue(0);
			double v1 = axis.Ruler.CoordinateToValue(1);
			return v1 == v0 ? 0 : (float)((value - v0) / (v1 - v0));
		}

		private void Point_Changed(object sender, EventArgs e)
		{
			// Up-down changes made before Load has set m_Chart are ignored.
			if (m_Chart == null)
				return;
			Vector model = new Vector(ValueToCoordinate(m_Chart.Axis(StandardAxis.PrimaryX), (double)XValueUpDown.Value),
				ValueToCoordinate(m_Chart.Axis(StandardAxis.PrimaryY), (double)YValueUpDown.Value), 0);
			Vector viewport = new Vector();
			// If the conversion fails, the marker and the label keep their last position.
			if (!m_Chart.ConvertModelToViewportCoordinate(model, ref viewport))
				return;
			m_ViewportPoint = new Point((int)viewport.x, (int)viewport.y);
			// The marker is 7 pixels wide, so shifting it by 3 puts its centre pixel on the point.
			Marker.Location = new Point(m_ViewportPoint.X - 3, m_ViewportPoint.Y - 3);
			PositionLabel.Text = "Viewport: " + m_ViewportPoint.X + ", " + m_ViewportPoint.Y;
		}
	}
}
