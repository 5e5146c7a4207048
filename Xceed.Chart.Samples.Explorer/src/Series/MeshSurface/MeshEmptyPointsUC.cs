/*
 * Cuts a hole in a mesh surface. The load handler builds the shared wave surface through
 * MeshSurfaceUC.AddMesh on numeric X and Z axes, then clears a square block of elevations to
 * DBNull so that the cells touching them are left undrawn. The zone fill and contour frame show
 * the hole's edge against the coloured zones.
 */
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

			MeshSurfaceSeries mesh = MeshSurfaceUC.AddMesh( chart, "Surface", MeshSurfaceUC.Wave );
			mesh.FillStyle = SurfaceFillStyle.Zone;
			mesh.FrameStyle = SurfaceFrameStyle.Contour;
			// x and z each run from 5 through 9, so 5 × 5 = 25 elevations become empty, and every
			// cell touching one of them drops out of the surface.
			for ( int x = 5; x < 10; x++ )
			{
				for ( int z = 5; z < 10; z++ )
					mesh.Data.SetValueY( x, z, DBNull.Value );
			}
		}
	}
}
