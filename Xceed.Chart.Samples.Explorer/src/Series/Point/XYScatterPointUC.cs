/*
 * Plots a flat scatter of 30 points that carry their own X values. The X axis is switched to a
 * numeric scale and the series is set to use X values. Then the Y list and the X list are both
 * filled with the same count, under an orthogonal projection.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Point
{
	/// <summary>
	/// A point series whose points have their own X values on a numeric X axis.
	/// </summary>
	public class XYScatterPointUC : ExampleBaseUC
	{
		private PointSeries m_Point;

		public XYScatterPointUC()
		{
			this.Load += new EventHandler( XYScatterPointUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates an XY scatter point chart: each point has a random X and Y value, placed on numeric X and Y axes.";
		}

		private void XYScatterPointUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "XY Scatter Point" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;

			m_Point = (PointSeries)chart.Series.Add( SeriesType.Point );
			m_Point.Name = "Point";
			m_Point.UseXValues = true;
			m_Point.PointStyle = PointStyle.Ellipse;
			m_Point.PointFillEffect.Color = Color.SteelBlue;
			// Both lists get 30 entries between -100 and 100. The Y value at an index pairs with
			// the X value at the same index, so the two counts are kept equal.
			m_Point.Values.FillRandomRange( 30, -100, 100 );
			m_Point.XValues.FillRandomRange( 30, -100, 100 );
		}
	}
}
