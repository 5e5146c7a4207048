/*
 * Draws a grid surface with one uniform fill effect instead of palette zones. The fill is a
 * horizontal gradient from gold to sea green, and the frame is turned off so only the fill shows.
 * The wave data comes from the same GridSurfaceUC.FillWave as the other grid examples.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.GridSurface
{
	/// <summary>
	/// A grid surface filled uniformly with one fill effect instead of palette zones.
	/// </summary>
	public class GridFillEffectUC : ExampleBaseUC
	{
		private GridSurfaceSeries m_Surface;

		public GridFillEffectUC()
		{
			this.Load += new EventHandler( GridFillEffectUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the uniform fill of a grid surface: the whole surface takes one fill effect, here a gradient, instead of the palette zones.";
		}

		private void GridFillEffectUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Grid Surface Fill Effect" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;

			m_Surface = (GridSurfaceSeries)chart.Series.Add( SeriesType.GridSurface );
			m_Surface.Name = "Surface";
			// The fill effect set below takes effect with Uniform fill, which replaces the zone
			// colours.
			m_Surface.FillStyle = SurfaceFillStyle.Uniform;
			m_Surface.FillEffect.SetGradient( GradientStyle.Horizontal, GradientVariant.Variant1, Color.Gold, Color.SeaGreen );
			// With no frame, the gradient is the only thing drawn on the surface.
			m_Surface.FrameStyle = SurfaceFrameStyle.None;

			GridSurfaceUC.FillWave( m_Surface );
		}
	}
}
