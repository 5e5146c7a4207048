/*
 * Builds three clouds of XYZ scatter points in one 3D chart. Each loop pass adds a point series
 * that uses X and Z values and gives it the shape and colour at its index. It then adds 15 points
 * scattered around a shared centre on all three axes. Numeric X and Z axes place the points by
 * value, and one Random feeds every cloud.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Point
{
	/// <summary>
	/// Three XYZ scatter point series, each a cloud around its own centre.
	/// </summary>
	public class XYZMultiSeriesPointUC : ExampleBaseUC
	{
		public XYZMultiSeriesPointUC()
		{
			this.Load += new EventHandler( XYZMultiSeriesPointUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates several XYZ scatter point series in one chart: each series is a cloud of points with X, Y and Z values around its own centre, in its own colour and shape.";
		}

		private void XYZMultiSeriesPointUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "XYZ Multi Series Scatter Point" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
			chart.Axis( StandardAxis.PrimaryZ ).ScaleMode = AxisScaleMode.Numeric;

			Color[] colors = { Color.SteelBlue, Color.Orange, Color.OliveDrab };
			// colors and styles are read with the same index, and the loop runs over
			// colors.Length, so styles needs at least as many entries as colors.
			PointStyle[] styles = { PointStyle.Sphere, PointStyle.Bar, PointStyle.Pyramid };
			Random random = new Random();
			for ( int i = 0; i < colors.Length; i++ )
			{
				PointSeries point = (PointSeries)chart.Series.Add( SeriesType.Point );
				point.Name = "Cloud " + ( i + 1 );
				point.UseXValues = true;
				point.UseZValues = true;
				point.PointStyle = styles[i];
				point.PointFillEffect.Color = colors[i];
				// The centres are 20, 50 and 80. Next(-15, 15) gives -15 to 14, so on every axis
				// cloud 1 spans 5–34, cloud 2 spans 35–64 and cloud 3 spans 65–94, and the clouds
				// never overlap. This holds whatever the order of AddPoint's three arguments.
				double center = 20 + i * 30;
				for ( int j = 0; j < 15; j++ )
					point.AddPoint( center + random.Next( -15, 15 ), center + random.Next( -15, 15 ), center + random.Next( -15, 15 ) );
			}
		}
	}
}
