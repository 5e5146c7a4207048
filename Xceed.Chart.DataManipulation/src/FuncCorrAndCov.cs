using System;
using System.Collections;

using Xceed.Chart.Core;


namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// FuncCorrAndCov contains support for functions Covariance.
	/// </summary>
	/// 
	internal class FuncCorrAndCov: FuncByEveryN
	{
		#region Internal methods

		/// <summary>
		/// Reads only the first nValidSumElements entries of each list, offsetting each entry by
		/// sum1 or sum2 as passed. A count of zero gives NaN.
		/// </summary>
		internal double CalcCovariance( ArrayList values1, ArrayList values2, double sum1, double sum2, int nValidSumElements )
		{
			double dCov = 0;

			for( int i = 0 ; i < nValidSumElements ; i++ )
			{
				dCov += ( ( (double)values1[ i ] - sum1 ) * ( (double)values2[ i ] - sum2 ) );
			}
            
			return dCov / nValidSumElements;
		}

		internal double CalcSum( ArrayList values )
		{
			double dSum = 0.0;

			// Each item must be a boxed double, or the cast throws.
			foreach( double nSum in values )
			{
				dSum += nSum;
			}

			return dSum;
		}

		internal override int GetResultSize()
		{
			// if it has 2 arguments (that means the second one isn't to determine the number of elements )
			// it returns the result of result size of element 1. Does the same for 3 arguments.
			// this results having 2 and 3 arguments differs, 2 calculates one result and 3 calculats several.
			if( m_arrChild.Count == 2 )
			{
				// Two arguments use the shorter of the two series.
				return Math.Min( GetChild( 0 ).GetResultSize(), GetChild( 1 ).GetResultSize() );
			}
			else if( m_arrChild.Count == 3 )
			{
				int nElements = Math.Min( GetChild( 0 ).GetResultSize(), GetChild( 1 ).GetResultSize() );
				object obj = GetChild( 2 ).GetAt( 0 );
				
				if( obj == System.DBNull.Value )
				{
					return nElements;
				}

				// Three arguments group the pairs. The group size is truncated, at least 1, and a
				// trailing partial group is dropped.
				int nEveryN = (int)(double)obj;
				nEveryN = Math.Max( nEveryN, 1 );
				
				return nElements / nEveryN;
			}

			return -1;
		}

		internal void ValidateArgs( System.Type type )
		{
			// The first two arguments must be arrays. The optional third argument must be a scalar
			// group size.
			base.ValidateArguments();
			
			// check number of children
			// 2 arguments
			if( m_arrChild.Count == 2 )
			{
				// checks if children first and second are array
				if( GetChild( 0 ).IsArrayResult() == false )
				{
					FunctionException.Throw( type, false );
				}
				if( GetChild( 1 ).IsArrayResult() == false )
				{
					FunctionException.Throw( type, false );
					return;
				}
			}
			// 3 arguments
			else if( m_arrChild.Count == 3 )
			{
				// checks if children first and second are array
				if( GetChild( 0 ).IsArrayResult() == false )
				{
					FunctionException.Throw( type, false );
				}
				if( GetChild( 1 ).IsArrayResult() == false )
				{
					FunctionException.Throw( type, false );
				}
				if( GetChild( 2 ).IsArrayResult() )
				{
					FunctionException.Throw( type, false );
					return;
				}
			}
			else
			{
				FunctionException.Throw( type, true );
			}
		}

		//returns x values for functions
		
		internal override DataSeries GetXDataSeries( int nElementsCount )
		{
			// if it has 2 children, it returns the result
			// from the GetXDataSeries which uses Close node, if it has 3.., it returns x-values calculated by this method
			if( m_arrChild.Count < 3 )
			{
				return base.GetXDataSeries( nElementsCount );
			}

			object objEvery = GetChild( 2 ).GetAt( 0 );
			
			// not every is undefined
			
			if( objEvery == System.DBNull.Value )
			{
				return base.GetXDataSeries( nElementsCount );
			}
			
			// get x values
			
			double Every = Math.Max( Math.Floor( (double)objEvery ), 1 );
			double Start = ( Every - 1 ) / 2;
			DataSeries dsRes = new DataSeries( DataSeriesType.Double,
				"", ( DataSeriesMask.Center | DataSeriesMask.Index ) );

			for( int i = 0; i < nElementsCount; ++i )
			{
				double dX = Start + i * Every;
				( (ArrayList)dsRes ).Add( dX );
			}

			return dsRes;
		}
		#endregion
	}
}
