/*
 * Runs a function example over the generated series A and B with four general purpose formulas,
 * one of which nests SUB inside ABS.
 */
using System;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Functions
{
	/// <summary>
	/// Absolute value, power, and the higher or lower of two series point by point.
	/// </summary>
	public class GeneralPurpose1UC : ExampleBaseUC
	{
		internal FunctionExample m_Example;

		public GeneralPurpose1UC()
		{
			// ABS(SUB(A;50)) gives the distance from 50, so a point at 35 becomes 15; HIGH and LOW
			// read B as well as A.
			m_Example = new FunctionExample(this, new string[] { "ABS(SUB(A;50))", "POW(A;1.5)", "HIGH(A;B)", "LOW(A;B)" });
			Load += new EventHandler(GeneralPurpose1UC_Load);
		}

		internal override string GetDescription()
		{
			return "This example applies general purpose functions to the series A and B.\r\n- \"Function\" combo box: the absolute value of A - 50, A to the power 1.5, the higher or the lower of A and B at each point.";
		}

		private void GeneralPurpose1UC_Load(object sender, EventArgs e)
		{
			m_Example.SetChart(m_ChartControl, "General Purpose Functions 1");
			m_Example.AddSource("A", FunctionExample.Wave(30, 0));
			m_Example.AddSource("B", FunctionExample.Wave(30, 2));
			m_Example.Start();
		}
	}
}
