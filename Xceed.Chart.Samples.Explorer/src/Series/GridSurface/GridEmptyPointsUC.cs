using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.GridSurface
{
	/// <summary>
	/// A grid surface with a hole: the cells around empty elevations are not drawn.
	/// </summary>
	public class GridEmptyPointsUC : ExampleBaseUC
	{
		private GridSurfaceSeries m_Surface;

		public GridEmptyPointsUC()
		{
			this.Load += new EventHandler( GridEmptyPointsUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates empty data points in a grid surface: the elevations of a 5 by 5 square in the middle of the grid are empty, so the cells that touch them leave a hole in the surface.";
		}

		private void GridEmptyPointsUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Grid Surface Empty Data Points" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;

			m_Surface = (GridSurfaceSeries)chart.Series.Add( SeriesType.GridSurface );
			m_Surface.Name = "Surface";
			m_Surface.FillStyle = SurfaceFillStyle.Zone;
			m_Surface.FrameStyle = SurfaceFrameStyle.Contour;

			// A 5 by 5 square of empty elevations in the middle of the wave.
			GridSurfaceUC.FillWave( m_Surface );
			for ( int x = 8; x < 13; x++ )
			{
				for ( int z = 8; z < 13; z++ )
					m_Surface.Data.SetValueY( x, z, DBNull.Value );
			}
		}
	}
}
