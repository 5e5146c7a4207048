/*
 * Places 30 spheres in the chart's 3D space. The X and Z axes are numeric and the series uses X
 * and Z values. The Y, X and Z lists are each filled with 30 random values from 0 to 100, and the
 * point at an index takes its three coordinates from the three lists at that index.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Point
{
	/// <summary>
	/// A point series whose points have their own X and Z values, on numeric X and depth axes.
	/// </summary>
	public class XYZScatterPointUC : ExampleBaseUC
	{
		/// <summary>
		/// Assigned once on load and not read again in this class.
		/// </summary>
		private PointSeries m_Point;

		public XYZScatterPointUC()
		{
			this.Load += new EventHandler( XYZScatterPointUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates an XYZ scatter point chart: each point has a random X, Y and Z value, placed in the chart's 3D space on numeric axes.";
		}

		private void XYZScatterPointUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "XYZ Scatter Point" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
			chart.Axis( StandardAxis.PrimaryZ ).ScaleMode = AxisScaleMode.Numeric;

			m_Point = (PointSeries)chart.Series.Add( SeriesType.Point );
			m_Point.Name = "Point";
			m_Point.UseXValues = true;
			m_Point.UseZValues = true;
			m_Point.PointStyle = PointStyle.Sphere;
			m_Point.PointFillEffect.Color = Color.SteelBlue;
			// All three lists get the same count of 30, so every point has an X, a Y and a Z
			// value.
			m_Point.Values.FillRandomRange( 30, 0, 100 );
			m_Point.XValues.FillRandomRange( 30, 0, 100 );
			m_Point.ZValues.FillRandomRange( 30, 0, 100 );
		}
	}
}
