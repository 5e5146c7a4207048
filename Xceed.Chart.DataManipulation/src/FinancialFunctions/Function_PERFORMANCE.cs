/*
 * Expresses each value of the single array argument as a percentage change from the first valid
 * value of the current run. A missing value returns DBNull and makes the next valid value the new
 * base, and validation demands exactly one child that is an array.
 */
using System;

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// Performance
	/// </summary>
	internal class Function_PERFORMANCE: FuncArrayRes
	{
		internal object m_FirstPrice; // first price item

		#region BaseNode members

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			m_FirstPrice = System.DBNull.Value;
		}

		internal override object GetAt( int index )
		{
			object objVal = GetChild( 0 ).GetAt( index );
			if( objVal == System.DBNull.Value )
			{
				m_FirstPrice = System.DBNull.Value;
				return System.DBNull.Value;
			}
			if( m_FirstPrice == System.DBNull.Value )
			{
				m_FirstPrice = objVal;
			}
			// For example, a base of 50 and a value of 60 give 20, and the base value itself gives
			// 0.
			return 100.0 * ( (double)objVal - (double)m_FirstPrice ) / (double)m_FirstPrice;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			// check if the number of children meets the requirements
			// 1 child - array
			if( m_arrChild.Count != 1 )
			{
				FunctionException.Throw( GetType(), true );
			}
			// check First
			if( GetChild( 0 ).IsArrayResult() == false )
			{
				FunctionException.Throw( GetType(), false );
			}
		}

		#endregion
	}
}
