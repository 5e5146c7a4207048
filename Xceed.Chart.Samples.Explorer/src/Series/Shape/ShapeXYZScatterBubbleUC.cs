/*
 * Scatters 12 spheres in the chart's 3D space, using X and Z values on numeric X and Z axes. Each
 * loop pass adds a Y, X and Z position and a size to every list, which keeps all six lists
 * index-aligned. The same size goes into XSizes, YSizes and ZSizes, so each shape is a round
 * bubble rather than a stretched one.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Shape
{
	/// <summary>
	/// Spheres of their own size placed at their own X, Y and Z values.
	/// </summary>
	public class ShapeXYZScatterBubbleUC : ExampleBaseUC
	{
		/// <summary>
		/// Assigned once on load and not read again in this class.
		/// </summary>
		private ShapeSeries m_Shape;

		public ShapeXYZScatterBubbleUC()
		{
			this.Load += new EventHandler( ShapeXYZScatterBubbleUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates XYZ scatter bubbles: each bubble is a sphere shape centred at its own X, Y and Z value, with the same size in all three directions.";
		}

		private void ShapeXYZScatterBubbleUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "XYZ Scatter Bubble" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
			chart.Axis( StandardAxis.PrimaryZ ).ScaleMode = AxisScaleMode.Numeric;

			m_Shape = (ShapeSeries)chart.Series.Add( SeriesType.Shape );
			m_Shape.Name = "Bubbles";
			m_Shape.UseXValues = true;
			m_Shape.UseZValues = true;
			m_Shape.Style = PointStyle.Sphere;
			m_Shape.ShapeFillEffect.Color = Color.SteelBlue;

			Random random = new Random();
			for ( int i = 0; i < 12; i++ )
			{
				// Next(5, 20) gives sizes 5 to 19, and the positions from Next(0, 100) run from 0
				// to 99, because the upper bound is exclusive.
				double size = random.Next( 5, 20 );
				m_Shape.Values.Add( (double)random.Next( 0, 100 ) );
				m_Shape.XValues.Add( (double)random.Next( 0, 100 ) );
				m_Shape.ZValues.Add( (double)random.Next( 0, 100 ) );
				m_Shape.XSizes.Add( size );
				m_Shape.YSizes.Add( size );
				m_Shape.ZSizes.Add( size );
			}
		}
	}
}
