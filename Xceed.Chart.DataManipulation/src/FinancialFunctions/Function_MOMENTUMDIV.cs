/*
 * For each index, returns the current first-child value as a percentage of the value at position 0
 * of the period window, with DBNull before the window fills or when either value is missing.
 */
namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// Momentum Divergence
	/// </summary>
	internal class Function_MOMENTUMDIV: FuncWithPeriod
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
			// A zero base yields DBNull instead of dividing by zero.
			if( (double)objOld == 0.0 )
			{
				return System.DBNull.Value;
			}
			// For example, 110 against a base of 100 gives 110, not a change of 10.
			return 100.0 * ( (double)objVal / (double)objOld );
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( GetType() );
		}

		#endregion
	}
}
