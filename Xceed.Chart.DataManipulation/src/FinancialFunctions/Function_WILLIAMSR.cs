/*
 * Places each close relative to the highest high and lowest low of the last period bars, so a
 * close at the high gives 0 and one at the low gives -100. The two windows are sized in
 * OnBeforeEval from the fourth child and advance once per call. DBNull comes back while the
 * windows fill, when the close or the window's maximum or minimum is missing, or when the range is
 * zero.
 */
using System;

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// William's %R
	/// </summary>
	/// 
	/// This function uses a different period stored array object for storing High Price items
	/// and Low Price items from which it calculates the maximum and the minimium values.
	/// 
	internal class Function_WILLIAMSR: FuncCHLPArgs
	{
		public Function_WILLIAMSR()
		{
			m_prevValuesHigh = new NPeriodArray();
			m_prevValuesLow = new NPeriodArray();
		}

		#region BaseNode members

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			int nVal = 1;
			// A missing period leaves 1, and values below 1 are raised to 1 after truncation
			// toward zero.
			object objVal = GetChild( 3 ).GetAt( 0 );
			if( objVal != System.DBNull.Value )
			{
				nVal = (int)(double)objVal;
				nVal = Math.Max( 1, nVal );
			}
			m_prevValuesHigh.Init( nVal );
			m_prevValuesLow.Init( nVal );
		}

		internal override object GetAt( int index )
		{
			object objClose = GetChild( 0 ).GetAt( index );
			object objHigh = GetChild( 1 ).GetAt( index );
			object objLow = GetChild( 2 ).GetAt( index );
			if( index < m_prevValuesHigh.m_nPeriod )
			{
				m_prevValuesHigh.Store( objHigh );
				m_prevValuesLow.Store( objLow );
			}
			else
			{
				m_prevValuesHigh.ShiftAndStore( objHigh );
				m_prevValuesLow.ShiftAndStore( objLow );
			}
			if( index + 1 < m_prevValuesHigh.m_nPeriod )
			{
				return System.DBNull.Value;
			}
			if( objClose == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			objHigh = m_prevValuesHigh.CalcMaxValue();
			if( objHigh == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			objLow = m_prevValuesLow.CalcMinValue();
			if( objLow == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			double dDiv = (double)objHigh - (double)objLow;
			if( dDiv == 0.0 )
			{
				return System.DBNull.Value;
			}
			// For example, high 120, low 100 and close 115 give -100 * 5 / 20 = -25.
			return -100.0 * ( (double)objHigh - (double)objClose ) / dDiv;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( GetType() );
		}

		#endregion

		NPeriodArray m_prevValuesHigh;
		NPeriodArray m_prevValuesLow;
	}
}
