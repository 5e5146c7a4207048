using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Shape
{
	/// <summary>
	/// One shape series: a cylinder of one size centred on each value.
	/// </summary>
	public class ShapeUC : ExampleBaseUC
	{
		private ShapeSeries m_Shape;

		public ShapeUC()
		{
			this.Load += new EventHandler( ShapeUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a standard shape chart: one shape series, a cylinder centred on each category at its value, sized by its X, Y and Z sizes in axis units.";
		}

		private void ShapeUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Standard Shape" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			m_Shape = (ShapeSeries)chart.Series.Add( SeriesType.Shape );
			m_Shape.Name = "Shape";
			m_Shape.Style = PointStyle.Cylinder;
			m_Shape.ShapeFillEffect.Color = Color.SteelBlue;
			// The sizes are in axis units; the axes range over the values only, so the ranges
			// are set to hold the whole shapes.
			m_Shape.XSizesUnits = MeasurementUnits.Scale;
			m_Shape.YSizesUnits = MeasurementUnits.Scale;
			m_Shape.ZSizesUnits = MeasurementUnits.Scale;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.AutoMin = false;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.Min = 0;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.AutoMax = false;
			chart.Axis( StandardAxis.PrimaryY ).NumericScale.Max = 110;
			m_Shape.Values.FillRandomRange( 8, 20, 100 );
			for ( int i = 0; i < m_Shape.Values.Count; i++ )
			{
				m_Shape.XSizes.Add( 0.6 );
				m_Shape.YSizes.Add( 10.0 );
				m_Shape.ZSizes.Add( 0.6 );
			}
		}
	}
}
