using System;

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// Relative Strength Index
	/// </summary>
	/// 
	/// This function uses a different period stored array object for storing Open Price items
	/// and Close Price items from which it sums the changes of falling and rising periods.
	/// 
	internal class Function_RSI: FuncArrayRes
	{
		/// <summary>
		/// Keeps separate windows of opens and closes, sharing one period.
		/// </summary>
		public Function_RSI()
		{
			m_prevValuesOpen = new NPeriodArray();
			m_prevValuesClose = new NPeriodArray();
		}

		#region BaseNode members

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			int nVal = 1;
			// The period is the scalar third argument, at least 1, and defaults to 1 when missing.
			object objPeriod = GetChild( 2 ).GetAt( 0 );
			if( objPeriod != System.DBNull.Value )
			{
				nVal = (int)(double)objPeriod;
				nVal = Math.Max( 1, nVal );
			}
			m_prevValuesOpen.Init( nVal );
			m_prevValuesClose.Init( nVal );
		}

		internal override object GetAt( int index )
		{
			object Open = GetChild( 0 ).GetAt( index );
			object Close = GetChild( 1 ).GetAt( index );
			// Both windows are filled and slid together, so their slots stay aligned by index.
			if( index < m_prevValuesOpen.m_nPeriod )
			{
				m_prevValuesOpen.Store( Open );
				m_prevValuesClose.Store( Close );
			}
			else
			{
				m_prevValuesOpen.ShiftAndStore( Open );
				m_prevValuesClose.ShiftAndStore( Close );
			}
			if( index + 1 < m_prevValuesOpen.m_nPeriod )
			{
				return System.DBNull.Value;
			}
			double dNegative = 0.0;
			double dPositive = 0.0;
			double dRes;

			// Any missing open or close in the window makes the result empty. Bars whose close is
			// above the open add their change (close - open) / open to dNegative. Bars whose close
			// is below the open add the size of theirs to dPositive. Unchanged bars add nothing.
			for( int i = 0 ; i < m_prevValuesOpen.m_nPeriod ; i++ )
			{
				Open = m_prevValuesOpen.GetAt( i );
				Close = m_prevValuesClose.GetAt( i );
				if( Open == System.DBNull.Value )
				{
					return System.DBNull.Value;
				}
				if( Close == System.DBNull.Value )
				{
					return System.DBNull.Value;
				}
				dRes = (double)Open - (double)Close;
				if( dRes < 0.0 )
				{
					dNegative -= dRes / (double)Open;
				}
				else if( dRes > 0.0 )
				{
					dPositive += dRes / (double)Open;
				}
			}
			// When no bar adds to dPositive, the result is 100, which avoids dividing by zero.
			if( dPositive == 0.0 )
			{
				return 100.0;
			}
			dRes = dNegative / dPositive;
			if( dRes < 0.0 )
			{
				return System.DBNull.Value;
			}
			// For example, dNegative 0.3 and dPositive 0.1 give a ratio of 3, so 100 - 100/4 = 75.
			return 100.0 - 100.0 / ( 1.0 + dRes );
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			// check if the number of children meets the requirements
			// 3 children - the first two arrays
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
			if( GetChild( 2 ).IsArrayResult() )
			{
				FunctionException.Throw( GetType(), false );
			}
		}

		internal override int GetResultSize()
		{
			int nOpenElements = GetChild( 0 ).GetResultSize();
			int nCLoseElements = GetChild( 1 ).GetResultSize();
			// The result length is the shorter of the open and close series.
			return Math.Min( nOpenElements, nCLoseElements );
		}

		#endregion

		NPeriodArray m_prevValuesOpen;
		NPeriodArray m_prevValuesClose;
	}
}
