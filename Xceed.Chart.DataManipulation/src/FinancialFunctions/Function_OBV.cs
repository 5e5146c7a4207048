/*
 * Keeps a running total starting at the scalar third child, or 0 if it is missing: each bar's
 * volume is added when the price rises from the previous bar, subtracted when it falls, and
 * ignored when it is unchanged. A missing price or volume returns DBNull and restarts the total,
 * and the next valid bar returns the start value.
 */
using System;

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// On-Balance Volume
	/// </summary>
	internal class Function_OBV: FuncPriceVolume
	{
		#region BaseNode members

		internal override object GetAt( int index )
		{
			object objVal = GetChild( 0 ).GetAt( index );
			object objVol = GetChild( 1 ).GetAt( index );
			if( objVol == System.DBNull.Value || objVal == System.DBNull.Value )
			{
				object objFirst = GetChild( 2 ).GetAt( 0 );
				if( objFirst == System.DBNull.Value )
				{
					m_prevValue = 0.0;
				}
				else
				{
					m_prevValue = (double)objFirst;
				}
				m_prevVolume = System.DBNull.Value;
				m_prevClose = System.DBNull.Value;
				return System.DBNull.Value;
			}
			if( m_prevVolume == System.DBNull.Value || m_prevClose == System.DBNull.Value )
			{
				m_prevVolume = objVol;
				m_prevClose = objVal;
				return m_prevValue;
			}
			double dRes;
			// For example, a total of 500 and a volume of 200 give 700 on a rise and 300 on a
			// drop.
			if( (double)objVal > (double)m_prevClose )
			{
				dRes = (double)m_prevValue + (double)objVol;
				m_prevValue = dRes;
			}
			else if( (double)objVal < (double)m_prevClose )
			{
				dRes = (double)m_prevValue - (double)objVol;
				m_prevValue = dRes;
			}
			else
			{
				dRes = (double)m_prevValue;
			}
			m_prevClose = objVal;
			m_prevVolume = objVol;
			return dRes;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( GetType() );
		}

		#endregion
	}
}
