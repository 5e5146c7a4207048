/*
 * Keeps three sine waves scrolling. On load it adds 60 points to each wave and starts a timer that
 * ticks ten times a second. Each tick appends the next point of every wave and removes its first
 * one, so each wave keeps 60 points. The step counter m_nStep is the x of the next point, so the
 * seed loop and the ticks draw one unbroken curve.
 */
using System;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.RealTimeCharts
{
	/// <summary>
	/// Three sine waves of different frequencies; a timer adds the next point of each on every
	/// tick and drops the oldest, so the waves scroll.
	/// </summary>
	public class WavesUC : ExampleBaseUC
	{
		private const int MaxPoints = 60;
		internal LineSeries[] m_Waves;
		internal Timer m_Timer;
		private int m_nStep;

		public WavesUC()
		{
			m_Timer = new Timer();
			m_Timer.Interval = 100;
			m_Timer.Tick += new EventHandler(Timer_Tick);
			Load += new EventHandler(WavesUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example scrolls three sine waves: ten times a second each wave gets its next point and loses its oldest one.";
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

		private void WavesUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Waves");
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			m_Waves = new LineSeries[3];
			for (int i = 0; i < m_Waves.Length; i++)
			{
				m_Waves[i] = (LineSeries)chart.Series.Add(SeriesType.Line);
				m_Waves[i].DataLabels.Mode = DataLabelsMode.None;
			}
			// The field itself serves as the loop variable, so it ends at 60 and the first tick
			// goes on from step 60.
			for (m_nStep = 0; m_nStep < MaxPoints; m_nStep++)
				AddStep();
			m_Timer.Start();
		}

		private void AddStep()
		{
			for (int i = 0; i < m_Waves.Length; i++)
				m_Waves[i].Add(50 + 40 * Math.Sin(m_nStep * 0.1 * (i + 1)));
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			// AddStep reads m_nStep as the current step, so it has to run before the increment.
			AddStep();
			m_nStep++;
			foreach (LineSeries wave in m_Waves)
				wave.Values.RemoveAt(0);
			m_ChartControl.Refresh();
		}
	}
}
