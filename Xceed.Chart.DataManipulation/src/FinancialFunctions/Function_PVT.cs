/*
 * Accumulates, from the scalar third child or 0, each bar's price percentage change times its
 * volume. The first valid bar after the start or after a missing price or volume returns the
 * running total unchanged, and a missing value itself returns DBNull and restarts it.
 */
using System;

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// Price Volume Trend
	/// </summary>
	internal class Function_PVT: FuncPriceVolume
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
			// For example, a total of 1000, a close moving from 50 to 55 and a volume of 2000 give
			// 0.1 * 2000 + 1000 = 1200.
			double dTemp = ( (double)objVal - (double)m_prevClose ) / (double)m_prevClose;
			double dRes = dTemp * (double)objVol + (double)m_prevValue;
			m_prevValue = dRes;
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
