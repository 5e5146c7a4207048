using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Returns the power of the first parameter to the second.
	/// </summary>
	internal class NFunction_POW : NFunctionNode
	{
		internal override object GetAt(int index)
		{
			object val1 = GetChild(0).GetAt(index);
			// The exponent comes from index 0 of the second argument only; a missing exponent
			// gives a missing value.
			object power = GetChild(1).GetAt(0);
			if (power == System.DBNull.Value)
				return power;
			double dPower = (double)power;
			if (val1 == System.DBNull.Value)
				return val1;
			double dVal1 = (double)val1;
			// For a negative base, an exponent with absolute value strictly between 0 and 1 gives
			// null; other exponents go to Math.Pow.
			if (dVal1 < 0)
			{
				double dAbsPower = Math.Abs(dPower);
				if (dAbsPower > 0 && dAbsPower < 1) // sqrt of negative number
				{
					return System.DBNull.Value;
				}
			}
			else if (dVal1 == 0 && dPower < 0) // 0 to the power of a negative number
			{
				return System.DBNull.Value;
			}
			return Math.Pow(dVal1, dPower);
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			if (m_arrChild.Count != 2)
			{
				FunctionException.Throw(FunctionType.Pow, true);
			}
			if (GetChild(1).IsArrayResult())
			{
				FunctionException.Throw(FunctionType.Pow, false);
			}
		}
	}
}
