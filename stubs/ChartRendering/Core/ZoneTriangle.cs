// Stands in for the chart rendering engine: the surface zone renderer of the OpenGL scenes. There
// is no OpenGL here: it keeps the palette, triangle and isolines it is given and draws nothing.
using System;

namespace Xceed.Chart.Core
{
	public class ZoneTriangle
	{
		public Palette m_Palette;
		public float m_fAlpha;
		private int m_nIsolineFrom;
		private int m_nIsolineTo;
		private SurfacePoint[] m_arrVertices;

		public void SetVertices( SurfacePoint p1, SurfacePoint p2, SurfacePoint p3 )
		{
			m_arrVertices = new SurfacePoint[] { p1, p2, p3 };
		}

		public void SetIsolines( int nFrom, int nTo )
		{
			m_nIsolineFrom = nFrom;
			m_nIsolineTo = nTo;
		}

		public void RenderNormal() { }
		public void RenderSmoothColorPolygon() { }
		public void RenderSingleColorPolygon() { }
		public void RenderIsoline( int nIndex ) { }
		public void RenderSplitLineSmooth( SurfacePoint p1, SurfacePoint p2 ) { }
		public void RenderSplitLineExact( SurfacePoint p1, SurfacePoint p2 ) { }
	}
}
