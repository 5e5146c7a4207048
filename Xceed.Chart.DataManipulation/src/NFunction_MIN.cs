using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Returns the minimum element that is passed as arguments.
	/// Can set a range.
	/// </summary>
	internal class NFunction_MIN : NFuncByEveryN
	{
		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			object val;
			double best = double.MaxValue;
			int nSize;
			int nRealCount = 0;
			// With a single argument the minimum of the whole series is computed once, skipping
			// nulls, and returned for every index.
			if (m_arrChild.Count == 1)
			{
				nSize = GetChild(0).GetResultSize();
				for (int i = 0; i < nSize; i++)
				{
					val = GetChild(0).GetAt(i);
					if (val != DBNull.Value)
					{
						if ((double)val < best)
							best = (double)val;
						nRealCount++;
					}
				}

				if (nRealCount == 0)
				{
					m_res = DBNull.Value;
				}
				else
				{
					m_res = best;
				}
			}
		}

		internal override object GetAt(int index)
		{
			object val;
			double best = double.MaxValue;
			int nRange;
			int nRealCount = 0;
			if (m_arrChild.Count == 1)
			{
				return m_res;
			}
			else
			{
				// The second argument gives a group size N; output point i is the minimum of
				// inputs i*N through i*N+N-1, ignoring nulls. A missing N gives null.
				val = GetChild(1).GetAt(0);
				if (val == DBNull.Value)
				{
					return DBNull.Value;
				}
				nRange = Math.Max((int)(double)val, 1);
			}
			index *= nRange;
			for (int i = 0; i < nRange; i++)
			{
				val = GetChild(0).GetAt(index);
				if (val != DBNull.Value)
				{
					// valid value
					if ((double)val < best)
						best = (double)val;
					nRealCount++;
				}
				index++;
			}

			if (nRealCount == 0)
			{
				return DBNull.Value;
			}

			return best;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.Min);
		}
	}
}
