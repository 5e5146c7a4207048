/*
 * Builds four bar series whose multi-bar modes come from one table. Bar 1 opens the row and bar 2
 * stacks on it; bar 3 starts a second stack clustered beside the first, and bar 4 stacks on bar 3.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Bar
{
	/// <summary>
	/// Two stacks of two bar series each, the second stack clustered beside the first.
	/// </summary>
	public class ClusterStackCombinationUC : ExampleBaseUC
	{
		public ClusterStackCombinationUC()
		{
			this.Load += new EventHandler( ClusterStackCombinationUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example combines clustering and stacking: bars 1 and 2 form one stack, bars 3 and 4 a second stack clustered beside the first.";
		}

		private void ClusterStackCombinationUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Cluster Stack Combination" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			// The loop runs over modes and indexes colors with the same i, so both tables must
			// keep the same length. Their order matters, since Stacked and Clustered each relate a
			// series to the series added before it.
			MultiBarMode[] modes = { MultiBarMode.Series, MultiBarMode.Stacked, MultiBarMode.Clustered, MultiBarMode.Stacked };
			Color[] colors = { Color.SteelBlue, Color.LightSteelBlue, Color.OliveDrab, Color.YellowGreen };
			for ( int i = 0; i < modes.Length; i++ )
			{
				BarSeries bar = (BarSeries)chart.Series.Add( SeriesType.Bar );
				bar.Name = "Bar " + ( i + 1 );
				bar.MultiBarMode = modes[i];
				bar.BarFillEffect.Color = colors[i];
				bar.Values.FillRandomRange( 6, 10, 100 );
			}
		}
	}
}
