using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Chart
{
	/// <summary>
	/// Two charts stacked one above the other, each stretched over its half of the control.
	/// </summary>
	public class StretchMarginStackChartsUC : ExampleBaseUC
	{
		public StretchMarginStackChartsUC()
		{
			this.Load += new EventHandler(this.StretchMarginStackChartsUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates stacking charts with the stretch margin mode: a price line fills the upper chart and a volume bar series the lower one, each stretched over its own band of the control with the same left and right margins, so their X axes line up.";
		}

		private void StretchMarginStackChartsUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Stacking Charts");

			Xceed.Chart.Core.Chart upper = m_ChartControl.Charts[0];
			upper.MarginMode = MarginMode.Stretch;
			upper.Margins = new RectangleF(8, 10, 84, 50);
			((ViewBase)upper.View).SetPredefinedProjection(PredefinedProjection.Orthogonal);
			LineSeries price = (LineSeries)upper.Series.Add(SeriesType.Line);
			price.Name = "Price";
			price.DataLabels.Mode = DataLabelsMode.None;
			price.Values.FillRandomRange(20, 40, 60);

			Xceed.Chart.Core.Chart lower = m_ChartControl.Charts.Add();
			lower.MarginMode = MarginMode.Stretch;
			lower.Margins = new RectangleF(8, 65, 84, 27);
			((ViewBase)lower.View).SetPredefinedProjection(PredefinedProjection.Orthogonal);
			BarSeries volume = (BarSeries)lower.Series.Add(SeriesType.Bar);
			volume.Name = "Volume";
			volume.DataLabels.Mode = DataLabelsMode.None;
			volume.Values.FillRandomRange(20, 100, 500);
		}
	}
}
