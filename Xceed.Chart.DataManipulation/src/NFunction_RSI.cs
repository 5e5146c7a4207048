using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Relative strength over a window of N open/close pairs.
	/// </summary>
	internal class NFunction_RSI : NFuncArrayRes
	{
		private NPeriodArray m_prevValuesOpen;
		private NPeriodArray m_prevValuesClose;

		public NFunction_RSI()
		{
			m_prevValuesOpen = new NPeriodArray();
			m_prevValuesClose = new NPeriodArray();
		}

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			int nPeriod = 1;
			object period = GetChild(2).GetAt(0);
			if (period != DBNull.Value)
			{
				nPeriod = (int)(double)period;
				nPeriod = Math.Max(1, nPeriod);
			}
			m_prevValuesOpen.Init(nPeriod);
			m_prevValuesClose.Init(nPeriod);
		}

		internal override object GetAt(int index)
		{
			object open = GetChild(0).GetAt(index);
			object close = GetChild(1).GetAt(index);
			// Both buffers grow until N values are stored and then slide, so the loop below reads
			// exactly the last N pairs.
			if (index < m_prevValuesOpen.m_nPeriod)
			{
				m_prevValuesOpen.Store(open);
				m_prevValuesClose.Store(close);
			}
			else
			{
				m_prevValuesOpen.ShiftAndStore(open);
				m_prevValuesClose.ShiftAndStore(close);
			}
		
			if (index + 1 < m_prevValuesOpen.m_nPeriod) //  p < N		n = 0...p-1 until enough values for calculations
				return DBNull.Value;
			// --------
			// U = Sum of (close – open)/ open for up closing periods) or 0
			// D = Sum of (close – open)/ open for down closing periods) or 0
			// RSI = 100 – (100 / 1 + RS)
			// RS = U/D
			// --------

			double U = 0;
			double D = 0;
			double toCheck;
			for (int i = 0; i < m_prevValuesOpen.m_nPeriod; i++)
			{
				// Get previous open (Xn-i)
				open = m_prevValuesOpen.GetAt(i);
				// Get previous close (Xn-i)
				close = m_prevValuesClose.GetAt(i);
				// Any missing open or close in the window makes the point null.
				if (open == DBNull.Value)
					return DBNull.Value;
				if (close == DBNull.Value)
					return DBNull.Value;
				// Calc
				toCheck = (double)open - (double)close;
				// The change (close - open) / open is summed into U on up bars (close > open) and
				// its size into D on down bars; equal bars count for neither.
				if (toCheck < 0)
				{
					// Win
					U -= toCheck / (double)open;
				}
				else if (toCheck > 0)
				{
					// Loss
					D += toCheck / (double)open;
				}
			}
			// With no down bars the result is 100, which also covers an all-flat window.
			if (D == 0)
			{
				// No losses.  Therefore, the index is very strong
				return 100.0;
			}
			// Calculate it
			// RS = U/D
			toCheck = U / D;
			if (toCheck < 0)
			{
				return DBNull.Value;
			}
			// RSI = 100 – (100 / 1 + RS)
			return 100 - 100 / (1 + toCheck);
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			if (m_arrChild.Count != 3)
			{
				FunctionException.Throw(FunctionType.RSI, true);
			}
			if (!GetChild(0).IsArrayResult())
			{
				FunctionException.Throw(FunctionType.RSI, false);
			}
			if (!GetChild(1).IsArrayResult())
			{
				FunctionException.Throw(FunctionType.RSI, false);
			}
			if (GetChild(2).IsArrayResult())
			{
				FunctionException.Throw(FunctionType.RSI, false);
			}
		}

		/// <summary>
		/// The output length is the shorter of the open and close series.
		/// </summary>
		internal override int GetResultSize()
		{
			// Determine smallest result
			int nOpenSize = GetChild(0).GetResultSize();
			int nCloseSize = GetChild(1).GetResultSize();

			return Math.Min(nOpenSize, nCloseSize);
		}
	}
}
