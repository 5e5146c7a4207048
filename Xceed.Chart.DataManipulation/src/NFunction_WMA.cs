using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_WMA : NFuncWithPeriod
	{
		internal override object GetAt(int index)
		{
			object current = GetChild(0).GetAt(index);
			// Same window handling as the simple average; the weights grow linearly, so the newest
			// value weighs most.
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
			// WMA(n) = [pN+...+p1]/[N+...+1]
			// --------
			return m_prevValues.CalcWeightedAverage(index);
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.WMA);
		}
	}
}
