/*
 * On Load, adds one line series of eight random values and moves both primary axes to predefined
 * positions.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Axes.General
{
	/// <summary>
	/// The value axis moved from its default place to the front right, pushed out by an offset.
	/// </summary>
	public class AxisPositionUC : ExampleBaseUC
	{
		public AxisPositionUC()
		{
			this.Load += new EventHandler(this.AxisPositionUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the position of an axis: the primary Y axis is placed on the front right edge of the chart and moved out by an offset, and the bottom axis on the front top edge.";
		}

		private void AxisPositionUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Axis Position");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			LineSeries line = (LineSeries)chart.Series.Add(SeriesType.Line);
			line.DataLabels.Mode = DataLabelsMode.None;
			line.Values.FillRandom(8);

			Axis left = chart.Axis(StandardAxis.PrimaryY);
			// The Y axis goes to the front right edge, and a PositionOffset of 5 moves it further
			// out from there.
			left.PredefinedPosition = AxisPredefinedPosition.FrontRight;
			left.PositionOffset = 5;

			// The X axis is moved to the front top edge; no offset is set for it.
			chart.Axis(StandardAxis.PrimaryX).PredefinedPosition = AxisPredefinedPosition.FrontTop;
		}
	}
}
