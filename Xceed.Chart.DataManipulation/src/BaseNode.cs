/*
 * Expression-tree node base: children live in m_arrChild, and OnBeforeEval walks the tree
 * depth-first so each descendant resets its state before evaluation starts.
 */
using System.Collections;

namespace Xceed.Chart.DataManipulation
{
	internal abstract class BaseNode
	{
    internal BaseNode()
    {
      m_arrChild = new ArrayList();
    }

    internal BaseNode GetChild( int index )
    {
      return (BaseNode)m_arrChild[index];
    }

		internal abstract object GetAt( int index );
		internal abstract void ValidateArguments();
		internal abstract int GetResultSize();
		internal abstract bool IsArrayResult();
    internal abstract Xceed.Chart.Core.DataSeries GetXDataSeries( int nElementsCount );

    /// <summary>
    /// Overrides in the derived functions call this first, so children reset before the parent
    /// reads their values.
    /// </summary>
    internal virtual void OnBeforeEval()
    {
      foreach( BaseNode node in m_arrChild )
      {
        node.OnBeforeEval();
      }
    }

    internal ArrayList m_arrChild;
  }
}
