/*
 * Computes a negative directional indicator from close, high and low series and a period. GetAt
 * compares each point with the previous one kept in fields, so it must be called in index order
 * after OnBeforeEval resets them. The downward move and the true range are both smoothed with
 * weight 1/period. The result is 100 times their ratio once period points have been smoothed.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_DINEG : NFuncCHLPArgs
	{
		private object m_prevClose;
		private object m_prevHigh;
		private object m_prevLow;
		private object m_prevADM;
		private object m_prevATR;
		private double m_dExpPercent;
		private int m_nPeriod;
		private int m_nPointIndex;

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			m_prevClose = DBNull.Value;
			m_prevHigh = DBNull.Value;
			m_prevLow = DBNull.Value;
			m_prevADM = DBNull.Value;
			m_prevATR = DBNull.Value;

			object nPeriod = GetChild( 3 ).GetAt( 0 );
			if( nPeriod == DBNull.Value )
			{
				m_nPeriod = 1;
			}
			else
			{
				m_nPeriod = Math.Max( 1, (int) ((double) nPeriod) );
			}
			// For example, a period of 14 gives a weight of 1/14, and a missing or sub-1 period
			// gives 1, so no smoothing.
			m_dExpPercent = 1.0 / m_nPeriod;
			m_nPointIndex = 0;
		}

		internal override object GetAt( int index )
		{
			object prevHigh = m_prevHigh;
			object prevLow = m_prevLow;
			object prevClose = m_prevClose;

			object hi = GetChild( 1 ).GetAt( index );
			object lo = GetChild( 2 ).GetAt( index );

			m_prevClose = GetChild( 0 ).GetAt( index );
			m_prevHigh = hi;
			m_prevLow = lo;

			// The first point, and any point next to a DBNull, gives DBNull without counting
			// toward the period. The current values are still stored as the next previous point.
			if( ( prevClose == DBNull.Value) ||
				( prevHigh == DBNull.Value ) ||
				( prevLow == DBNull.Value ) ||
				( hi == DBNull.Value ) ||
				( lo == DBNull.Value ) )
			{
				return DBNull.Value;
			}

			double dHiChange = ((double) hi) - ((double) prevHigh );
			if( dHiChange < 0.0 ) 
			{
				dHiChange = 0.0;
			}

			double dLoChange = ((double) prevLow) - ((double) lo);
			if( dLoChange < 0.0 ) 
			{
				dLoChange = 0.0;
			}

			// Only a downward move larger than the upward move counts, and a tie counts as none.
			// For example, high rising 10 to 11 and low falling 9 to 8 give 1 and 1, so 0.
			if( dHiChange >= dLoChange ) 
			{	
				dLoChange = 0.0;
			}

			double dTR = CalcTrueRange( (double) prevClose, ((double) hi), ((double) lo) );
			// smooth ADM using EMA and TR using EMA
			double dADM, dATR;
			if( m_prevADM != DBNull.Value ) 
			{
				dADM = dLoChange * m_dExpPercent + ((double) m_prevADM) * (1.0 - m_dExpPercent);
				dATR = dTR * m_dExpPercent + ((double) m_prevATR) * (1.0 - m_dExpPercent);
			}
			else 
			{
				dADM = dLoChange;
				dATR = dTR;
			}

			m_prevADM = dADM;
			m_prevATR = dATR;

			// Counts smoothed points, so the first period-1 of them return DBNull.
			if( ++m_nPointIndex < m_nPeriod )
			{
				return DBNull.Value;
			}

			// A zero average range gives 0 instead of dividing by zero.
			return ( dATR != 0.0 ) ? ( 100.0 * dADM / dATR ) : 0.0;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( FunctionType.DI_Negative );
		}
	}
}
