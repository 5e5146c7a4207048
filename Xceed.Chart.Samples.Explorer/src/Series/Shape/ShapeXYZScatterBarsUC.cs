/*
 * Builds a 5 by 5 grid of bars from the points of a shape series, using X and Z values on numeric
 * axes. ShapeBarsWithDifferentSizeUC.SizeAsBars prepares the chart and series, and then the X and
 * Z axes are fixed to -0.5..4.5. Each grid cell gets one shape whose Y size is a random height and
 * whose centre sits at half that height, so it stands on zero. All six lists get one entry per
 * point, which keeps them index-aligned.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Shape
{
	/// <summary>
	/// Bars built from shapes, placed at their own X and Z values on numeric X and depth axes.
	/// </summary>
	public class ShapeXYZScatterBarsUC : ExampleBaseUC
	{
		/// <summary>
		/// Assigned once on load and not read again in this class.
		/// </summary>
		private ShapeSeries m_Shape;

		public ShapeXYZScatterBarsUC()
		{
			this.Load += new EventHandler( ShapeXYZScatterBarsUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates XYZ scatter bars: each bar is a shape standing on the zero line on a 5 by 5 grid of X and Z values, on numeric X and depth axes.";
		}

		private void ShapeXYZScatterBarsUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "XYZ Scatter Bars" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
			chart.Axis( StandardAxis.PrimaryZ ).ScaleMode = AxisScaleMode.Numeric;

			m_Shape = (ShapeSeries)chart.Series.Add( SeriesType.Shape );
			m_Shape.Name = "Bars";
			m_Shape.UseXValues = true;
			m_Shape.UseZValues = true;
			m_Shape.Style = PointStyle.Bar;
			m_Shape.ShapeFillEffect.Color = Color.SteelBlue;

			ShapeBarsWithDifferentSizeUC.SizeAsBars( chart, m_Shape );
			// These ranges are set after SizeAsBars returns, so the axes keep them whatever that
			// call did to them. Grid indices 0–4 with a bar size of 0.6 reach from -0.3 to 4.3,
			// which leaves 0.2 to spare inside -0.5..4.5 at each end.
			chart.Axis( StandardAxis.PrimaryX ).NumericScale.AutoMin = false;
			chart.Axis( StandardAxis.PrimaryX ).NumericScale.Min = -0.5;
			chart.Axis( StandardAxis.PrimaryX ).NumericScale.AutoMax = false;
			chart.Axis( StandardAxis.PrimaryX ).NumericScale.Max = 4.5;
			chart.Axis( StandardAxis.PrimaryZ ).NumericScale.AutoMin = false;
			chart.Axis( StandardAxis.PrimaryZ ).NumericScale.Min = -0.5;
			chart.Axis( StandardAxis.PrimaryZ ).NumericScale.AutoMax = false;
			chart.Axis( StandardAxis.PrimaryZ ).NumericScale.Max = 4.5;

			// A shape is centred on its value: a bar of height v is centred at v / 2.
			Random random = new Random();
			for ( int x = 0; x < 5; x++ )
			{
				for ( int z = 0; z < 5; z++ )
				{
					// Next(10, 100) gives 10 to 99. A height of 40 puts the centre at 20, so that
					// bar runs from 0 to 40.
					double value = random.Next( 10, 100 );
					m_Shape.Values.Add( value / 2 );
					m_Shape.XValues.Add( (double)x );
					m_Shape.ZValues.Add( (double)z );
					m_Shape.YSizes.Add( value );
					m_Shape.XSizes.Add( 0.6 );
					m_Shape.ZSizes.Add( 0.6 );
				}
			}
		}
	}
}
