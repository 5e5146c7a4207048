/*
 * Shows a line chart that is stretched over its margin rectangle and grows in real time. The Load
 * handler fills 20 random values and starts a 200 ms timer. Each tick appends a value near the
 * last one, trims the series to 50 points and repaints. The timer belongs to this control:
 * DisconnectFromControlEvents stops it and Dispose releases it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Chart
{
	/// <summary>
	/// A chart stretched over its whole margin rectangle; a timer adds a value to its line on each
	/// tick and drops the oldest past 50 values.
	/// </summary>
	public class StretchMarginModeUC : ExampleBaseUC
	{
		private const int MaxPoints = 50;
		internal LineSeries m_Line;
		internal Timer m_Timer;
		private Random m_Random = new Random();

		public StretchMarginModeUC()
		{
			m_Timer = new Timer();
			m_Timer.Interval = 200;
			m_Timer.Tick += new EventHandler(Timer_Tick);
			this.Load += new EventHandler(this.StretchMarginModeUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the stretch margin mode: the chart is stretched to fill its whole margin rectangle (5% from the sides, 12% from the top and 8% from the bottom of the control), whatever the control's shape. A new value is added to the line five times a second.";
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

		private void StretchMarginModeUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Stretch Margin Mode");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			((ViewBase)chart.View).SetPredefinedProjection(PredefinedProjection.Orthogonal);
			chart.MarginMode = MarginMode.Stretch;
			// The right edge is 5 + 90 = 95 and the bottom is 12 + 80 = 92, so 5% and 8% stay
			// free.
			chart.Margins = new RectangleF(5, 12, 90, 80);

			m_Line = (LineSeries)chart.Series.Add(SeriesType.Line);
			m_Line.DataLabels.Mode = DataLabelsMode.None;
			m_Line.Values.FillRandom(20);
			m_Timer.Start();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			double last = (double)m_Line.Values[m_Line.Values.Count - 1];
			// The step is Next(-10, 11), so -10 to 10, and the result is clamped to 0..100; for
			// example, a last value of 95 plus 8 gives 103, which is stored as 100.
			m_Line.Add(Math.Max(0, Math.Min(100, last + m_Random.Next(-10, 11))));
			// With 20 starting values the count first passes 50 on the 31st tick (51 values); from
			// then on each tick adds one value and drops the oldest.
			if (m_Line.Values.Count > MaxPoints)
				m_Line.Values.RemoveAt(0);
			m_ChartControl.Refresh();
		}
	}
}
