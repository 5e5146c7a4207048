/*
 * Fills the first chart with one area series of twelve points, each with its own X value. The X
 * axis is switched to numeric scale and the series to UseXValues, so points are placed by those
 * values and the gaps between them follow the data rather than the point index.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Area
{
	/// <summary>
	/// An area series whose points have their own, unevenly spaced X values on a numeric X axis.
	/// </summary>
	public class XYScatterAreaUC : ExampleBaseUC
	{
		private AreaSeries m_Area;

		public XYScatterAreaUC()
		{
			this.Load += new EventHandler( XYScatterAreaUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates an XY scatter area chart: each point has its own X value, so the points are spaced unevenly along a numeric X axis.";
		}

		private void XYScatterAreaUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "XY Scatter Area" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;

			m_Area = (AreaSeries)chart.Series.Add( SeriesType.Area );
			m_Area.Name = "Area";
			m_Area.UseXValues = true;
			m_Area.AreaFillEffect.Color = Color.SteelBlue;

			Random random = new Random();
			double x = 0;
			for ( int i = 0; i < 12; i++ )
			{
				// Each pass adds 1..9 to x, so X values rise strictly; steps of 3 and then 7 give
				// X values 3 and 10. Y values are 10..99, and both lists get one entry per pass,
				// so index i matches in both.
				x += random.Next( 1, 10 );
				m_Area.Values.Add( (double)random.Next( 10, 100 ) );
				m_Area.XValues.Add( x );
			}
		}
	}
}
