using System;

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// Simple Moving Average
	/// </summary>
	internal class Function_SMA: FuncWithPeriod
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
			// An empty sum makes the average empty. For example, with period 3, the values 2, 4
			// and 6 give 4.
			obj = m_prevValues.CalcElementsSum();
			if( obj == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			double dVal = (double)obj / m_prevValues.m_nPeriod;
			return dVal;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( GetType() );
		}

		#endregion
	}
}
