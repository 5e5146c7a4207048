/*
 * Fills the first chart with one steel blue bar series of random values. It sets the predefined
 * HorizontalLeft chart style, which turns the chart so the bars grow from the left instead of
 * upward.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Bar
{
	/// <summary>
	/// One bar series on a chart turned horizontal: the bars grow from the left.
	/// </summary>
	public class HorizontalBarUC : ExampleBaseUC
	{
		private BarSeries m_Bar;

		public HorizontalBarUC()
		{
			this.Load += new EventHandler( HorizontalBarUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a horizontal bar chart: the chart style HorizontalLeft turns the chart so that the bars grow from the left.";
		}

		private void HorizontalBarUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Horizontal Bar" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			// Only the chart style changes here; projection and depth stay as the control has
			// them.
			chart.PredefinedChartStyle = PredefinedChartStyle.HorizontalLeft;

			m_Bar = (BarSeries)chart.Series.Add( SeriesType.Bar );
			m_Bar.Name = "Bar";
			m_Bar.BarFillEffect.Color = Color.SteelBlue;
			m_Bar.Values.FillRandomRange( 6, 10, 100 );
		}
	}
}
