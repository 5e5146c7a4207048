using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Returns the smallest element that is passed as arguments.
	/// </summary>
	internal class NFunction_LOW : NFunctionNode
	{
		/// <summary>
		/// Any missing argument makes the whole point null; with all values present the smallest
		/// one is returned.
		/// </summary>
		internal override object GetAt(int index)
		{
			bool valid = true;
			double best = double.MaxValue;
			foreach (NBaseNode child in m_arrChild)
			{
				object val = child.GetAt(index);
				if (val == DBNull.Value)
					valid = false;
				else
				{
					double d = (double)val;
					if (d < best)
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
				FunctionException.Throw(FunctionType.Low, true);
			}
		}
	}
}
