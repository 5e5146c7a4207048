/*
 * Fills the first chart with four bar series of random values, each with its own colour, shown
 * from the 45-degree, 30-elevation angle. All of them use MultiBarMode.Series, so none stacks or
 * clusters and each stands in its own row along the depth axis.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Bar
{
	/// <summary>
	/// Four bar series, each in its own row along the depth axis.
	/// </summary>
	public class ManhattanBarUC : ExampleBaseUC
	{
		public ManhattanBarUC()
		{
			this.Load += new EventHandler( ManhattanBarUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a Manhattan bar chart: four bar series, each standing in its own row one behind the other.";
		}

		private void ManhattanBarUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Manhattan Bar" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			// A depth of 100 leaves room for the four rows one behind the other.
			chart.Depth = 100;

			Color[] colors = { Color.SteelBlue, Color.Orange, Color.OliveDrab, Color.Crimson };
			for ( int i = 0; i < colors.Length; i++ )
			{
				BarSeries bar = (BarSeries)chart.Series.Add( SeriesType.Bar );
				bar.Name = "Bar " + ( i + 1 );
				bar.MultiBarMode = MultiBarMode.Series;
				bar.BarFillEffect.Color = colors[i];
				bar.Values.FillRandomRange( 6, 10, 100 );
			}
		}
	}
}
