/*
 * Shows three financial formulas over a stock series: the constructor hands the formula list to a
 * FunctionExample, and the Load handler binds the chart, adds 40 stock points and starts the
 * example, in that order.
 */
using System;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Functions
{
	/// <summary>
	/// True range, stochastic oscillator and relative strength index of a stock series.
	/// </summary>
	public class OtherFinancialUC : ExampleBaseUC
	{
		internal FunctionExample m_Example;

		public OtherFinancialUC()
		{
			// Each formula names its input series in parentheses, separated by semicolons; the
			// trailing 14 in two of them is the 14-day period the description gives.
			m_Example = new FunctionExample(this, new string[] { "TR(Close;High;Low)", "STOCHASTIC(Close;High;Low;14)", "RSI(Open;Close;14)" });
			Load += new EventHandler(OtherFinancialUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example applies other financial functions to a stock series.\r\n- \"Function\" combo box: the true range, the stochastic oscillator over 14 days, or the relative strength index over 14 days.";
		}

		private void OtherFinancialUC_Load(object sender, EventArgs e)
		{
			m_Example.SetChart(m_ChartControl, "Other Financial Functions");
			m_Example.AddStock(40);
			m_Example.Start();
		}
	}
}
