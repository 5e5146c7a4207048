/*
 * Runs a function example over one generated series, A. Each of its two choices draws three lines:
 * the 10-point moving average and the bands above and below it.
 */
using System;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Functions
{
	/// <summary>
	/// Bollinger bands of a line series: the moving average with an upper and a lower band.
	/// </summary>
	public class BollingerBandsUC : ExampleBaseUC
	{
		internal FunctionExample m_Example;

		public BollingerBandsUC()
		{
			// Formulas joined by | form one choice; the signed last argument puts one band above
			// and one below, at 2 or 1 deviations.
			m_Example = new FunctionExample(this, new string[] { "SMA(A;10) | BOLLINGER(A;10;2) | BOLLINGER(A;10;-2)", "SMA(A;10) | BOLLINGER(A;10;1) | BOLLINGER(A;10;-1)" });
			Load += new EventHandler(BollingerBandsUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example draws the Bollinger bands of the series A over 10 points: the moving average and the bands the chosen number of standard deviations above and below it.\r\n- \"Function\" combo box: the width of the bands.";
		}

		private void BollingerBandsUC_Load(object sender, EventArgs e)
		{
			m_Example.SetChart(m_ChartControl, "Bollinger Bands");
			m_Example.AddSource("A", FunctionExample.Wave(30, 0));
			m_Example.Start();
		}
	}
}
