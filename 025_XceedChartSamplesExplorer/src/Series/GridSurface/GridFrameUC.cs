using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.GridSurface
{
	/// <summary>
	/// A grid surface drawn as a wireframe: only the frame of its cells, no fill.
	/// </summary>
	public class GridFrameUC : ExampleBaseUC
	{
		private GridSurfaceSeries m_Surface;

		public GridFrameUC()
		{
			this.Load += new EventHandler( GridFrameUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a wireframe grid surface: the surface is not filled, only the frame of its cells is drawn.";
		}

		private void GridFrameUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Grid Surface Wireframe" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;

			m_Surface = (GridSurfaceSeries)chart.Series.Add( SeriesType.GridSurface );
			m_Surface.Name = "Surface";
			m_Surface.FillStyle = SurfaceFillStyle.None;
			m_Surface.FrameStyle = SurfaceFrameStyle.Contour;
			m_Surface.FrameLine.Color = Color.DarkBlue;

			// Elevations of a wave over a 20 by 20 grid: column X, row Z.
			m_Surface.Data.SetGridSize( 20, 20 );
			for ( int x = 0; x < 20; x++ )
			{
				for ( int z = 0; z < 20; z++ )
					m_Surface.Data.SetValueY( x, z, 50 + 40 * Math.Sin( x / 3.0 ) * Math.Cos( z / 3.0 ) );
			}
		}
	}
}
