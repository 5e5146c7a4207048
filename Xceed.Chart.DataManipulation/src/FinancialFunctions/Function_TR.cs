/*
 * Produces a true range per index from close, high and low arrays, pairing the current high and
 * low with the close read on the previous call. That close lives in m_prevClose, which
 * OnBeforeEval clears, so calls are expected once per index from 0 upward; validation requires
 * exactly three array children.
 */
using System;

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// True Range
	/// </summary>
	/// 
	/// The close argument is calculated and stored on the fly.
	/// 
	internal class Function_TR: FuncArrayRes
	{
		object m_prevClose;

		#region BaseNode members

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			m_prevClose = System.DBNull.Value;
		}

		internal override object GetAt( int index )
		{
			// The saved close is read before it is overwritten; at index 0 it is still DBNull, so
			// the first result is missing.
			object objClose = m_prevClose;
			m_prevClose = GetChild( 0 ).GetAt( index );
			object objHigh = GetChild( 1 ).GetAt( index );
			object objLow = GetChild( 2 ).GetAt( index );
			if( objClose == System.DBNull.Value || objHigh == System.DBNull.Value || objLow == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			return FunctionNode.CalcTrueRange( (double)objClose, (double)objHigh, (double)objLow );
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			// check if the number of children meets the requirements
			// 3 children - all arrays
			if( m_arrChild.Count != 3 )
			{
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
			// The result is as long as the shortest of the three children, so lengths 10, 8 and 9
			// give 8.
			if( nHighElements < nCloseElements )
			{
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
