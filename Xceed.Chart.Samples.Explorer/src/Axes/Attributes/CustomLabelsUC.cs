/*
 * Sets up the custom labels example on Load: a bar series of random values, then the primary Y
 * axis's automatic labels turned off and three coloured labels added through AddLabel.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Axes.Attributes
{
	/// <summary>
	/// Custom labels on the left axis naming value levels, in place of plain numbers.
	/// </summary>
	public class CustomLabelsUC : ExampleBaseUC
	{
		public CustomLabelsUC()
		{
			this.Load += new EventHandler(this.CustomLabelsUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates axis custom labels: the left axis shows the texts \"Low\", \"Target\" and \"High\" at the values 20, 50 and 80 instead of its automatic labels.";
		}

		private void CustomLabelsUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Axis Custom Labels");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandomRange(6, 10, 90);

			Axis left = chart.Axis(StandardAxis.PrimaryY);
			// Turning the automatic labels off leaves the axis showing only the three custom
			// texts.
			left.NumericScale.AutoLabels = false;
			AddLabel(left, 20, "Low", Color.DarkRed);
			AddLabel(left, 50, "Target", Color.DarkOrange);
			AddLabel(left, 80, "High", Color.DarkGreen);
		}

		private static void AddLabel(Axis axis, double value, string text, Color color)
		{
			// Each call adds one label to the axis's CustomLabels at the given value and gives its
			// text a solid colour.
			AxisLabel label = axis.CustomLabels.Add();
			label.Value = value;
			label.Text = text;
			label.TextProps.FillEffect.SetSolidColor(color);
		}
	}
}
