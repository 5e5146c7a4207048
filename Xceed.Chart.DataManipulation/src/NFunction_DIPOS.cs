/*
 * Computes the positive directional indicator from close, high and low series and a period. Each
 * call compares the current high and low with those kept from the previous call. It smooths the
 * upward move and the true range with weight 1/N and returns their ratio times 100. OnBeforeEval
 * must reset the carried values first, and GetAt must then run in index order.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_DIPOS : NFuncCHLPArgs
	{
		//Previous Close
		private object m_prevClose;
		//Previous High
		private object m_prevHigh;
		//Previous Low
		private object m_prevLow;
		// Previous DI positive
		private object m_prevADM;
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
			m_prevADM = DBNull.Value;
			m_prevATR = DBNull.Value;

			object period = GetChild(3).GetAt(0);
			if (period == DBNull.Value)
			{
				m_nPeriod = 1;
			}
			else
			{
				// A missing period gives 1 and values below 1 are raised to 1; N=14 gives a weight
				// of about 0.071.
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
			// A high of 12 after 10 gives an up move of 2, and a low of 8 after 9 gives a down
			// move of 1, so 2 stays; a tie zeroes the up move.
			if (minusDM0 >= DM0)
			{
				DM0 = 0.0;
			}

			// Calc True Range
			double trueRange = NFunctionNode.CalcTrueRange((double)prevClose, (double)high, (double)low);

			// Calc exponential moving average
			double ADM, ATR;
			if (m_prevADM != DBNull.Value)
			{
				ADM = DM0 * m_dExpPercent + (double)m_prevADM * (1 - m_dExpPercent);
				ATR = trueRange * m_dExpPercent + (double)m_prevATR * (1 - m_dExpPercent);
			}
			else
			{
				ADM = DM0;
				ATR = trueRange;
			}

			m_prevADM = ADM;
			m_prevATR = ATR;

			m_nPointIndex++;
			// Only points reaching this line count, so with N=3 and no nulls indexes 0 to 2 return
			// null and index 3 gives the first value.
			if (m_nPointIndex < m_nPeriod)
			{
				return DBNull.Value;
			}
			return ATR != 0 ? 100 * ADM / ATR : 0;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.DI_Positive);
		}
	}
}
