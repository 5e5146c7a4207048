/*
 * Returns the percentage change of the current first-child value from the value at position 0 of
 * the period window, or DBNull before the window fills or when either value is missing.
 */
using System;

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// Rate of Change
	/// </summary>
	internal class Function_RCH: FuncWithPeriod
	{
		#region BaseNode members

		internal override object GetAt( int index )
		{
			object objVal = GetChild( 0 ).GetAt( index );
			if( index <= m_prevValues.m_nPeriod )
			{
				m_prevValues.Store( objVal );
			}
			else
			{
				m_prevValues.ShiftAndStore( objVal );
			}
			// The non-strict comparison delays the first result by one, so with a period of 3
			// indexes 0 to 2 return DBNull.
			if( index + 1 <= m_prevValues.m_nPeriod )
			{
				return System.DBNull.Value;
			}
			if( objVal == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			object objOld = m_prevValues.GetAt( 0 );
			if( objOld == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			return 100.0 * ( (double)objVal - (double)objOld ) / (double)objOld;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( GetType() );
		}

		#endregion
	}
}
