using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Returns the maximum element that is passed as arguments.
	/// </summary>
	internal class NFunction_HIGH : NFunctionNode
	{
		internal override object GetAt(int index)
		{
			// Any missing argument makes the whole point null, but the loop still reads every
			// child.
			bool valid = true;
			double best = double.MinValue;
			foreach (NBaseNode child in m_arrChild)
			{
				object val = child.GetAt(index);
				if (val == DBNull.Value)
					valid = false;
				else
				{
					double d = (double)val;
					if (d > best)
						best = d;
				}
			}
			if (!valid) // one of the values is missing
				return DBNull.Value;
			return best;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			if (m_arrChild.Count < 2)
			{
				FunctionException.Throw(FunctionType.High, true);
			}
		}
	}
}
