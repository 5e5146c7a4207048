/*
 * Adds a bar series of four quarterly values and turns on a data label for every point. Each label
 * is formatted from the point's label and value, with an arrow of length 5 and a visible backplane
 * behind the text.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.SeriesAttributes
{
	/// <summary>
	/// A bar series whose data points each show a data label with the point's label and value.
	/// </summary>
	public class SeriesAttribsDataLabelsUC : ExampleBaseUC
	{
		public SeriesAttribsDataLabelsUC()
		{
			this.Load += new EventHandler(this.SeriesAttribsDataLabelsUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the data labels of a series: each bar shows a label with the data point's label and value, drawn above the bar with an arrow.";
		}

		private void SeriesAttribsDataLabelsUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Data Labels");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.Name = "Sales";
			bar.BarFillEffect.SetSolidColor(Color.SteelBlue);
			bar.Add(12, "Q1");
			bar.Add(18, "Q2");
			bar.Add(15, "Q3");
			bar.Add(22, "Q4");

			bar.DataLabels.Mode = DataLabelsMode.Every;
			// The tags take each point's own label and value, so the first bar reads "Q1: 12" and
			// the last reads "Q4: 22".
			bar.DataLabels.Format = "<label>: <value>";
			bar.DataLabels.ArrowLength = 5;
			bar.DataLabels.Text.Backplane.Visible = true;
		}
	}
}
