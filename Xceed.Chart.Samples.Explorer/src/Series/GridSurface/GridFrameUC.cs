/*
 * Draws a grid surface as a wireframe, shown from the 45-degree, 30-elevation angle with a depth
 * of 100. The fill is turned off and a dark blue contour frame is drawn instead. The data comes
 * from GridSurfaceUC.FillWave, shared with the other grid examples.
 */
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
			// With the fill off, the frame is the only visible part of the surface; setting its
			// style to None as well would leave nothing drawn.
			m_Surface.FillStyle = SurfaceFillStyle.None;
			m_Surface.FrameStyle = SurfaceFrameStyle.Contour;
			m_Surface.FrameLine.Color = Color.DarkBlue;

			GridSurfaceUC.FillWave( m_Surface );
		}
	}
}
