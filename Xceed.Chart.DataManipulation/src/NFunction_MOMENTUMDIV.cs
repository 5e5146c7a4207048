/*
 * Returns the current value as a percentage of one kept earlier in the inherited period window,
 * which GetAt fills as it is called in index order.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_MOMENTUMDIV : NFuncWithPeriod
	{
		internal override object GetAt(int index)
		{
			object current = GetChild(0).GetAt(index);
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
			
			// With N=3, index 4 uses the value from index 2, so 110 over 100 gives 110; a zero
			// earlier value gives null.
			object prev = m_prevValues.GetAt(0); // n-th previous element
			if (current == DBNull.Value || prev == DBNull.Value)
			{
				return DBNull.Value;
			}

			if ((double)prev == 0)
			{
				return DBNull.Value;
			}

			// MM = 100 * c / p
			return 100 * ((double)current / (double)prev);
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.MomentumDiv);
		}
	}
}
