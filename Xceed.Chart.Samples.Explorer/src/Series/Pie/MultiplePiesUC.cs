/*
 * Shows three pies side by side. Because a chart draws one pie only, the loop reuses the control's
 * first chart and adds two more. It places each chart in its own column of margins and gives it a
 * pie series named after a year, with four random car-maker wedges.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Pie
{
	/// <summary>
	/// Three pies side by side, each the one pie series of its own chart.
	/// </summary>
	public class MultiplePiesUC : ExampleBaseUC
	{
		public MultiplePiesUC()
		{
			this.Load += new EventHandler( MultiplePiesUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates multiple pies: a chart draws one pie only, so the control holds three charts side by side, each with the pie series of one year.";
		}

		private void MultiplePiesUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Multiple Pies" );

			// One Random serves all three pies, so their values come from one sequence. Each
			// Next(5, 30) gives 5 to 29 because the upper bound is exclusive.
			Random random = new Random();
			for ( int i = 0; i < 3; i++ )
			{
				// Chart 0 already exists, so only passes 1 and 2 call Charts.Add, which leaves
				// exactly three charts.
				Xceed.Chart.Core.Chart chart = ( i == 0 ) ? m_ChartControl.Charts[0] : m_ChartControl.Charts.Add();
				chart.View.SetPredefinedProjection( PredefinedProjection.Pie3D );
				// A left edge of 3 + i × 33 gives 3, 36 and 69. With a width of 28 the charts span
				// 3–31, 36–64 and 69–97, leaving gaps of 5, and the series are named 2004, 2005
				// and 2006.
				chart.Margins = new RectangleF( 3 + i * 33, 20, 28, 60 );
				chart.MarginMode = MarginMode.Stretch;

				PieSeries pie = (PieSeries)chart.Series.Add( SeriesType.Pie );
				pie.Name = ( 2004 + i ).ToString();
				pie.Appearance.FillMode = AppearanceFillMode.Predefined;
				foreach ( string label in new string[] { "Toyota", "Ford", "Honda", "BMW" } )
					pie.Add( random.Next( 5, 30 ), label );
			}
		}
	}
}
