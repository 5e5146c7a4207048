using System;
using System.Collections;
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// <para>Functions where the second argument determines the value count
	/// are inherited from this type.</para>	
	/// </summary>
	internal class FuncByEveryN: FunctionNode
	{
		/// <summary>
		/// Holds the whole-array result when there is one argument.
		/// </summary>
		internal object m_res;		//result

		internal void ValidateArgs( System.Type type )
		{
			base.ValidateArguments();
			// check if the number of children meets the requirements
			// 1 argument
			if( m_arrChild.Count == 1 )
			{
				// check First, must be array
				if( GetChild( 0 ).IsArrayResult() == false )
				{
					FunctionException.Throw( type, false );
					return;
				}
			}
			// 2 arguments
			else if( m_arrChild.Count == 2 )
			{
				// check First, must be array
				if( GetChild( 0 ).IsArrayResult() == false )
				{
					FunctionException.Throw( type, false );
				}
				// check Second, must not be array
				if( GetChild( 1 ).IsArrayResult() )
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

		internal override int GetResultSize()
		{
			// 2 children - first must be array,
			// second need not be, caclculate the diference
			if( m_arrChild.Count == 2 )
			{
				int nElements = GetChild( 0 ).GetResultSize();
				object obj = GetChild( 1 ).GetAt( 0 );
				if( obj == System.DBNull.Value )
				{
					return nElements;
				}
				// The group size is truncated to an integer and is at least 1. Integer division
				// drops a trailing partial group, so 10 elements in groups of 3 give 3 results.
				int nEveryN = (int)(double)obj;
				nEveryN = Math.Max( nEveryN, 1 );
				return nElements / nEveryN;
			}
			// With one argument, the result is not an array.
			return -1;
		}

		internal override bool IsArrayResult()
		{
			// Only the grouped form with two arguments produces an array.
			if( m_arrChild.Count == 2 )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Calculates x-values for the result.
		/// </summary>
		/// <param name="nElementsCount">The number of elements expected.</param>
		/// <returns>A <see cref="Xceed.Chart.Core.DataSeries"/>.
		/// </returns>
		/// <remarks><para>Use this method when evaluating x-values.</para>
		/// 
		/// <para>This function accepts two arguments: the <c>Close</c> node and the <c>period</c> node.
		/// The <c>x</c> value of the result is the same as the center of the section
		/// (indexes from <c>period</c> times <c>index</c> up to <c>period</c> times (<c>index</c> + 1), exclusive).
		/// If <c>period</c> is an odd number, the result is at the center of the section.
		/// Otherwise, the result is between the two middle elements. </para>
		/// 
		/// <para>Given a period of 4, the first element of the result
		/// has an <c>x</c> value of 1.5
		/// and the second one an <c>x</c> value of 5.5. </para>
		/// </remarks>
		internal override DataSeries GetXDataSeries( int nElementsCount )
		{
			// 2 children
			if( m_arrChild.Count < 2 )
			{
				return base.GetXDataSeries( nElementsCount );
			}
			object objEvery = GetChild( 1 ).GetAt( 0 );
			// not every is undefined
			if( objEvery == System.DBNull.Value )
			{
				return base.GetXDataSeries( nElementsCount );
			}
			// get x values
			double Every = Math.Max( Math.Floor( (double)objEvery ), 1 );
			// Each x value sits at the middle of its group. For groups of 3, the x values are 1,
			// 4, 7 and so on.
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
	}
}
