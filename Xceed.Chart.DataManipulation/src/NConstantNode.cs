/*
 * Leaf node holding one number. GetAt returns that number for any index, and the size of -1 with a
 * non-array result marks it as a scalar that never limits result length.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	internal class NConstantNode : NBaseNode
	{
		internal double	m_dValue;

		internal NConstantNode()
		{
			m_dValue = 0.0;
		}

		internal override object GetAt( int index )
		{
			return m_dValue;
		}

		internal override void ValidateArguments()
		{
		}

		internal override int GetResultSize()
		{
			return -1;
		}

		internal override bool IsArrayResult()
		{
			return false;
		}

		internal override DataSeries GetXDataSeries( int nElementsCount )
		{
			return null;
		}
	}
}
