/*
 * Runs a function example on stock data. Load sets the chart, calls AddStock(40) and starts the
 * example. The two choices show either both directional indicators or the index, over 14 days.
 */
using System;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Functions
{
	/// <summary>
	/// Directional movement indicators of a stock series.
	/// </summary>
	public class DirectionalMovementUC : ExampleBaseUC
	{
		internal FunctionExample m_Example;

		public DirectionalMovementUC()
		{
			m_Example = new FunctionExample(this, new string[] { "DI_POS(Close;High;Low;14) | DI_NEG(Close;High;Low;14)", "DMI(Close;High;Low;14)" });
			Load += new EventHandler(DirectionalMovementUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example computes the directional movement of a stock series over 14 days.\r\n- \"Function\" combo box: the positive and negative directional indicators, or the directional movement index.";
		}

		private void DirectionalMovementUC_Load(object sender, EventArgs e)
		{
			m_Example.SetChart(m_ChartControl, "Directional Movement");
			// No source is added by name; the Close, High and Low inputs of the formulas rest on
			// this call.
			m_Example.AddStock(40);
			m_Example.Start();
		}
	}
}
