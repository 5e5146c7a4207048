using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.FloatBar
{
	/// <summary>
	/// One float bar series on a chart turned horizontal, as a schedule of tasks.
	/// </summary>
	public class HorizontalFloatBarUC : ExampleBaseUC
	{
		private FloatBarSeries m_FloatBar;

		public HorizontalFloatBarUC()
		{
			this.Load += new EventHandler( HorizontalFloatBarUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a horizontal float bar chart, as a schedule: on a chart turned horizontal each task bar runs from its begin value to its end value.";
		}

		private void HorizontalFloatBarUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Horizontal Float Bar" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.PredefinedChartStyle = PredefinedChartStyle.HorizontalLeft;

			m_FloatBar = (FloatBarSeries)chart.Series.Add( SeriesType.FloatBar );
			m_FloatBar.Name = "Tasks";
			m_FloatBar.FloatBarFillEffect.Color = Color.DarkOrange;

			// Each bar runs from its begin value (Values) to its end value (EndValues).
			Random random = new Random();
			foreach ( string task in new string[] { "Design", "Build", "Test", "Deploy", "Review" } )
			{
				double begin = random.Next( 0, 50 );
				m_FloatBar.Add( begin, task );
				m_FloatBar.EndValues.Add( begin + random.Next( 10, 50 ) );
			}
		}
	}
}
