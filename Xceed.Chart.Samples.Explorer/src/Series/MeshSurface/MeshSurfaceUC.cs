using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.MeshSurface
{
	/// <summary>
	/// A mesh surface: a grid of elevations whose cells stand at their own X and Z positions.
	/// </summary>
	public class MeshSurfaceUC : ExampleBaseUC
	{
		public MeshSurfaceUC()
		{
			this.Load += new EventHandler( MeshSurfaceUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a mesh surface: unlike a grid surface, each cell of the grid has its own X and Z position, here bent into a fan, and the surface is filled with the zones of an automatic palette.";
		}

		private void MeshSurfaceUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Mesh Surface" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
			chart.Axis( StandardAxis.PrimaryZ ).ScaleMode = AxisScaleMode.Numeric;

			MeshSurfaceSeries mesh = AddMesh( chart, "Surface", Wave );
			mesh.FillStyle = SurfaceFillStyle.Zone;
			mesh.FrameStyle = SurfaceFrameStyle.Contour;
		}

		/// <summary>
		/// The elevation of the wave the mesh examples show, at an X and Z position.
		/// </summary>
		internal static double Wave( double x, double z )
		{
			return 50 + 30 * Math.Sin( x / 3 ) * Math.Cos( z / 3 );
		}

		/// <summary>
		/// Adds a mesh surface over a 15 by 15 grid bent into a fan: the cell in column X and row Z
		/// stands at its own X and Z position, at the elevation the function gives there.
		/// </summary>
		internal static MeshSurfaceSeries AddMesh( Xceed.Chart.Core.Chart chart, string name, Func<double, double, double> elevation )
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
