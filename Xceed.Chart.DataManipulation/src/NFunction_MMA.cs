/*
 * Sets the inherited smoothing weight to 1/N from index 0 of the second argument, so N=4 gives
 * 0.25; a missing or below-1 N counts as 1.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_MMA : NFuncExpMovAvg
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
			// 1 / N
			// -------
			m_dExpPercent = 1 / (double)Math.Max(1, period);
			m_prevResult = DBNull.Value;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs(FunctionType.MMA);
		}
	}
}
