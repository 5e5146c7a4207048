/*
 * Keeps a running index from prices in the first child and volumes in the second, starting at the
 * scalar third child or 0. It moves by the price's percentage change only when volume falls, and a
 * missing price or volume returns DBNull and restarts it; state carries between calls, so results
 * depend on call order.
 */
using System;

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// Negative Volume Index
	/// </summary>
	internal class Function_NVI: FuncPriceVolume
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
			if( (double)objVol < (double)m_prevVolume )
			{
				// For example, index 1000 and a close moving from 50 to 55 on falling volume give
				// 1000 + 1000 * 5 / 50 = 1100.
				dRes = (double)m_prevValue + ( (double)m_prevValue * ( (double)objVal - (double)m_prevClose ) / (double)m_prevClose );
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
