using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Shape
{
	/// <summary>
	/// A small house modelled from shapes: a box for the walls, a pyramid for the roof, boxes for
	/// the chimney and the door.
	/// </summary>
	public class ShapeHomeUC : ExampleBaseUC
	{
		public ShapeHomeUC()
		{
			this.Load += new EventHandler( ShapeHomeUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates 3D modeling with shapes: each part of a house is a shape placed at its X, Y and Z position with its own sizes, the walls, chimney and door as boxes and the roof as a pyramid.";
		}

		private void ShapeHomeUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "3D Modeling with Shapes" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
			chart.Axis( StandardAxis.PrimaryZ ).ScaleMode = AxisScaleMode.Numeric;

			// The parts are sized in axis units; the axes range over the centres only, so each
			// is set to hold the whole house.
			chart.Axis( StandardAxis.PrimaryX ).NumericScale.AutoMin = false;
			chart.Axis( StandardAxis.PrimaryX ).NumericScale.Min = 0;
			chart.Axis( StandardAxis.PrimaryX ).NumericScale.AutoMax = false;
			chart.Axis( StandardAxis.PrimaryX ).NumericScale.Max = 100;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.AutoMin = false;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.Min = 0;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.AutoMax = false;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.Max = 80;
			chart.Axis( StandardAxis.PrimaryZ ).NumericScale.AutoMin = false;
			chart.Axis( StandardAxis.PrimaryZ ).NumericScale.Min = 0;
			chart.Axis( StandardAxis.PrimaryZ ).NumericScale.AutoMax = false;
			chart.Axis( StandardAxis.PrimaryZ ).NumericScale.Max = 100;

			// Each row: centre X, Y, Z and sizes X, Y, Z.
			AddParts( chart, "Walls", PointStyle.Bar, Color.Wheat, new double[,] { { 50, 20, 50, 60, 40, 60 } } );
			AddParts( chart, "Roof", PointStyle.Pyramid, Color.Firebrick, new double[,] { { 50, 55, 50, 70, 30, 70 } } );
			AddParts( chart, "Chimney and door", PointStyle.Bar, Color.SaddleBrown,
				new double[,] { { 65, 58, 60, 8, 20, 8 }, { 50, 10, 19, 12, 20, 2 } } );
		}

		private static void AddParts( Xceed.Chart.Core.Chart chart, string name, PointStyle style, Color color, double[,] parts )
		{
			ShapeSeries shape = (ShapeSeries)chart.Series.Add( SeriesType.Shape );
			shape.Name = name;
			shape.UseXValues = true;
			shape.UseZValues = true;
			shape.Style = style;
			shape.XSizesUnits = MeasurementUnits.Scale;
			shape.YSizesUnits = MeasurementUnits.Scale;
			shape.ZSizesUnits = MeasurementUnits.Scale;
			shape.DataLabels.Mode = DataLabelsMode.None;
			shape.ShapeFillEffect.Color = color;
			for ( int i = 0; i < parts.GetLength( 0 ); i++ )
			{
				shape.XValues.Add( parts[i, 0] );
				shape.Values.Add( parts[i, 1] );
				shape.ZValues.Add( parts[i, 2] );
				shape.XSizes.Add( parts[i, 3] );
				shape.YSizes.Add( parts[i, 4] );
				shape.ZSizes.Add( parts[i, 5] );
			}
		}
	}
}
