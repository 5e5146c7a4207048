/*
 * Runs a function example over one generated series, A. The constructor hands FunctionExample the
 * four formulas to choose from; Load binds it to the chart control, adds the source and starts it.
 */
using System;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Functions
{
	/// <summary>
	/// The average, minimum and maximum of a line series.
	/// </summary>
	public class AverageMedianMinMaxUC : ExampleBaseUC
	{
		internal FunctionExample m_Example;

		public AverageMedianMinMaxUC()
		{
			m_Example = new FunctionExample(this, new string[] { "AVERAGE(A)", "MIN(A)", "MAX(A)", "AVERAGE(A;5)" });
			Load += new EventHandler(AverageMedianMinMaxUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example computes the average, the minimum or the maximum of the series A, shown as a red constant line, or the average of each group of 5 points.\r\n- \"Function\" combo box: the function to compute.";
		}

		private void AverageMedianMinMaxUC_Load(object sender, EventArgs e)
		{
			m_Example.SetChart(m_ChartControl, "Average, Min, Max");
			// The source name A must match the name the formulas use.
			m_Example.AddSource("A", FunctionExample.Wave(30, 0));
			m_Example.Start();
		}
	}
}
