/*
 * Draws two mesh surfaces through MeshSurfaceUC.AddMesh on the same chart and the same numeric X
 * and Z axes, so they cover the same positions and cut through each other where their heights
 * cross. The wave uses the shared MeshSurfaceUC.Wave function and the plane uses an inline one.
 * Each surface is filled uniformly in its own colour, so the line where they meet shows.
 */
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

			MeshSurfaceSeries wave = MeshSurfaceUC.AddMesh( chart, "Wave", MeshSurfaceUC.Wave );
			wave.FillStyle = SurfaceFillStyle.Uniform;
			wave.FillEffect.Color = Color.SteelBlue;

			// The plane's height depends only on z and grows by 4 per unit: z = 0 gives 20 and z =
			// 5 gives 40. Because x is ignored, the plane tilts along the depth axis only.
			MeshSurfaceSeries plane = MeshSurfaceUC.AddMesh( chart, "Plane", delegate( double x, double z ) { return 20 + 4 * z; } );
			plane.FillStyle = SurfaceFillStyle.Uniform;
			plane.FillEffect.Color = Color.Orange;
		}
	}
}
