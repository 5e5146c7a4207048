using System;
using System.Drawing;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Grid layout of the legend data: each column is as wide as its widest item and each row
	/// as high as its highest, and every item gets the whole cell.
	/// </summary>
	public partial class LegendData
	{
		internal override void MeasureItem( GraphicsDeviceBase device )
		{
			base.MeasureItem( device );

			int nRows = GetDynamicRowCount();
			int nCols = GetDynamicColCount();
			if ( nRows == 0 || nCols == 0 )
				return;

			int[] arrColWidths = new int[ nCols ];
			int[] arrRowHeights = new int[ nRows ];
			LegendDataItem item;

			for ( int row = 0; row < nRows; row++ )
			{
				for ( int col = 0; col < nCols; col++ )
				{
					item = GetRowCol( row, col );
					if ( item == null )
						continue;

					Size szItem = item.Measure( device, this );
					arrColWidths[ col ] = Math.Max( arrColWidths[ col ], szItem.Width );
					arrRowHeights[ row ] = Math.Max( arrRowHeights[ row ], szItem.Height );
				}
			}

			int y = 0;
			int x = 0;
			for ( int row = 0; row < nRows; row++ )
			{
				x = 0;
				for ( int col = 0; col < nCols; col++ )
				{
					item = GetRowCol( row, col );
					if ( item != null )
						item.ItemRectangle = new Rectangle( x, y, arrColWidths[ col ], arrRowHeights[ row ] );

					x += arrColWidths[ col ];
				}
				y += arrRowHeights[ row ];
			}

			m_rcItem.Size = new Size( x, y );
		}

		internal override void Offset( Size szOffset )
		{
			base.Offset( szOffset );

			foreach ( LegendDataItem item in m_Items )
			{
				Rectangle rcItem = item.ItemRectangle;
				rcItem.Offset( szOffset.Width, szOffset.Height );
				item.ItemRectangle = rcItem;
			}
		}
	}
}
