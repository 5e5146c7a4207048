using System;

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// Weighted Moving Average
	/// </summary>
	internal class Function_WMA: FuncWithPeriod
	{
		#region BaseNode members

		internal override object GetAt( int index )
		{
			object obj = GetChild( 0 ).GetAt( index );
			// if not enough elements at the beginning,
			// return DBNull
			// ---
			// [new1] store new
			// if not enough elements:
			//  add new element
			if( index + 1 < m_prevValues.m_nPeriod )
			{
				// add new element
				m_prevValues.Store( obj );
				return System.DBNull.Value;
			}
			if( index + 1 == m_prevValues.m_nPeriod )
			{
				// first initialization:add new element
				m_prevValues.Store( obj );
			}
			else
			{
				// all elements stored
				// [new1] shift old ones left, store new
				m_prevValues.ShiftAndStore( obj );
			}
			// The absolute index is passed on together with the filled window.
			return m_prevValues.CalcWeightedAverage( index );
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( GetType() );
		}

		#endregion
	}
}
