using System;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Stock
{
	/// <summary>
	/// A stock series of 20 days drawn with the Bar candle style.
	/// </summary>
	public class StockCandleUC : ExampleBaseUC
	{
		private StockSeries m_Stock;

		public StockCandleUC()
		{
			this.Load += new EventHandler( StockCandleUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a candle chart: each candle is a box from the open to the close value, white when the price rose and black when it fell, with a line from the low to the high value.";
		}

		private void StockCandleUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Candle" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );

			m_Stock = (StockSeries)chart.Series.Add( SeriesType.Stock );
			m_Stock.Name = "Stock";
			m_Stock.DataLabels.Mode = DataLabelsMode.None;
			m_Stock.CandleStyle = CandleStyle.Bar;

			Random random = new Random();
			double close = 100;
			for ( int i = 0; i < 20; i++ )
				close = AddDay( m_Stock, random, close );
		}

		/// <summary>
		/// Adds a day of a random walk to the stock series: it opens at the previous close, and its
		/// high and low stand a little outside its open and close. Returns the day's close.
		/// </summary>
		internal static double AddDay( StockSeries stock, Random random, double close )
		{
			double open = close;
			close = open + random.Next( -10, 11 );
			stock.OpenValues.Add( open );
			stock.CloseValues.Add( close );
			stock.HighValues.Add( Math.Max( open, close ) + random.Next( 1, 6 ) );
			stock.LowValues.Add( Math.Min( open, close ) - random.Next( 1, 6 ) );
			return close;
		}
	}
}
