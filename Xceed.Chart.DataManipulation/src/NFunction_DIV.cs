using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Divide the first parameter by the second and returns the result.
	/// </summary>
	internal class NFunction_DIV : NFunctionNode
	{
		/// <summary>
		/// Returns null when either operand is missing or the divisor is exactly zero, so division
		/// by zero never throws.
		/// </summary>
		internal override object GetAt(int index)
		{
			object val1 = GetChild(0).GetAt(index);
			object val2 = GetChild(1).GetAt(index);
			if (val1 == DBNull.Value)
				return val1;

			if (val2 == DBNull.Value)
				return val2;

			if ((double)val2 == 0.0)
				return DBNull.Value;
			return (double)val1 / (double)val2;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			// Exactly two arguments are required.
			if (m_arrChild.Count != 2)
			{
				FunctionException.Throw(FunctionType.Div, true);
			}
		}
	}
}
