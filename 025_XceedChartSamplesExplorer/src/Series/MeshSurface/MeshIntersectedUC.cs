using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.MeshSurface
{
	/// <summary>
	/// Two mesh surfaces over the same fan that cut through each other.
	/// </summary>
	public class MeshIntersectedUC : ExampleBaseUC
	{
		public MeshIntersectedUC()
		{
			this.Load += new EventHandler( MeshIntersectedUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates intersected surfaces: two mesh surfaces over the same positions, a wave and an inclined plane, cut through each other; each is filled uniformly in its own colour.";
		}

		private void MeshIntersectedUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Intersected Surfaces" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
			chart.Axis( StandardAxis.PrimaryZ ).ScaleMode = AxisScaleMode.Numeric;

			MeshSurfaceSeries wave = AddMesh( chart, "Wave", delegate( double x, double z ) { return 50 + 30 * Math.Sin( x / 3 ) * Math.Cos( z / 3 ); } );
			wave.FillStyle = SurfaceFillStyle.Uniform;
			wave.FillEffect.Color = Color.SteelBlue;

			MeshSurfaceSeries plane = AddMesh( chart, "Plane", delegate( double x, double z ) { return 20 + 4 * z; } );
			plane.FillStyle = SurfaceFillStyle.Uniform;
			plane.FillEffect.Color = Color.Orange;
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
