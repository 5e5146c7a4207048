/*
 * Runs a function example over one generated series, A, that shows its 5-point momentum either as
 * a difference (MOMENTUM) or as a ratio in percent (MOMENTUMDIV).
 */
using System;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Functions
{
	/// <summary>
	/// Momentum of a line series, as a difference or as a percentage.
	/// </summary>
	public class MomentumsUC : ExampleBaseUC
	{
		internal FunctionExample m_Example;

		public MomentumsUC()
		{
			// Both formulas use the same period of 5, so only the form of the result differs
			// between the choices.
			m_Example = new FunctionExample(this, new string[] { "MOMENTUM(A;5)", "MOMENTUMDIV(A;5)" });
			Load += new EventHandler(MomentumsUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example computes the momentum of the series A over 5 points.\r\n- \"Function\" combo box: the momentum as a difference or as a ratio in percent.";
		}

		private void MomentumsUC_Load(object sender, EventArgs e)
		{
			m_Example.SetChart(m_ChartControl, "Momentum");
			m_Example.AddSource("A", FunctionExample.Wave(30, 0));
			m_Example.Start();
		}
	}
}
