/*
 * Fills the first chart with three bar series of random values, each with its own colour and name.
 * The first series opens the row and the other two are clustered with it, so in each category
 * three bars stand side by side.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Bar
{
	/// <summary>
	/// Three bar series clustered side by side in one row.
	/// </summary>
	public class ClusterBarUC : ExampleBaseUC
	{
		public ClusterBarUC()
		{
			this.Load += new EventHandler( ClusterBarUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a cluster bar chart: the second and third bar series are clustered beside the first, so the bars of each category stand side by side in one row.";
		}

		private void ClusterBarUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Cluster Bar" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			Color[] colors = { Color.SteelBlue, Color.Orange, Color.OliveDrab };
			for ( int i = 0; i < colors.Length; i++ )
			{
				BarSeries bar = (BarSeries)chart.Series.Add( SeriesType.Bar );
				bar.Name = "Bar " + ( i + 1 );
				// Only the first series uses Series mode; each later one uses Clustered and joins
				// the row before it. Setting all three to Series would give three rows instead of
				// one.
				bar.MultiBarMode = ( i == 0 ) ? MultiBarMode.Series : MultiBarMode.Clustered;
				bar.BarFillEffect.Color = colors[i];
				bar.Values.FillRandomRange( 6, 10, 100 );
			}
		}
	}
}
