/*
 * For each index, subtracts the value at position 0 of the period window from the current
 * first-child value, returning DBNull until the window is full or when either value is missing.
 */
namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// Momentum
	/// </summary>
	internal class Function_MOMENTUM: FuncWithPeriod
	{
		#region BaseNode members

		internal override object GetAt( int index )
		{
			object objVal = GetChild( 0 ).GetAt( index );
			if( index < m_prevValues.m_nPeriod )
			{
				m_prevValues.Store( objVal );
			}
			else
			{
				m_prevValues.ShiftAndStore( objVal );
			}
			// With a period of 3, indexes 0 and 1 return DBNull and index 2 gives the first
			// result.
			if( index + 1 < m_prevValues.m_nPeriod )
			{
				return System.DBNull.Value;
			}
			object objOld = m_prevValues.GetAt( 0 );
			if( objVal == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			if( objOld == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			return (double)objVal - (double)objOld;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( GetType() );
		}

		#endregion
	}
}
