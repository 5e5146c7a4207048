/*
 * Runs a function example over one generated series, A, and offers four moving averages over 5
 * points: simple, weighted, exponential and modified.
 */
using System;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Functions
{
	/// <summary>
	/// Simple, weighted, exponential and modified moving averages of a line series.
	/// </summary>
	public class MovingAveragesUC : ExampleBaseUC
	{
		internal FunctionExample m_Example;

		public MovingAveragesUC()
		{
			// All four share the period 5, so switching the choice changes only the averaging
			// method, not the window.
			m_Example = new FunctionExample(this, new string[] { "SMA(A;5)", "WMA(A;5)", "EMA(A;5)", "MMA(A;5)" });
			Load += new EventHandler(MovingAveragesUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example computes moving averages of the series A over 5 points.\r\n- \"Function\" combo box: simple, weighted, exponential or modified moving average.";
		}

		private void MovingAveragesUC_Load(object sender, EventArgs e)
		{
			m_Example.SetChart(m_ChartControl, "Moving Averages");
			m_Example.AddSource("A", FunctionExample.Wave(30, 0));
			m_Example.Start();
		}
	}
}
