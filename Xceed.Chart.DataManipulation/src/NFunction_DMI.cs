/*
 * Computes the directional movement index from close, high and low series and a period. Each point
 * is compared with the high, low and close kept from the previous call. The upward move, the
 * downward move and the true range are smoothed with weight 1/N, and the result is how far the two
 * directional indicators differ as a percentage of their sum. OnBeforeEval must reset the carried
 * values before GetAt is called in index order.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_DMI : NFuncCHLPArgs
	{
		//Previous Close
		private object m_prevClose;
		//Previous High
		private object m_prevHigh;
		//Previous Low
		private object m_prevLow;
		// Previous DI positive
		private object m_prevADMP;
		// Previous DI negative
		private object m_prevADMM;
		//Previous average true range
		private object m_prevATR;
		//Exponential percentage
		private double m_dExpPercent;
		//Period
		private int m_nPeriod;
		//Current point for average calculations
		private int m_nPointIndex;

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			m_prevClose = DBNull.Value;
			m_prevHigh = DBNull.Value;
			m_prevLow = DBNull.Value;
			m_prevADMP = DBNull.Value;
			m_prevADMM = DBNull.Value;
			m_prevATR = DBNull.Value;

			object period = GetChild(3).GetAt(0);
			if (period == DBNull.Value)
			{
				m_nPeriod = 1;
			}
			else
			{
				m_nPeriod = Math.Max(1, (int)(double)period);
			}
			m_dExpPercent = 1 / (double)m_nPeriod;
			m_nPointIndex = 0;
		}

		internal override object GetAt(int index)
		{
			object prevHigh = m_prevHigh;
			object prevLow = m_prevLow;
			object prevClose = m_prevClose;
			object high = GetChild(1).GetAt(index);
			object low = GetChild(2).GetAt(index);
			m_prevClose = GetChild(0).GetAt(index);
			m_prevHigh = high;
			m_prevLow = low;
			if (prevClose == DBNull.Value ||
				prevHigh == DBNull.Value ||
				prevLow == DBNull.Value ||
				high == DBNull.Value ||
				low == DBNull.Value)
			{
				return DBNull.Value;
			}

			// Calc +DM0, -DM0
			double DM0, minusDM0;
			DM0 = (double)high - (double)prevHigh;
			if (DM0 < 0.0)
			{
				DM0 = 0.0;
			}
			minusDM0 = (double)prevLow - (double)low;
			if (minusDM0 < 0.0)
			{
				minusDM0 = 0.0;
			}

			// maxDM0 keeps the original up move so both tests see the unclipped values; equal
			// moves both become 0, otherwise only the smaller one does.
			double maxDM0 = DM0;
			if (minusDM0 >= maxDM0)
			{
				DM0 = 0.0;
			}
			if (maxDM0 >= minusDM0)
			{
				minusDM0 = 0.0;
			}

			// Calc True Range
			double trueRange = NFunctionNode.CalcTrueRange((double)prevClose, (double)high, (double)low);

			// Calc exponential moving average
			double ADMP, ADMM, ATR;
			// The first point that reaches here seeds all three averages with raw values.
			if (m_prevATR != DBNull.Value)
			{
				ADMP = DM0 * m_dExpPercent + (double)m_prevADMP * (1 - m_dExpPercent);
				ADMM = minusDM0 * m_dExpPercent + (double)m_prevADMM * (1 - m_dExpPercent);
				ATR = trueRange * m_dExpPercent + (double)m_prevATR * (1 - m_dExpPercent);
			}
			else
			{
				ADMP = DM0;
				ADMM = minusDM0;
				ATR = trueRange;
			}

			m_prevADMP = ADMP;
			m_prevADMM = ADMM;
			m_prevATR = ATR;

			m_nPointIndex++;
			if (m_nPointIndex < m_nPeriod)
			{
				return DBNull.Value;
			}

			double DIP, DIM;
			if (ATR != 0)
			{
				DIP = ADMP / ATR;
				DIM = ADMM / ATR;
			}
			else
			{
				DIP = 0;
				DIM = 0;
			}

			// maxDM0 is reused as DI+ plus DI-, so DI+ 0.3 and DI- 0.1 give 100 * 0.2 / 0.4 = 50;
			// a zero sum returns 0.
			maxDM0 = DIP + DIM;
			if (maxDM0 == 0)
			{
				return maxDM0;
			}
			
			return 100 * (Math.Abs(DIP - DIM) / maxDM0);
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.DMI);
		}
	}
}
