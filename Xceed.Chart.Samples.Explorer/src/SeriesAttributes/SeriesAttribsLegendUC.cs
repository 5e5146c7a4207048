/*
 * Shows one legend entry per data point. Four bars are added, each with its own label and
 * FillEffect, and the appearance fill mode is set to DataPoints so those fills are used. The
 * series legend then switches to data-point mode with a format of label followed by value.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.SeriesAttributes
{
	/// <summary>
	/// A bar series that shows one legend entry for each of its data points.
	/// </summary>
	public class SeriesAttribsLegendUC : ExampleBaseUC
	{
		public SeriesAttribsLegendUC()
		{
			this.Load += new EventHandler(this.SeriesAttribsLegendUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates how a series shows on the legend: the bar series lists each data point with its own fill, label and value.";
		}

		private void SeriesAttribsLegendUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Series Legend");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.Name = "Fruits";
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Add(10, "Apples", new FillEffect(Color.Red));
			bar.Add(20, "Oranges", new FillEffect(Color.Orange));
			bar.Add(30, "Bananas", new FillEffect(Color.Yellow));
			bar.Add(25, "Pears", new FillEffect(Color.Green));
			// DataPoints makes the fills passed to Add colour the bars, matching the per-point
			// entries on the legend.
			bar.Appearance.FillMode = AppearanceFillMode.DataPoints;

			bar.Legend.Mode = SeriesLegendMode.DataPoints;
			// With this format the first entry reads "Apples 10" and the last reads "Pears 25".
			bar.Legend.Format = "<label> <value>";
		}
	}
}
