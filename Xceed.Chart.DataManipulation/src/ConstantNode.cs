/*
 * Leaf node holding a single number that it returns for every index. A result size of -1 and a
 * false IsArrayResult mark it as a scalar, and it supplies no X series.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
  /// <summary>
  /// Represents the constant in formula
  /// </summary>
	internal class ConstantNode: BaseNode
	{
    internal ConstantNode()
    {
      m_dValue = 0.0d;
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
    
    internal double   m_dValue;
	}
}
