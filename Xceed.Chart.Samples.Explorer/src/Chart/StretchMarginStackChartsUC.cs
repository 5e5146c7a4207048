/*
 * Stacks two charts in one control, a price line above and a volume bar series below. Each is
 * stretched over its own band, with the same left edge and width, so their X axes line up. Load
 * sets up both charts and starts a 200 ms timer. Each tick appends one price and one volume, trims
 * both series together once they pass 50 points, and repaints.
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
	/// Two charts stacked one above the other, each stretched over its half of the control; a timer
	/// adds a price and a volume on each tick and drops the oldest past 50.
	/// </summary>
	public class StretchMarginStackChartsUC : ExampleBaseUC
	{
		private const int MaxPoints = 50;
		internal LineSeries m_Price;
		internal BarSeries m_Volume;
		internal Timer m_Timer;
		private Random m_Random = new Random();

		public StretchMarginStackChartsUC()
		{
			m_Timer = new Timer();
			m_Timer.Interval = 200;
			m_Timer.Tick += new EventHandler(Timer_Tick);
			this.Load += new EventHandler(this.StretchMarginStackChartsUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates stacking charts with the stretch margin mode: a price line fills the upper chart and a volume bar series the lower one, each stretched over its own band of the control with the same left and right margins, so their X axes line up. A new price and volume are added five times a second.";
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

		private void StretchMarginStackChartsUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Stacking Charts");

			Xceed.Chart.Core.Chart upper = m_ChartControl.Charts[0];
			upper.MarginMode = MarginMode.Stretch;
			// The upper band runs from 10 to 60 percent of the height; x 8 and width 84 place both
			// charts between 8 and 92.
			upper.Margins = new RectangleF(8, 10, 84, 50);
			((ViewBase)upper.View).SetPredefinedProjection(PredefinedProjection.Orthogonal);
			m_Price = (LineSeries)upper.Series.Add(SeriesType.Line);
			m_Price.Name = "Price";
			m_Price.DataLabels.Mode = DataLabelsMode.None;
			m_Price.Values.FillRandomRange(20, 40, 60);

			Xceed.Chart.Core.Chart lower = m_ChartControl.Charts.Add();
			lower.MarginMode = MarginMode.Stretch;
			// The lower band runs from 65 to 92, leaving a gap of 5 below the upper chart.
			lower.Margins = new RectangleF(8, 65, 84, 27);
			((ViewBase)lower.View).SetPredefinedProjection(PredefinedProjection.Orthogonal);
			m_Volume = (BarSeries)lower.Series.Add(SeriesType.Bar);
			m_Volume.Name = "Volume";
			m_Volume.DataLabels.Mode = DataLabelsMode.None;
			m_Volume.Values.FillRandomRange(20, 100, 500);
			m_Timer.Start();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			double last = (double)m_Price.Values[m_Price.Values.Count - 1];
			// The price moves by -2 to 2 and is clamped to 40..60, the range it was filled with;
			// the volume is drawn from 100 to 499, since the upper bound of Next is exclusive.
			m_Price.Add(Math.Max(40, Math.Min(60, last + m_Random.Next(-2, 3))));
			m_Volume.Add(m_Random.Next(100, 500));
			// Only the price count is checked: both series start with 20 values and gain one per
			// tick, so their counts stay equal and the oldest point is dropped from each.
			if (m_Price.Values.Count > MaxPoints)
			{
				m_Price.Values.RemoveAt(0);
				m_Volume.Values.RemoveAt(0);
			}
			m_ChartControl.Refresh();
		}
	}
}
