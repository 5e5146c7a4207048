/*
 * Fills the first chart with three area series, shown from the 45-degree, 30-elevation angle. Each
 * series is set to MultiAreaMode.Series, so it gets its own row along the depth axis instead of
 * sharing one.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Area
{
	/// <summary>
	/// Three area series, each in its own row along the depth axis.
	/// </summary>
	public class MultiSeriesAreaUC : ExampleBaseUC
	{
		public MultiSeriesAreaUC()
		{
			this.Load += new EventHandler( MultiSeriesAreaUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a multi-series area chart: three area series, each drawn in its own row one behind the other.";
		}

		private void MultiSeriesAreaUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Multiseries Area" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			// A depth of 100 leaves room for the three rows one behind the other.
			chart.Depth = 100;

			// The colour array sets the number of series: one area for each colour.
			Color[] colors = { Color.SteelBlue, Color.Orange, Color.OliveDrab };
			for ( int i = 0; i < colors.Length; i++ )
			{
				AreaSeries area = (AreaSeries)chart.Series.Add( SeriesType.Area );
				area.Name = "Area " + ( i + 1 );
				area.MultiAreaMode = MultiAreaMode.Series;
				area.AreaFillEffect.Color = colors[i];
				area.Values.FillRandomRange( 10, 10, 100 );
			}
		}
	}
}
