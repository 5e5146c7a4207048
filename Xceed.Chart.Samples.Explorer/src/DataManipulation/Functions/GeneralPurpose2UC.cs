/*
 * Runs a function example over one generated series, A, with three choices: the standard
 * deviation, the point count, and an exponential average weighted 0.3.
 */
using System;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Functions
{
	/// <summary>
	/// Standard deviation, count and exponential average of a line series.
	/// </summary>
	public class GeneralPurpose2UC : ExampleBaseUC
	{
		internal FunctionExample m_Example;

		public GeneralPurpose2UC()
		{
			m_Example = new FunctionExample(this, new string[] { "STDDEV(A)", "COUNT(A)", "EXPAVG(A;0.3)" });
			Load += new EventHandler(GeneralPurpose2UC_Load);
		}

		internal override string GetDescription()
		{
			return "This example applies general purpose functions to the series A.\r\n- \"Function\" combo box: the standard deviation (a red constant line), the number of points, or an exponential average with the weight 0.3.";
		}

		private void GeneralPurpose2UC_Load(object sender, EventArgs e)
		{
			m_Example.SetChart(m_ChartControl, "General Purpose Functions 2");
			// A is the only source added, and each formula reads it by this name.
			m_Example.AddSource("A", FunctionExample.Wave(30, 0));
			m_Example.Start();
		}
	}
}
