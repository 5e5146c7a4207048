/*
 * Base for functions whose array result is as long as their first argument.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	internal class NFuncArrayRes : NFunctionNode
	{
		internal override int GetResultSize()
		{
			return GetChild( 0 ).GetResultSize();
		}

		internal override bool IsArrayResult()
		{
			return true;
		}
	}
}
