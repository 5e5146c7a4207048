using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.MeshSurface
{
	/// <summary>
	/// A mesh surface with a hole: the cells around empty elevations are not drawn.
	/// </summary>
	public class MeshEmptyPointsUC : ExampleBaseUC
	{
		public MeshEmptyPointsUC()
		{
			this.Load += new EventHandler( MeshEmptyPointsUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates empty data points in a mesh surface: the elevations of the cells in the middle of the fan are empty, so the cells that touch them leave a hole in the surface.";
		}

		private void MeshEmptyPointsUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Mesh Surface Empty Data Points" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
			chart.Axis( StandardAxis.PrimaryZ ).ScaleMode = AxisScaleMode.Numeric;

			MeshSurfaceSeries mesh = AddMesh( chart, "Surface", delegate( double x, double z ) { return 50 + 30 * Math.Sin( x / 3 ) * Math.Cos( z / 3 ); } );
			mesh.FillStyle = SurfaceFillStyle.Zone;
			mesh.FrameStyle = SurfaceFrameStyle.Contour;
			for ( int x = 5; x < 10; x++ )
			{
				for ( int z = 5; z < 10; z++ )
					mesh.Data.SetValueY( x, z, DBNull.Value );
			}
		}

		/// <summary>
		/// Adds a mesh surface over a 15 by 15 grid bent into a fan: the cell in column X and row Z
		/// stands at its own X and Z position, at the elevation the function gives there.
		/// </summary>
		private static MeshSurfaceSeries AddMesh( Xceed.Chart.Core.Chart chart, string name, Func<double, double, double> elevation )
		{
			MeshSurfaceSeries mesh = (MeshSurfaceSeries)chart.Series.Add( SeriesType.MeshSurface );
			mesh.Name = name;
			mesh.Data.SetGridSize( 15, 15 );
			for ( int x = 0; x < 15; x++ )
			{
				for ( int z = 0; z < 15; z++ )
				{
					double angle = ( x - 7 ) * Math.PI / 28;
					double radius = 2 + z;
					double posX = radius * Math.Sin( angle );
					double posZ = radius * Math.Cos( angle );
					mesh.Data.SetValue( x, z, elevation( posX, posZ ), posX, posZ );
				}
			}
			return mesh;
		}
	}
}
