/*
 * Draws 20 days of stock data with the Stick candle style on a flat orthogonal view. Data labels
 * are turned off, and StockCandleUC.AddDay adds each day.
 */
using System;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Stock
{
	/// <summary>
	/// A stock series of 20 days drawn with the Stick candle style.
	/// </summary>
	public class StockStickUC : ExampleBaseUC
	{
		/// <summary>
		/// Assigned once on load and passed to AddDay, but not read elsewhere in this class.
		/// </summary>
		private StockSeries m_Stock;

		public StockStickUC()
		{
			this.Load += new EventHandler( StockStickUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a stick stock chart: each day is a line from the low to the high value, with ticks at the open and close values.";
		}

		private void StockStickUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Stick" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );

			m_Stock = (StockSeries)chart.Series.Add( SeriesType.Stock );
			m_Stock.Name = "Stock";
			m_Stock.DataLabels.Mode = DataLabelsMode.None;
			m_Stock.CandleStyle = CandleStyle.Stick;

			Random random = new Random();
			double close = 100;
			// Each call gets the previous close and returns the next one, which feeds the
			// following call. The days therefore form one chained sequence starting from a close
			// of 100, and the calls have to run in order.
			for ( int i = 0; i < 20; i++ )
				close = StockCandleUC.AddDay( m_Stock, random, close );
		}
	}
}
