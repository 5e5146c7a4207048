/*
 * Averages the first argument, skipping DBNull values. With one argument, OnBeforeEval computes
 * one mean over the whole series into m_res, and GetAt returns that mean for every index. With a
 * step N, GetAt averages source elements index*N through index*N+N-1.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_AVERAGE : NFuncByEveryN
	{
		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			if( m_arrChild.Count == 1 )
			{
				object data;
				double dSum = 0.0;
				int nCount = GetChild( 0 ).GetResultSize();
				int nDataCount = 0;
				for( int i = 0; i < nCount; ++i )
				{
					data = GetChild( 0 ).GetAt( i );
					if( data != DBNull.Value )
					{
						dSum += (double) data;
						++nDataCount;
					}
				}
				// An empty or all-DBNull series gives DBNull.
				if( nDataCount == 0 )
				{
					m_res = DBNull.Value;
				}
				else
				{
					m_res = dSum / (double) nDataCount;
				}
			}
		}

		internal override object GetAt(int index)
		{
			object data;
			double dSum = 0.0;
			int nCurrent;
			int nDataCount = 0;

			if( m_arrChild.Count == 1 )
			{
				return m_res;
			}

			object nPeriod = GetChild( 1 ).GetAt( 0 );
			if( nPeriod == DBNull.Value )
			{
				return DBNull.Value;
			}

			nCurrent = Math.Max( (int) ((double) nPeriod), 1 );
			// For example, step 3 at index 2 averages source elements 6, 7 and 8; a block holding
			// only DBNull gives DBNull.
			index *= nCurrent;
			for( int i = 0; i < nCurrent; ++i )
			{
				data = GetChild( 0 ).GetAt( index );
				if( data != DBNull.Value ) 
				{
					dSum += (double) data;
					++nDataCount;
				}
				++index;
			}

			if( nDataCount == 0 ) 
			{
				return DBNull.Value;
			}

			return dSum / (double) nDataCount;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( FunctionType.Average );
		}
	}
}
