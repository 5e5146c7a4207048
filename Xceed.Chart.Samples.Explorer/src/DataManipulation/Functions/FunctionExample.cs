using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.DataManipulation;

namespace Xceed.Chart.Samples.Explorer.DataManipulation.Functions
{
	/// <summary>
	/// What the function examples share: the source series, whose data series are the
	/// FunctionCalculator's arguments under their names, and a "Function" combo box whose item is
	/// one formula or several joined by " | ". Each formula's result is drawn as a line series; a
	/// result of a single value is drawn as a constant line on the primary Y axis.
	/// </summary>
	internal class FunctionExample
	{
		internal FunctionCalculator m_Calculator = new FunctionCalculator();
		internal ArrayList m_Results = new ArrayList();
		internal ComboBox FunctionCombo;
		private Xceed.Chart.Core.Chart m_Chart;
		private ChartControl m_ChartControl;

		internal FunctionExample(ExampleBaseUC owner, string[] formulas)
		{
			FunctionCombo = new ComboBox();
			FunctionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			FunctionCombo.Items.AddRange(formulas);
			FunctionCombo.Location = new Point(8, 24);
			FunctionCombo.Size = new Size(200, 21);
			FunctionCombo.SelectedIndexChanged += new EventHandler(FunctionCombo_SelectedIndexChanged);
			Label label = new Label();
			label.Text = "Function:";
			label.Location = new Point(8, 6);
			owner.Controls.AddRange(new Control[] { label, FunctionCombo });
		}

		internal void SetChart(ChartControl chartControl, string title)
		{
			m_ChartControl = chartControl;
			m_ChartControl.Labels.AddHeader(title);
			m_Chart = chartControl.Charts[0];
		}

		/// <summary>
		/// A line series holding values, named in the formulas by name.
		/// </summary>
		internal LineSeries AddSource(string name, double[] values)
		{
			LineSeries line = (LineSeries)m_Chart.Series.Add(SeriesType.Line);
			line.Name = name;
			line.DataLabels.Mode = DataLabelsMode.None;
			line.Values.Name = name;
			foreach (double value in values)
				line.Values.Add(value);
			m_Calculator.Arguments.Add(line.Values);
			return line;
		}

		/// <summary>
		/// A stock series of count days whose Open, High, Low and Close are the arguments.
		/// </summary>
		internal StockSeries AddStock(int count)
		{
			StockSeries stock = (StockSeries)m_Chart.Series.Add(SeriesType.Stock);
			stock.DataLabels.Mode = DataLabelsMode.None;
			double close = 50;
			for (int i = 0; i < count; i++)
			{
				double open = close;
				close = open + 6 * Math.Sin(i * 0.7) + ((i * 37) % 7) - 3;
				stock.OpenValues.Add(open);
				stock.CloseValues.Add(close);
				stock.HighValues.Add(Math.Max(open, close) + 2 + (i % 3));
				stock.LowValues.Add(Math.Min(open, close) - 2 - (i % 2));
			}
			m_Calculator.Arguments.Add(stock.OpenValues);
			m_Calculator.Arguments.Add(stock.HighValues);
			m_Calculator.Arguments.Add(stock.LowValues);
			m_Calculator.Arguments.Add(stock.CloseValues);
			return stock;
		}

		internal static double[] Wave(int count, double phase)
		{
			double[] values = new double[count];
			for (int i = 0; i < count; i++)
				values[i] = 50 + 30 * Math.Sin(i / 3.0 + phase) + (i * 37) % 11;
			return values;
		}

		internal void Start()
		{
			FunctionCombo.SelectedIndex = 0;
		}

		private void FunctionCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_Chart == null)
				return;
			foreach (LineSeries result in m_Results)
				m_Chart.Series.Remove(result);
			m_Results.Clear();
			AxisConstLineCollection constLines = m_Chart.Axis(StandardAxis.PrimaryY).ConstLines;
			constLines.Clear();

			foreach (string formula in ((string)FunctionCombo.SelectedItem).Split('|'))
			{
				m_Calculator.Expression = formula.Trim();
				DataSeries values = m_Calculator.Calculate();
				if (values.Count == 1)
				{
					AxisConstLine constLine = constLines.Add();
					constLine.Value = Convert.ToDouble(values[0]);
					constLine.LineProperties.Color = Color.Red;
					continue;
				}
				LineSeries result = (LineSeries)m_Chart.Series.Add(SeriesType.Line);
				result.Name = formula.Trim();
				result.DataLabels.Mode = DataLabelsMode.None;
				foreach (object value in values)
					result.Values.Add(value);
				m_Results.Add(result);
			}
			m_ChartControl.Refresh();
		}
	}
}
