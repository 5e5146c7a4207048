using System.Drawing;

namespace Xceed.Chart.Server
{
	internal partial class NPolygon
	{
		/// <summary>
		/// An empty polygon, to which edges are added one by one.
		/// </summary>
		internal NPolygon()
		{
		}

		/// <summary>
		/// Grows the bounding rectangle to cover rcRect as well.
		/// </summary>
		internal void InflateBoundRect( Rectangle rcRect )
		{
			m_rcBound = Rectangle.Union( m_rcBound, rcRect );
		}
	}
}
