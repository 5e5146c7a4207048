using System;
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Evaluates a formula such as SMA(close;3) over the data series in Arguments, which are
	/// named in the formula by their Name.
	/// </summary>
	public class FunctionCalculator
	{
		public FunctionCalculator()
		{
			m_Tree = new NExpressionTree();
			m_Tree.m_Arguments.Rebind( this );
			m_sExpression = String.Empty;
			m_bMustRebuild = true;
		}

		/// <summary>
		/// The formula to evaluate.
		/// </summary>
		public string Expression
		{
			get { return m_sExpression; }
			set
			{
				m_sExpression = value;
				m_bMustRebuild = true;
			}
		}

		/// <summary>
		/// The data series the formula refers to.
		/// </summary>
		public ArgumentCollection Arguments
		{
			get { return m_Tree.m_Arguments; }
		}

		/// <summary>
		/// Evaluates the formula, rebuilding it first when the formula or the arguments changed.
		/// A formula that gives a single value gives a series of one value; an empty formula gives
		/// an empty series.
		/// </summary>
		public DataSeries Calculate()
		{
			if( m_Tree.m_Arguments.HasInconsistentNames() || m_bMustRebuild )
			{
				m_Tree.BuildTree( m_sExpression );
				m_bMustRebuild = false;
			}

			DataSeries result = new DataSeries( DataSeriesType.Double, String.Empty, DataSeriesMask.Values );
			NBaseNode root = m_Tree.m_Root;
			if( root == null )
			{
				return result;
			}

			root.OnBeforeEval();
			int nCount = root.GetResultSize();
			if( nCount == -1 )
			{
				nCount = 1;
			}
			for( int i = 0; i < nCount; i++ )
			{
				result.Add( root.GetAt( i ) );
			}
			return result;
		}

		internal bool		m_bMustRebuild;
		NExpressionTree		m_Tree;
		string				m_sExpression;
	}
}
