/*
 * Base for functions that take exactly one array argument and return a scalar. ValidateArgs checks
 * the argument count and kind, and a size of -1 marks the result as scalar.
 */
namespace Xceed.Chart.DataManipulation
{
	internal class NFuncArrayArgConstRes : NFunctionNode
	{
		internal void ValidateArgs( FunctionType funcType )
		{
			base.ValidateArguments();
			if( m_arrChild.Count != 1 )
			{
				FunctionException.Throw( funcType, true );
			}
			if( !GetChild( 0 ).IsArrayResult() )
			{
				FunctionException.Throw( funcType, true );
			}
		}

		internal override int GetResultSize()
		{
			return -1;
		}

		internal override bool IsArrayResult()
		{
			return false;
		}
	}
}
