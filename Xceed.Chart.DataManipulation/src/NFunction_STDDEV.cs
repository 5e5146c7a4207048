/*
 * Computes one sample standard deviation of the whole first argument in OnBeforeEval, ignoring
 * nulls, and returns it for every index.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Returns the standard deviation of a specified range.
	/// </summary>
	internal class NFunction_STDDEV : NFuncArrayArgConstRes
	{
		//resulting constant
		private object m_res;
		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			object val;
			double avg = 0.0;
			double mean;
			int nRealCount = 0;
			NBaseNode child = GetChild(0);
			int nCount = child.GetResultSize();
			for (int i = 0; i < nCount; i++)
			{
				val = child.GetAt(i);
				if (val != DBNull.Value)
				{
					avg += (double)val;
					nRealCount++;
				}
			}
			if (nRealCount <= 0)
			{
				m_res = DBNull.Value;
				return;
			}
			mean = avg / nRealCount;
			// The child is restarted so the second pass over its series reads the same values
			// again.
			child.OnBeforeEval();
			avg = 0.0;
			nRealCount = 0;
			for (int i = 0; i < nCount; i++)
			{
				val = child.GetAt(i);
				if (val != DBNull.Value)
				{
					avg += Math.Pow((double)val - mean, 2);
					nRealCount++;
				}
			}
			if (nRealCount <= 1)
			{
				m_res = 0.0;
				return;
			}
			// Dividing by count minus 1, the values 2, 4 and 6 have mean 4, squares summing to 8,
			// variance 4 and deviation 2; all nulls give null and one value gives 0.
			avg = avg / (nRealCount - 1);
			m_res = Math.Pow(avg, .5);
		}

		internal override object GetAt(int index)
		{
			return m_res;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.StdDev);
		}
	}
}
