/*
 * Multiplies the values of all arguments at the same index and needs at least two arguments.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Multiply all the parameters and returns the result.
	/// </summary>
	internal class NFunction_MUL : NFunctionNode
	{
		internal override object GetAt(int index)
		{
			object val;
			double res = 1.0;
			bool bValid = true;
			foreach(NBaseNode child in m_arrChild)
			{
				val = child.GetAt(index);
				// The loop reads every child even after a null, but any null makes the point null;
				// 2, 3 and 4 give 24.
				if (val == DBNull.Value)
					bValid = false;
				else
					res *= (double)val;
			}
			if (!bValid)
				return DBNull.Value;
			return res;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			if (m_arrChild.Count < 2)
			{
				FunctionException.Throw(FunctionType.Mul, true);
			}
		}
	}
}
