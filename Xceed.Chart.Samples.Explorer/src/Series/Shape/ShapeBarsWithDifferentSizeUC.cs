using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Shape
{
	/// <summary>
	/// Bars built from shapes, each with its own width and depth.
	/// </summary>
	public class ShapeBarsWithDifferentSizeUC : ExampleBaseUC
	{
		private ShapeSeries m_Shape;

		public ShapeBarsWithDifferentSizeUC()
		{
			this.Load += new EventHandler( ShapeBarsWithDifferentSizeUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates bars with different sizes: each bar is a shape standing on the zero line, as tall as its value, with its own width and depth.";
		}

		private void ShapeBarsWithDifferentSizeUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Bars with Different Size" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			m_Shape = (ShapeSeries)chart.Series.Add( SeriesType.Shape );
			m_Shape.Name = "Bars";
			m_Shape.Style = PointStyle.Bar;
			m_Shape.ShapeFillEffect.Color = Color.SteelBlue;

			SizeAsBars( chart, m_Shape );

			// A shape is centred on its value: a bar of height v is centred at v / 2.
			Random random = new Random();
			for ( int i = 0; i < 8; i++ )
			{
				double value = random.Next( 20, 100 );
				double size = random.Next( 2, 10 ) / 10.0;
				m_Shape.Values.Add( value / 2 );
				m_Shape.YSizes.Add( value );
				m_Shape.XSizes.Add( size );
				m_Shape.ZSizes.Add( size );
			}
		}

		/// <summary>
		/// Makes the shapes bars from the zero line up to 100: sized in axis units, on a vertical
		/// axis that holds them whole (the axes range over the shapes' centres only), and without
		/// labels, which would show the centre, half the bar's value.
		/// </summary>
		internal static void SizeAsBars( Xceed.Chart.Core.Chart chart, ShapeSeries shape )
		{
			shape.XSizesUnits = MeasurementUnits.Scale;
			shape.YSizesUnits = MeasurementUnits.Scale;
			shape.ZSizesUnits = MeasurementUnits.Scale;
			shape.DataLabels.Mode = DataLabelsMode.None;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.AutoMin = false;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.Min = 0;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.AutoMax = false;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.Max = 100;
		}
	}
}
