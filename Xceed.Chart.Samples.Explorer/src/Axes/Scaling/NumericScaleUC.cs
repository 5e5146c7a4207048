/*
 * On Load, adds a line series of ten random values in the range 5 to 95. It then fixes the primary
 * Y axis's numeric scale instead of letting it fit the data.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Axes.Scaling
{
	/// <summary>
	/// The left axis on a numeric scale from 0 to 100 with a major tick every 20.
	/// </summary>
	public class NumericScaleUC : ExampleBaseUC
	{
		public NumericScaleUC()
		{
			this.Load += new EventHandler(this.NumericScaleUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the numeric scale: the left axis runs from 0 to 100 with a major tick every 20 and one minor tick between them.";
		}

		private void NumericScaleUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Numeric Scale");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			LineSeries line = (LineSeries)chart.Series.Add(SeriesType.Line);
			line.DataLabels.Mode = DataLabelsMode.None;
			line.Values.FillRandomRange(10, 5, 95);

			Axis left = chart.Axis(StandardAxis.PrimaryY);
			left.ScaleMode = AxisScaleMode.Numeric;
			// Automatic min and max are turned off so that the Min and Max below take effect; the
			// range stays 0 to 100 whatever the random values are.
			left.NumericScale.AutoMin = false;
			left.NumericScale.AutoMax = false;
			left.NumericScale.Min = 0;
			left.NumericScale.Max = 100;
			// A custom step of 20 gives majors at 0, 20, 40, 60, 80 and 100, and the one minor
			// tick falls between each pair, at 10, 30, 50 and so on.
			left.NumericScale.MajorTickMode = MajorTickModeNumeric.CustomStep;
			left.NumericScale.CustomStep = 20;
			left.NumericScale.MinorTickCount = 1;
		}
	}
}
