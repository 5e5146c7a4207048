/*
 * Fills a mesh surface with one fill effect instead of palette zones. The load handler builds the
 * wave surface through MeshSurfaceUC.AddMesh on numeric X and Z axes, switches the fill style to
 * Uniform and gives the fill effect a horizontal gold-to-sea-green gradient.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.MeshSurface
{
	/// <summary>
	/// A mesh surface filled uniformly with one fill effect instead of palette zones.
	/// </summary>
	public class MeshFillEffectUC : ExampleBaseUC
	{
		public MeshFillEffectUC()
		{
			this.Load += new EventHandler( MeshFillEffectUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the uniform fill of a mesh surface: the whole surface takes one fill effect, here a gradient, instead of the palette zones.";
		}

		private void MeshFillEffectUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Mesh Surface Fill Effect" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
			chart.Axis( StandardAxis.PrimaryZ ).ScaleMode = AxisScaleMode.Numeric;

			MeshSurfaceSeries mesh = MeshSurfaceUC.AddMesh( chart, "Surface", MeshSurfaceUC.Wave );
			// The gradient set on FillEffect on the next line is what colours the surface because
			// the style is Uniform; under zone fill the palette colours it instead.
			mesh.FillStyle = SurfaceFillStyle.Uniform;
			mesh.FillEffect.SetGradient( GradientStyle.Horizontal, GradientVariant.Variant1, Color.Gold, Color.SeaGreen );
			// With no frame, the gradient is the only thing drawn on the surface.
			mesh.FrameStyle = SurfaceFrameStyle.None;
		}
	}
}
