using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Shape
{
	/// <summary>
	/// Bars built from shapes, placed at their own X values on a numeric X axis.
	/// </summary>
	public class ShapeXYScatterBarsUC : ExampleBaseUC
	{
		private ShapeSeries m_Shape;

		public ShapeXYScatterBarsUC()
		{
			this.Load += new EventHandler( ShapeXYScatterBarsUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates XY scatter bars: each bar is a shape standing on the zero line at its own X value on a numeric X axis, with its own width.";
		}

		private void ShapeXYScatterBarsUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "XY Scatter Bars" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;

			m_Shape = (ShapeSeries)chart.Series.Add( SeriesType.Shape );
			m_Shape.Name = "Bars";
			m_Shape.UseXValues = true;
			m_Shape.Style = PointStyle.Bar;
			m_Shape.ShapeFillEffect.Color = Color.SteelBlue;

			ShapeBarsWithDifferentSizeUC.SizeAsBars( chart, m_Shape );

			// A shape is centred on its value: a bar of height v is centred at v / 2.
			Random random = new Random();
			double x = 0;
			for ( int i = 0; i < 8; i++ )
			{
				double value = random.Next( 20, 100 );
				double width = random.Next( 2, 8 );
				x += width + random.Next( 1, 5 );
				m_Shape.Values.Add( value / 2 );
				m_Shape.XValues.Add( x );
				m_Shape.YSizes.Add( value );
				m_Shape.XSizes.Add( width );
				m_Shape.ZSizes.Add( 0.5 );
			}
		}
	}
}
