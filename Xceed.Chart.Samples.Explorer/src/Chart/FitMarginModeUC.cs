/*
 * Builds one bar chart with six random values in the Load handler. It sets the chart's margin mode
 * to MinMax with a fixed margin rectangle, so the chart keeps its proportions inside that
 * rectangle instead of filling it.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Chart
{
	/// <summary>
	/// A chart fitted into its margin rectangle, keeping its proportions.
	/// </summary>
	public class FitMarginModeUC : ExampleBaseUC
	{
		public FitMarginModeUC()
		{
			this.Load += new EventHandler(this.FitMarginModeUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the fit margin mode: the chart is scaled to fit inside its margin rectangle (15% from the top and 5% from the other edges of the control) while keeping its width, height and depth proportions, so it does not fill the rectangle when the control's shape differs.";
		}

		private void FitMarginModeUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Fit Margin Mode");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.MarginMode = MarginMode.MinMax;
			// The rectangle is x, y, width and height in percent of the control: 5 + 90 leaves 5
			// on the right, and 15 + 80 leaves 5 at the bottom.
			chart.Margins = new RectangleF(5, 15, 90, 80);

			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(6);
		}
	}
}
