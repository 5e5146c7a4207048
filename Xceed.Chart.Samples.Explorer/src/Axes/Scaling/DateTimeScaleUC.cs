/*
 * On Load, builds a line series with twelve random Y values and twelve date X values one month
 * apart, and sets the bottom axis to a date-time scale.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Samples.Explorer.Axes.Scaling
{
	/// <summary>
	/// A line over twelve months, its X values dates on a date-time bottom axis.
	/// </summary>
	public class DateTimeScaleUC : ExampleBaseUC
	{
		public DateTimeScaleUC()
		{
			this.Load += new EventHandler(this.DateTimeScaleUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the date-time scale: the line's X values are the first days of twelve months, and the bottom axis labels them as dates with a major tick every two months.";
		}

		private void DateTimeScaleUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("DateTime Scale");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			LineSeries line = (LineSeries)chart.Series.Add(SeriesType.Line);
			line.DataLabels.Mode = DataLabelsMode.None;
			// UseXValues makes the series take its X positions from XValues.
			line.UseXValues = true;
			line.Values.FillRandomRange(12, 20, 80);
			DateTime month = new DateTime(2003, 1, 1);
			for (int i = 0; i < 12; i++)
				line.XValues.Add(month.AddMonths(i).ToOADate());

			Axis bottom = chart.Axis(StandardAxis.PrimaryX);
			bottom.ScaleMode = AxisScaleMode.DateTime;
			bottom.DateTimeScale.MajorTickMode = MajorTickModeDateTime.Months;
			// With month ticks and a step of 2, a major tick falls on every second month.
			bottom.DateTimeScale.MonthsStep = 2;
			bottom.ValueFormatting.Format = ValueFormat.Date;
		}
	}
}
