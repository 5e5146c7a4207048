/*
 * Builds three line series in one 3D chart when the control loads, like the multi-series sample.
 * Every series after the first is switched to the overlapped mode, so all three share the first
 * one's row and cross each other.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Line
{
	/// <summary>
	/// Three line series overlapped in one row along the depth axis.
	/// </summary>
	public class OverlappedLineUC : ExampleBaseUC
	{
		public OverlappedLineUC()
		{
			this.Load += new EventHandler( OverlappedLineUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates overlapped lines: the second and third line series are drawn in the row of the first, so the three lines cross each other.";
		}

		private void OverlappedLineUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Overlapped Line" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			Color[] colors = { Color.SteelBlue, Color.Orange, Color.OliveDrab };
			for ( int i = 0; i < colors.Length; i++ )
			{
				LineSeries line = (LineSeries)chart.Series.Add( SeriesType.Line );
				line.Name = "Line " + ( i + 1 );
				line.LineFillEffect.Color = colors[i];
				line.Values.FillRandomRange( 10, 10, 100 );
				// Only series 2 and 3 are switched. The first (i == 0) keeps its default mode and
				// gives the row that the other two are drawn in.
				if ( i > 0 )
					line.MultiLineMode = MultiLineMode.Overlapped;
			}
		}
	}
}
