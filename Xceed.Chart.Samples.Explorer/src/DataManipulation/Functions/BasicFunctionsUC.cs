/*
 * Runs a function example that combines two generated series, A and B, point by point with one of
 * four arithmetic formulas. Load sets the chart, adds both sources and then calls Start.
 */
using System;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Functions
{
	/// <summary>
	/// Adds, subtracts, multiplies or divides two line series point by point.
	/// </summary>
	public class BasicFunctionsUC : ExampleBaseUC
	{
		internal FunctionExample m_Example;

		public BasicFunctionsUC()
		{
			m_Example = new FunctionExample(this, new string[] { "ADD(A;B)", "SUB(A;B)", "MUL(A;B)", "DIV(A;B)" });
			Load += new EventHandler(BasicFunctionsUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example applies the basic arithmetic functions to the series A and B.\r\n- \"Function\" combo box: add, subtract, multiply or divide; the result is the third line.";
		}

		private void BasicFunctionsUC_Load(object sender, EventArgs e)
		{
			m_Example.SetChart(m_ChartControl, "Basic Functions");
			m_Example.AddSource("A", FunctionExample.Wave(30, 0));
			// Both A and B must be added, since every formula reads both names.
			m_Example.AddSource("B", FunctionExample.Wave(30, 2));
			m_Example.Start();
		}
	}
}
