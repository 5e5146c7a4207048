/*
 * Combines close, high and low at each index with the close counted twice, divides by four and
 * returns DBNull when any of them is missing; exactly three array children are required, and the
 * result is as long as the shortest.
 */
namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// Weighted Close
	/// </summary>
	internal class Function_WEIGHTEDCLOSE: FuncArrayRes
	{
		#region BaseNode members

		internal override object GetAt( int index )
		{
			object objClose = GetChild( 0 ).GetAt( index );
			object objHigh = GetChild( 1 ).GetAt( index );
			object objLow = GetChild( 2 ).GetAt( index );
			if( objClose == System.DBNull.Value || objHigh == System.DBNull.Value || objLow == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			// For example, close 10, high 14 and low 6 give (20 + 14 + 6) / 4 = 10.
			return ( 2 * (double)objClose + (double)objHigh + (double)objLow ) / 4.0;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			// check if the number of children meets the requirements
			// 3 children - all arrays
			if( m_arrChild.Count != 3 )
			{
				// Any child count other than three throws here.
				FunctionException.Throw( GetType(), true );
			}
			// check First
			if( GetChild( 0 ).IsArrayResult() == false )
			{
				FunctionException.Throw( GetType(), false );
			}
			// check Second
			if( GetChild( 1 ).IsArrayResult() == false )
			{
				FunctionException.Throw( GetType(), false );
			}
			// check Third
			if( GetChild( 2 ).IsArrayResult() == false )
			{
				FunctionException.Throw( GetType(), false );
			}
		}

		internal override int GetResultSize()
		{
			int nCloseElements = GetChild( 0 ).GetResultSize();
			int nHighElements = GetChild( 1 ).GetResultSize();
			int nLowElements = GetChild( 2 ).GetResultSize();
			if( nHighElements < nCloseElements )
			{
				// Keeps the smaller length at each step, so lengths 6, 3 and 4 yield 3.
				nCloseElements = nHighElements;
			}
			if( nLowElements < nCloseElements )
			{
				nCloseElements = nLowElements;
			}
			return nCloseElements;
		}

		#endregion
	}
}
