/*
 * Turns a grid surface into a contour map. The surface is drawn flat, placed at the start of the
 * axis, and filled in palette zones with a smooth palette, so elevations read as coloured areas
 * seen from above. The surface data comes from GridSurfaceUC.FillWave, which the three grid
 * examples share, so they differ only in these drawing settings.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.GridSurface
{
	/// <summary>
	/// A grid surface drawn flat as a contour chart: palette zones seen from above.
	/// </summary>
	public class GridContourUC : ExampleBaseUC
	{
		private GridSurfaceSeries m_Surface;

		public GridContourUC()
		{
			this.Load += new EventHandler( GridContourUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a contour chart: the grid surface is drawn flat at the bottom of the chart, its zones coloured by the palette, so the elevations read as contour areas seen from above.";
		}

		private void GridContourUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Grid Surface Contour" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;

			m_Surface = (GridSurfaceSeries)chart.Series.Add( SeriesType.GridSurface );
			m_Surface.Name = "Surface";
			// DrawFlat drops the height of the surface; AxisBegin sets the flat surface at the
			// start of its axis, which the description calls the bottom of the chart.
			m_Surface.DrawFlat = true;
			m_Surface.PositionMode = SurfacePositionMode.AxisBegin;
			m_Surface.FillStyle = SurfaceFillStyle.Zone;
			// Zone fill with a smooth palette colours each area by its elevation.
			m_Surface.SmoothPalette = true;

			GridSurfaceUC.FillWave( m_Surface );
		}
	}
}
