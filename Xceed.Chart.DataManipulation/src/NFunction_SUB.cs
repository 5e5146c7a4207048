using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Subtract the first parameter by the second and returns the result.
	/// </summary>
	internal class NFunction_SUB : NFunctionNode
	{
		internal override object GetAt(int index)
		{
			// Both operands are read before checking for nulls; a missing one is returned as null.
			object val1 = GetChild(0).GetAt(index);
			object val2 = GetChild(1).GetAt(index);
			if (val1 == DBNull.Value)
				return val1;

			if (val2 == DBNull.Value)
				return val2;

			return (double)val1 - (double)val2;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			if (m_arrChild.Count != 2)
			{
				FunctionException.Throw(FunctionType.Sub, true);
			}
		}
	}
}
