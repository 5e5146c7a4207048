/*
 * Abstract base of every expression-tree node. It holds the child nodes in argument order and
 * declares the per-index evaluation, validation, size and X-series queries that subclasses answer.
 * OnBeforeEval walks the tree depth-first so each node can reset its state before GetAt calls.
 */
using System.Collections;
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	internal abstract class NBaseNode
	{
		internal ArrayList m_arrChild;	// NBaseNode[]

		internal NBaseNode()
		{
			m_arrChild = new ArrayList();
		}

		internal NBaseNode GetChild( int index )
		{
			return (NBaseNode) m_arrChild[ index ];
		}

		internal virtual void OnBeforeEval()
		{
			foreach( NBaseNode node in m_arrChild )
			{
				node.OnBeforeEval();
			}
		}

		internal abstract object GetAt( int index );

		internal abstract void ValidateArguments();
		internal abstract int GetResultSize();
		internal abstract bool IsArrayResult();
		internal abstract DataSeries GetXDataSeries( int nElementsCount );
	}
}
