/*
 * On Load, adds a bar series with five fixed values and sets the primary Y axis to a base 10
 * logarithmic scale.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Axes.Scaling
{
	/// <summary>
	/// Values spanning five powers of ten on a base 10 logarithmic left axis.
	/// </summary>
	public class LogarithmicScaleUC : ExampleBaseUC
	{
		public LogarithmicScaleUC()
		{
			this.Load += new EventHandler(this.LogarithmicScaleUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the logarithmic scale: the bars range from 1 to 100000 and the left axis shows them on a base 10 logarithmic scale, with a major tick at each power of ten.";
		}

		private void LogarithmicScaleUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Logarithmic Scale");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			// UseOrigin is turned off, so the bars are not drawn from an origin value.
			bar.UseOrigin = false;
			// All values are positive, as a logarithm needs: log10 of 1 is 0 and log10 of 100000
			// is 5, so the bars span five powers of ten.
			bar.Values.Add(1.0);
			bar.Values.Add(15.0);
			bar.Values.Add(230.0);
			bar.Values.Add(4200.0);
			bar.Values.Add(100000.0);

			Axis left = chart.Axis(StandardAxis.PrimaryY);
			left.ScaleMode = AxisScaleMode.Logarithmic;
			left.LogarithmicScale.LogarithmBase = 10;
			// PowAutoStep places the major ticks at powers of the base: 1, 10, 100 and so on.
			left.LogarithmicScale.MajorTickMode = MajorTickModeLogarithmic.PowAutoStep;
		}
	}
}
