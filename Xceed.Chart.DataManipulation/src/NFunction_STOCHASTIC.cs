using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Stochastic oscillator: where the close sits within the high/low range of the last N bars,
	/// scaled to 0–100.
	/// </summary>
	internal class NFunction_STOCHASTIC : NFuncCHLPArgs
	{
		private NPeriodArray m_prevValuesHigh;
		private NPeriodArray m_prevValuesLow;

		public NFunction_STOCHASTIC()
		{
			m_prevValuesHigh = new NPeriodArray();
			m_prevValuesLow = new NPeriodArray();
		}

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			int nPeriod = 1;
			object period = GetChild(3).GetAt(0);
			if (period != DBNull.Value)
			{
				nPeriod = (int)(double)period;
				nPeriod = Math.Max(1, nPeriod);
			}
			m_prevValuesHigh.Init(nPeriod);
			m_prevValuesLow.Init(nPeriod);
		}

		internal override object GetAt(int index)
		{
			object close = GetChild(0).GetAt(index);
			object high = GetChild(1).GetAt(index);
			object low = GetChild(2).GetAt(index);
			// The high and low buffers slide together, so they always hold the same N bars.
			if (index < m_prevValuesHigh.m_nPeriod)
			{
				m_prevValuesHigh.Store(high);
				m_prevValuesLow.Store(low);
			}
			else
			{
				m_prevValuesHigh.ShiftAndStore(high);
				m_prevValuesLow.ShiftAndStore(low);
			}
		
			if (index + 1 < m_prevValuesHigh.m_nPeriod) //  p < N		n = 0...p-1 until enough values for calculations
				return DBNull.Value;

			// --------
			// Stochastic = 100 * ((c - min(x(n-N+1) to x(n)) / (max(x(n-N+1) to x(n)) - min(x(n-N+1) to x(n)))
			// --------

			if (close == DBNull.Value)
				return DBNull.Value;

			// Calculate Highest High and Lowest Low among previous high and low
			high = m_prevValuesHigh.CalcMaxValue();
			if (high == DBNull.Value)
				return DBNull.Value;

			low = m_prevValuesLow.CalcMinValue();
			if (low == DBNull.Value)
				return DBNull.Value;
			
			// 100 * ((c - min(x(n-N+1) to x(n)) / (max(x(n-N+1) to x(n)) - min(x(n-N+1) to x(n)))
			double diff = (double)high - (double)low;
			// A flat window yields null, since the range would be zero.
			if (diff == 0)
			{
				return DBNull.Value; // cannot divide by zero
			}
			
			return 100 * (((double)close - (double)low) / diff);
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.Stochastic);
		}
	}
}
