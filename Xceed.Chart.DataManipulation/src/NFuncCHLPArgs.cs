/*
 * Base for functions taking close, high and low series plus a scalar period, in that argument
 * order. ValidateArgs first validates the children, then requires four arguments of those kinds.
 */
namespace Xceed.Chart.DataManipulation
{
	internal class NFuncCHLPArgs : NFuncArrayRes
	{
		internal void ValidateArgs( FunctionType funcType )
		{
			base.ValidateArguments();
			if( m_arrChild.Count != 4 )
			{
				FunctionException.Throw( funcType, true );
			}
			if( !GetChild(0).IsArrayResult() )
			{
				FunctionException.Throw( funcType, false );
			}
			if( !GetChild(1).IsArrayResult() )
			{
				FunctionException.Throw( funcType, false );
			}
			if( !GetChild(2).IsArrayResult() )
			{
				FunctionException.Throw( funcType, false );
			}
			if( GetChild(3).IsArrayResult() )
			{
				FunctionException.Throw( funcType, false );
			}
		}

		/// <summary>
		/// The result is as long as the shortest of the three series; for example, sizes 10, 8 and
		/// 9 give 8.
		/// </summary>
		internal override int GetResultSize()
		{
			int nCloseSize = GetChild( 0 ).GetResultSize();
			int nHiSize = GetChild( 1 ).GetResultSize();
			int nLowSize = GetChild( 2 ).GetResultSize();
			int nCount = nCloseSize;
			if( nHiSize < nCount )
			{
				nCount = nHiSize;
			}
			if( nLowSize < nCount )
			{
				nCount = nLowSize;
			}
			return nCount;
		}
	}
}
