using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.GridSurface
{
	/// <summary>
	/// A grid surface: elevations on a regular grid, filled by palette zones and framed by its cells.
	/// </summary>
	public class GridSurfaceUC : ExampleBaseUC
	{
		private GridSurfaceSeries m_Surface;

		public GridSurfaceUC()
		{
			this.Load += new EventHandler( GridSurfaceUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a grid surface: each cell of a 20 by 20 grid has an elevation, and the surface is filled with the zones of an automatic palette and framed by its cells.";
		}

		private void GridSurfaceUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Grid Surface" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;

			m_Surface = (GridSurfaceSeries)chart.Series.Add( SeriesType.GridSurface );
			m_Surface.Name = "Surface";
			m_Surface.FillStyle = SurfaceFillStyle.Zone;
			m_Surface.FrameStyle = SurfaceFrameStyle.Contour;

			FillWave( m_Surface );
		}

		/// <summary>
		/// Gives the surface the elevations of a wave over a 20 by 20 grid: column X, row Z.
		/// </summary>
		internal static void FillWave( GridSurfaceSeries surface )
		{
			surface.Data.SetGridSize( 20, 20 );
			for ( int x = 0; x < 20; x++ )
			{
				for ( int z = 0; z < 20; z++ )
					surface.Data.SetValueY( x, z, 50 + 40 * Math.Sin( x / 3.0 ) * Math.Cos( z / 3.0 ) );
			}
		}
	}
}
