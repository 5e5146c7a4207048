/*
 * Keeps a line series scrolling in real time. On load it seeds the line with one value and adds a
 * red constant line at 50 on the primary Y axis, and only then starts a Windows Forms timer. Each
 * tick, five a second, moves the line one random step, drops the oldest point past 50, moves the
 * constant line to the new value and refreshes the control. DisconnectFromControlEvents stops the
 * timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.RealTimeCharts
{
	/// <summary>
	/// A timer adds a value to a line series on each tick and drops the oldest past 50 values, so
	/// the line scrolls; a constant line follows the newest value.
	/// </summary>
	public class RealTimeConstLineUC : ExampleBaseUC
	{
		/// <summary>
		/// Cap on kept points: once the line holds 50 values, each tick adds one and removes one,
		/// so the count stays at 50.
		/// </summary>
		private const int MaxPoints = 50;
		internal LineSeries m_Line;
		internal AxisConstLine m_ConstLine;
		internal Timer m_Timer;
		private Random m_Random = new Random();

		public RealTimeConstLineUC()
		{
			m_Timer = new Timer();
			m_Timer.Interval = 200;
			m_Timer.Tick += new EventHandler(Timer_Tick);
			Load += new EventHandler(RealTimeConstLineUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example adds a new value to the line five times a second; the line scrolls left once it holds 50 values, and the red constant line marks the newest value.";
		}

		internal override void DisconnectFromControlEvents()
		{
			m_Timer.Stop();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_Timer.Dispose();
			base.Dispose(disposing);
		}

		private void RealTimeConstLineUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Real Time Chart");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			m_Line = (LineSeries)chart.Series.Add(SeriesType.Line);
			// The seed value is needed because Timer_Tick reads the last value, which an empty
			// line would not have.
			m_Line.Add(50);
			m_ConstLine = chart.Axis(StandardAxis.PrimaryY).ConstLines.Add();
			m_ConstLine.LineProperties.Color = Color.Red;
			m_ConstLine.Value = 50;
			m_Timer.Start();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			double last = (double)m_Line.Values[m_Line.Values.Count - 1];
			// Random.Next(-10, 11) yields -10..10 and the result is clamped to 0..100; a last
			// value of 95 with a step of +10 gives 100, not 105.
			double value = Math.Max(0, Math.Min(100, last + m_Random.Next(-10, 11)));
			m_Line.Add(value);
			if (m_Line.Values.Count > MaxPoints)
				m_Line.Values.RemoveAt(0);
			m_ConstLine.Value = value;
			m_ChartControl.Refresh();
		}
	}
}
