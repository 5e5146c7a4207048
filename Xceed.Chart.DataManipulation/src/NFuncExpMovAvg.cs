/*
 * Base for exponential smoothing of an array argument, with a scalar second argument. GetAt must
 * be called in index order, because each value blends the current point with the previous result
 * kept in m_prevResult.
 */
using System;
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	internal class NFuncExpMovAvg : NFuncArrayRes
	{
		internal object m_prevResult;
		internal double m_dExpPercent;

		internal void ValidateArgs( FunctionType funcType )
		{
			base.ValidateArguments();
			if( m_arrChild.Count != 2 )
			{
				FunctionException.Throw( funcType, true );
			}
			if( !GetChild( 0 ).IsArrayResult() )
			{
				FunctionException.Throw( funcType, false );
			}
			if( GetChild( 1 ).IsArrayResult() )
			{
				FunctionException.Throw( funcType, false );
			}
		}

		internal override object GetAt( int index )
		{
			object data = GetChild( 0 ).GetAt( index );
			// A missing point clears the running value, so smoothing restarts from the next valid
			// point.
			if( data == DBNull.Value )
			{
				m_prevResult = DBNull.Value;
				return DBNull.Value;
			}
			
			if( m_prevResult == DBNull.Value )
			{
				m_prevResult = (double) data;
				return (double) data;
			}

			// For example, weight 0.2, value 10 and a previous result of 5 give 10*0.2 + 5*0.8 =
			// 6.
			m_prevResult = ((double) data) * m_dExpPercent + ((double) m_prevResult) * (1.0 - m_dExpPercent);
			return m_prevResult;
		}
	}
}
