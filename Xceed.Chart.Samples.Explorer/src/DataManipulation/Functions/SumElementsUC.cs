/*
 * Sums a line series three ways by passing SUM and CUMSUM formulas to a FunctionExample; Load
 * binds the chart, adds the source series A built by FunctionExample.Wave(30, 0), and then starts
 * the example.
 */
using System;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Functions
{
	/// <summary>
	/// The sum of a line series' values, in groups, or running.
	/// </summary>
	public class SumElementsUC : ExampleBaseUC
	{
		internal FunctionExample m_Example;

		public SumElementsUC()
		{
			// The formulas refer to the source by the name A that Load gives it in AddSource, so
			// the two names must match.
			m_Example = new FunctionExample(this, new string[] { "SUM(A)", "SUM(A;5)", "CUMSUM(A)" });
			Load += new EventHandler(SumElementsUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example sums the values of the series A: all of them (a red constant line), each group of 5, or the running total.\r\n- \"Function\" combo box: the kind of sum.";
		}

		private void SumElementsUC_Load(object sender, EventArgs e)
		{
			m_Example.SetChart(m_ChartControl, "Sum of Data Items");
			m_Example.AddSource("A", FunctionExample.Wave(30, 0));
			m_Example.Start();
		}
	}
}
