/*
 * Draws a dashed preview line between two points, using public color, width, 16-bit pattern and
 * factor fields that callers set directly before calling DrawLine.
 */
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	internal class LinePreviewDrawer
	{
		public Color m_cLineColor;
		public int m_nLineWidth;
		public int m_nLinePattern;
		public int m_nLineFactor;

		public LinePreviewDrawer()
		{
			m_cLineColor = Color.Black;
			m_nLineWidth = 1;
			m_nLinePattern = 0xFFFF;
			m_nLineFactor = 1;
		}

		public void DrawLine(Graphics g, Point pt1, Point pt2)
		{
			// A zero factor would divide by zero in the pattern index, so nothing is drawn.
			if( m_nLineFactor == 0 )
				return ;
	 
			Pen pen = new Pen( m_cLineColor, 1 );
			bool bOk;
			int k;
			// Equal X coordinates mean a vertical line. Both branches draw only when the end
			// coordinate exceeds the start coordinate.
			if( pt1.X == pt2.X )
			{
				int nWidth=0;
				for( int i=pt1.Y; i<pt2.Y; i++ )
				{
					k = nWidth/m_nLineFactor%16;
					bOk = ( (1 << k) & m_nLinePattern ) != 0;
					if( bOk )
						g.DrawLine( pen, pt1.X , i, pt1.X + m_nLineWidth, i );
					nWidth++;
				}
			}
			else
			{
				// The horizontal band uses only pt1.Y: for pt1.Y 10 and width 4, it spans rows 7
				// to 11.
				int t = pt1.Y - 1 - m_nLineWidth/2;
				int b = t + m_nLineWidth;
				int nWidth=0;
				for( int i=pt1.X; i<pt2.X; i++ )
				{
					k = nWidth/m_nLineFactor%16;
					bOk = ( (1 << k) & m_nLinePattern ) != 0;
					if( bOk )
						g.DrawLine( pen, i, t, i, b );
					nWidth++;
				}
			}	
			pen.Dispose();
		}

	}

}
