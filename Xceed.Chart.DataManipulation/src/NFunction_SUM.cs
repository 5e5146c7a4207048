/*
 * Sums the first argument. With one argument OnBeforeEval sums the whole series into one constant;
 * otherwise a second argument N makes each point sum a group of N inputs.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Returns the sum of the parameters
	/// </summary>
	internal class NFunction_SUM : NFuncByEveryN
	{
		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			object val;
			double sum = 0;
			int nSize;
			int nRealCount = 0;
			if (m_arrChild.Count == 1)
			{
				nSize = GetChild(0).GetResultSize();
				for (int i = 0; i < nSize; i++)
				{
					val = GetChild(0).GetAt(i);
					if (val != DBNull.Value)
					{
						sum += (double)val;
						nRealCount++;
					}
				}

				if (nRealCount == 0)
				{
					m_res = DBNull.Value;
				}
				else
				{					
					m_res = sum;
				}
			}
		}

		internal override object GetAt(int index)
		{
			object val;
			double sum = 0;
			int nRange;
			int nRealCount = 0;
			if (m_arrChild.Count == 1)
			{
				return m_res;
			}
			else
			{
				val = GetChild(1).GetAt(0);
				if (val == DBNull.Value)
				{
					return DBNull.Value;
				}
				nRange = Math.Max((int)(double)val, 1);
			}
			// Output point i covers inputs i*N to i*N+N-1, so with N=3 point 2 sums inputs 6, 7
			// and 8, skipping nulls; N below 1 counts as 1, and a group of only nulls or a missing
			// N gives null.
			index *= nRange;
			for (int i = 0; i < nRange; i++)
			{
				val = GetChild(0).GetAt(index);
				if (val != DBNull.Value)
				{
					sum += (double)val;
					nRealCount++;
				}
				index++;
			}

			if (nRealCount == 0)
			{
				return DBNull.Value;
			}

			return sum;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.Sum);
		}
	}
}
