using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_MOMENTUM : NFuncWithPeriod
	{
		internal override object GetAt(int index)
		{
			object current = GetChild(0).GetAt(index);
			// The buffer holds N values, so the oldest element is the value N-1 points back; for
			// example with N=3, index 2 gives c(2)-c(0).
			if (index < m_prevValues.m_nPeriod)
			{
				m_prevValues.Store(current);
			}
			else
			{
				m_prevValues.ShiftAndStore(current);
			}
		
			if (index + 1 < m_prevValues.m_nPeriod) //  p < N		n = 0...p-1 until enough values for calculations
				return DBNull.Value;
			
			object prev = m_prevValues.GetAt(0); // n-th previous element
			if (current == DBNull.Value || prev == DBNull.Value)
			{
				return DBNull.Value;
			}

			// MM = c - p
			return (double)current - (double)prev;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.Momentum);
		}
	}
}
