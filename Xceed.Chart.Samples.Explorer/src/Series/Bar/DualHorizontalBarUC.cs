/*
 * Builds an age pyramid on a chart with the HorizontalLeft style. Men and women get one bar series
 * each, with the same age labels. The men's values are negative and the women's bars are stacked
 * into the same row, so for each age group the two bars spread to opposite sides of zero.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Bar
{
	/// <summary>
	/// Two bar series on a horizontal chart, one growing to the left (negative values) and one to
	/// the right, stacked in the same row.
	/// </summary>
	public class DualHorizontalBarUC : ExampleBaseUC
	{
		public DualHorizontalBarUC()
		{
			this.Load += new EventHandler( DualHorizontalBarUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a dual horizontal bar chart: on a horizontal chart the first series holds negative values and grows to one side, the second, stacked on it, grows to the other side.";
		}

		private void DualHorizontalBarUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Dual Horizontal Bar" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.PredefinedChartStyle = PredefinedChartStyle.HorizontalLeft;

			string[] ages = { "0-9", "10-19", "20-29", "30-39", "40-49", "50-59", "60+" };
			BarSeries men = (BarSeries)chart.Series.Add( SeriesType.Bar );
			men.Name = "Men";
			men.BarFillEffect.Color = Color.SteelBlue;
			BarSeries women = (BarSeries)chart.Series.Add( SeriesType.Bar );
			women.Name = "Women";
			// Stacked puts the women's bars in the men's row. Because the men hold negative
			// values, the two series extend in opposite directions.
			women.MultiBarMode = MultiBarMode.Stacked;
			women.BarFillEffect.Color = Color.Crimson;

			Random random = new Random();
			foreach ( string age in ages )
			{
				// Negating Random.Next(20, 100) gives -20..-99 for men, and women get 20..99. Both
				// use the same age label, so each category holds one bar from each series.
				men.Add( -random.Next( 20, 100 ), age );
				women.Add( random.Next( 20, 100 ), age );
			}
		}
	}
}
