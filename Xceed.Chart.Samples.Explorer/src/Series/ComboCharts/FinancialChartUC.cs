using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Samples.Explorer.Series.Stock;

namespace Xceed.Chart.Samples.Explorer.Series.ComboCharts
{
	/// <summary>
	/// A financial chart: price candles on the left axis and the traded volume as bars on the right
	/// axis, both over the same trading days.
	/// </summary>
	public class FinancialChartUC : ExampleBaseUC
	{
		private StockSeries m_Stock;
		private BarSeries m_Volume;

		public FinancialChartUC()
		{
			this.Load += new EventHandler( FinancialChartUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example combines series in a financial chart: the stock series shows each day's open, high, low and close prices (left axis), the bar series the day's volume (right axis).";
		}

		private void FinancialChartUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Financial Chart" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );
			chart.Axis( StandardAxis.Right ).Visible = true;

			m_Volume = (BarSeries)chart.Series.Add( SeriesType.Bar );
			m_Volume.Name = "Volume";
			m_Volume.DisplayOnAxis( StandardAxis.PrimaryY, false );
			m_Volume.DisplayOnAxis( StandardAxis.Right, true );
			m_Volume.BarFillEffect.Color = Color.LightSteelBlue;
			m_Volume.DataLabels.Mode = DataLabelsMode.None;

			m_Stock = (StockSeries)chart.Series.Add( SeriesType.Stock );
			m_Stock.Name = "Price";
			m_Stock.DataLabels.Mode = DataLabelsMode.None;

			// A random walk of prices, and the volume of each day.
			Random random = new Random();
			double close = 100;
			for ( int i = 0; i < 20; i++ )
			{
				close = StockCandleUC.AddDay( m_Stock, random, close );
				m_Volume.Values.Add( (double)random.Next( 1000, 5000 ) );
			}
		}
	}
}
