using System;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Samples.Explorer.Series.Stock
{
	/// <summary>
	/// A stock series whose days are dates on a date/time X axis, weekends left out.
	/// </summary>
	public class StockDateTimeUC : ExampleBaseUC
	{
		private StockSeries m_Stock;

		public StockDateTimeUC()
		{
			this.Load += new EventHandler( StockDateTimeUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a stock chart on a date/time axis: each candle has its trading day as X value, so the gaps of the weekends show on the date scale.";
		}

		private void StockDateTimeUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "DateTime Stock" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.DateTime;
			chart.Axis( StandardAxis.PrimaryX ).ValueFormatting.Format = ValueFormat.Date;

			m_Stock = (StockSeries)chart.Series.Add( SeriesType.Stock );
			m_Stock.Name = "Stock";
			m_Stock.UseXValues = true;
			m_Stock.DataLabels.Mode = DataLabelsMode.None;

			// A random walk over the trading days of four weeks; X values are OLE Automation dates.
			Random random = new Random();
			DateTime day = DateTime.Today.AddDays( -28 );
			double close = 100;
			for ( int i = 0; i < 28; i++, day = day.AddDays( 1 ) )
			{
				if ( day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday )
					continue;
				m_Stock.XValues.Add( day.ToOADate() );
				close = StockCandleUC.AddDay( m_Stock, random, close );
			}
		}
	}
}
