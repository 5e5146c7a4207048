/*
 * Reports what lies under the mouse. Load adds a random bar series and hooks MouseMove and
 * MouseDown, and both handlers pass an event name and the event args to ShowHit. ShowHit hit-tests
 * the pixel and writes the element, plus the series and data point indices when a series was hit.
 * DisconnectFromControlEvents unhooks both handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.Interactivity
{
	/// <summary>
	/// Handles the chart control's mouse events: the element under the mouse is found with HitTest
	/// and named, with its series and data point, for each move and click.
	/// </summary>
	public class MouseEventsUC : ExampleBaseUC
	{
		private Label EventLabel;

		public MouseEventsUC()
		{
			EventLabel = new Label();
			EventLabel.Location = new Point(8, 8);
			EventLabel.Size = new Size(170, 80);
			Controls.Add(EventLabel);
			Load += new EventHandler(MouseEventsUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example handles the mouse events of the chart control: move the mouse over the chart or click it, and the event, the chart element under the mouse and the data point hit are shown.";
		}

		internal override void DisconnectFromControlEvents()
		{
			m_ChartControl.MouseMove -= new MouseEventHandler(ChartControl_MouseMove);
			m_ChartControl.MouseDown -= new MouseEventHandler(ChartControl_MouseDown);
		}

		private void MouseEventsUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Mouse Events");
			BarSeries bar = (BarSeries)m_ChartControl.Charts[0].Series.Add(SeriesType.Bar);
			bar.Values.FillRandomRange(6, 10, 100);
			m_ChartControl.MouseMove += new MouseEventHandler(ChartControl_MouseMove);
			m_ChartControl.MouseDown += new MouseEventHandler(ChartControl_MouseDown);
		}

		private void ChartControl_MouseMove(object sender, MouseEventArgs e)
		{
			ShowHit("Mouse move", e);
		}

		private void ChartControl_MouseDown(object sender, MouseEventArgs e)
		{
			// e.Button names the pressed button, as in "Mouse down (Left)".
			ShowHit("Mouse down (" + e.Button + ")", e);
		}

		private void ShowHit(string eventName, MouseEventArgs e)
		{
			HitTestResult hit = m_ChartControl.HitTest(e.X, e.Y);
			// The text is replaced on every event, so the label shows only the latest one.
			EventLabel.Text = eventName + " at " + e.X + ", " + e.Y + "\r\nElement: " + hit.ChartElement;
			// A SeriesIndex of -1 means no series was hit, so the series line is left off.
			if (hit.SeriesIndex != -1)
				EventLabel.Text += "\r\nSeries " + hit.SeriesIndex + ", data point " + hit.DataPointIndex;
		}
	}
}
