using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Chart
{
	/// <summary>
	/// A chart stretched over its whole margin rectangle.
	/// </summary>
	public class StretchMarginModeUC : ExampleBaseUC
	{
		public StretchMarginModeUC()
		{
			this.Load += new EventHandler(this.StretchMarginModeUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the stretch margin mode: the chart is stretched to fill its whole margin rectangle (5% from the sides, 12% from the top and 8% from the bottom of the control), whatever the control's shape.";
		}

		private void StretchMarginModeUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Stretch Margin Mode");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			((ViewBase)chart.View).SetPredefinedProjection(PredefinedProjection.Orthogonal);
			chart.MarginMode = MarginMode.Stretch;
			chart.Margins = new RectangleF(5, 12, 90, 80);

			LineSeries line = (LineSeries)chart.Series.Add(SeriesType.Line);
			line.DataLabels.Mode = DataLabelsMode.None;
			line.Values.FillRandom(20);
		}
	}
}
