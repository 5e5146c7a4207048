using System;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
	/// <summary>
	/// AVERAGE
	/// </summary>
	internal class Function_AVERAGE: FuncByEveryN
	{
		#region BaseNode members

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			// 1 argument - the whole array is averaged
			if( m_arrChild.Count == 1 )
			{
				object obj;
				double dVal = 0.0;
				int nSize = GetChild( 0 ).GetResultSize();
				int nValid = 0;
				for( int i = 0 ; i < nSize ; ++i )
				{
					obj = GetChild( 0 ).GetAt( i );
					if( obj != System.DBNull.Value )
					{
						dVal += (double)obj;
						nValid++;
					}
				}
				if( nValid == 0 )
				{
					m_res = System.DBNull.Value;
				}
				else
				{
					m_res = dVal / nValid;
				}
			}
		}

		internal override object GetAt( int index )
		{
			object obj;
			double dVal = 0.0;
			int nEveryN;
			int nValid = 0;
			if( m_arrChild.Count == 1 )
			{
				// 1 argument
				// the same value is returned for each ndex
				return m_res;
			}
			// 2 children
			// first get NTh
			obj = GetChild( 1 ).GetAt( 0 );
			// A missing N gives a missing value.
			if( obj == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			nEveryN = (int)(double)obj;
			nEveryN = Math.Max( nEveryN, 1 );
			// Group i covers indexes i*N through i*N+N-1. For N = 3, index 2 reads indexes 6, 7
			// and 8.
			index *= nEveryN;
			// sum them up
			for( int i = 0 ; i < nEveryN ; ++i )
			{
				obj = GetChild( 0 ).GetAt( index );
				if( obj != System.DBNull.Value )
				{
					dVal += (double)obj;
					nValid++;
				}
				index++;
			}
			// average them
			if( nValid == 0 )
			{
				return System.DBNull.Value;
			}
			return dVal / nValid;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( GetType() );
		}

		#endregion
	}
}
