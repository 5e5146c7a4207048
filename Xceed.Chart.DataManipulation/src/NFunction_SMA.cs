using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_SMA : NFuncWithPeriod
	{
		internal override object GetAt(int index)
		{
			object current = GetChild(0).GetAt(index);
			// Before N values are stored the result is null; after that the buffer slides so it
			// always holds the last N inputs. For example with N=3 and inputs 1,2,3 the result is
			// 2.
			if (index + 1 < m_prevValues.m_nPeriod) //  p < N		n = 0...p-1 until enough values for calculations
			{
				m_prevValues.Store(current);
				return DBNull.Value;
			}
			else if (index + 1 == m_prevValues.m_nPeriod) // n = p
			{
				m_prevValues.Store(current);
			}
			else // n > p
			{
				m_prevValues.ShiftAndStore(current); // now m_prevValues contains the values for the current average
			}
		
			// --------
			// SMA(n) = [c(n-N+1) + ... + c(n)] / N
			// SMA(n) = SMA(n-1) + [c(n) - c(n-N)] / N
			// --------
			current = m_prevValues.CalcElementsSum();
			// Any null in the window makes the average null.
			if (current == DBNull.Value)
				return DBNull.Value;
			return (double)current / m_prevValues.m_nPeriod;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.SMA);
		}
	}
}
