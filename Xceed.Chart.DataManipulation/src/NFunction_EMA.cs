/*
 * Sets the inherited smoothing weight to 2/(N+1) from index 0 of the second argument, so N=9 gives
 * 0.2; a missing or below-1 N counts as 1.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_EMA : NFuncExpMovAvg
	{
		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			int period = 1;
			object childPeriod = GetChild(1).GetAt(0);
			if (childPeriod != DBNull.Value)
			{
				period = (int)(double)childPeriod;
			}
			// -------
			// 2 / (N + 1)
			// -------
			m_dExpPercent = 2 / (double)(1 + Math.Max(1, period));
			m_prevResult = DBNull.Value;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.EMA);
		}
	}
}
