/*
 * Base for aggregate functions with an optional step argument. With one array argument, the result
 * is a single scalar that subclasses keep in m_res. With a scalar step N as the second argument,
 * the result is an array with one value per block of N source elements. GetResultSize and
 * GetXDataSeries both read the step, truncate it and raise it to at least 1.
 */
using System;
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	internal class NFuncByEveryN : NFunctionNode
	{
		internal object m_res;

		internal void ValidateArgs( FunctionType funcType )
		{
			base.ValidateArguments();
			if( m_arrChild.Count == 1 )
			{
				if( !GetChild( 0 ).IsArrayResult() )
				{
					FunctionException.Throw( funcType, false );
				}
			}
			else if( m_arrChild.Count == 2 )
			{
				if( !GetChild( 0 ).IsArrayResult() )
				{
					FunctionException.Throw( funcType, false );
				}
				if( GetChild( 1 ).IsArrayResult() )
				{
					FunctionException.Throw( funcType, false );
				}
			}
			else
			{
				FunctionException.Throw( funcType, true );
			}
		}

		internal override int GetResultSize()
		{
			if( m_arrChild.Count == 2 )
			{
				int nCount = GetChild( 0 ).GetResultSize();
				object nStep = GetChild( 1 ).GetAt( 0 );
				// A missing step falls back to the source length.
				if( nStep == DBNull.Value )
				{
					return nCount;
				}

				// For example, 10 elements with step 3.7 give a period of 3 and 10/3 = 3 blocks;
				// the leftover element is dropped.
				int nPeriod = Math.Max( (int) ((double)nStep), 1 );
				return nCount / nPeriod;
			}
			return -1;
		}

		internal override bool IsArrayResult()
		{
			if( m_arrChild.Count == 2 )
			{
				return true;
			}
			return false;
		}

		internal override DataSeries GetXDataSeries( int nElementsCount )
		{
			if( m_arrChild.Count < 2 )
			{
				return base.GetXDataSeries( nElementsCount );
			}

			object nStep = GetChild( 1 ).GetAt( 0 );
			if( nStep == DBNull.Value )
			{
				return base.GetXDataSeries( nElementsCount );
			}

			// X values sit at block centres; for example, step 4 gives a start of 1.5 and
			// positions 1.5, 5.5 and 9.5.
			double dStep = Math.Max( Math.Floor( (double) nStep ), 1.0 );
			double dStart = (dStep - 1.0) / 2.0;
			DataSeries dataSeries = new DataSeries( DataSeriesType.Unknown, String.Empty, DataSeriesMask.X );
			for( int i = 0; i < nElementsCount; ++i )
			{
				double x = dStart + i * dStep;
				((System.Collections.ArrayList) dataSeries).Add( x );
			}

			return dataSeries;
		}

	}
}
