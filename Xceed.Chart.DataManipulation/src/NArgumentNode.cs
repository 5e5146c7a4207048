/*
 * Leaf node of an expression tree that stands for a named data series. It returns that series'
 * value for an index, reports the series' element count as its size, and always counts as an array
 * result.
 */
using System;
using System.Collections;
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	internal class NArgumentNode : NBaseNode
	{
		internal DataSeries	m_DataSeries;

		internal NArgumentNode()
		{
			m_DataSeries = null;
		}

		internal override object GetAt( int index )
		{
			return m_DataSeries.GetValueForIndex( index );
		}

		internal override void ValidateArguments()
		{
		}

		internal override int GetResultSize()
		{
			return ((ArrayList) m_DataSeries).Count;
		}

		internal override bool IsArrayResult()
		{
			return true;
		}

		/// <summary>
		/// Builds X positions 0 to nElementsCount-1 as doubles; for example, a count of 3 gives
		/// 0.0, 1.0 and 2.0.
		/// </summary>
		internal override DataSeries GetXDataSeries( int nElementsCount )
		{
			DataSeries dataSeries = new DataSeries( DataSeriesType.Unknown, String.Empty, DataSeriesMask.X );
			for( int i = 0; i < nElementsCount; ++i )
			{
				((ArrayList) dataSeries).Add( (double) i );
			}
			return dataSeries;
		}
	}
}
