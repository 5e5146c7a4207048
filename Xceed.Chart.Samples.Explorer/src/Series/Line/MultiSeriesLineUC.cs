/*
 * Builds a 3D chart of three line series when the control loads: each pass of the loop adds one
 * line, names it by its position and gives it the colour at the same index. With a depth of 100
 * and the 45-degree projection, the series stand in separate rows one behind the other.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Line
{
	/// <summary>
	/// Three line series, each in its own row along the depth axis.
	/// </summary>
	public class MultiSeriesLineUC : ExampleBaseUC
	{
		public MultiSeriesLineUC()
		{
			this.Load += new EventHandler( MultiSeriesLineUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a multi-series line chart: three line series, each drawn in its own row one behind the other.";
		}

		private void MultiSeriesLineUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Multiseries Line" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;

			Color[] colors = { Color.SteelBlue, Color.Orange, Color.OliveDrab };
			for ( int i = 0; i < colors.Length; i++ )
			{
				LineSeries line = (LineSeries)chart.Series.Add( SeriesType.Line );
				line.Name = "Line " + ( i + 1 );
				line.LineFillEffect.Color = colors[i];
				line.Values.FillRandomRange( 10, 10, 100 );
			}
		}
	}
}
