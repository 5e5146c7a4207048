/*
 * Base for moving-window functions over an array argument and a scalar period. Before evaluation
 * it sizes the NPeriodArray window to the period, truncated and at least 1, or to 1 when the
 * period is missing.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFuncWithPeriod : NFuncArrayRes
	{
		internal NPeriodArray m_prevValues;
		
		public NFuncWithPeriod()
		{
			m_prevValues = new NPeriodArray();
		}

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

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			object nPeriod = GetChild( 1 ).GetAt( 0 );
			if( nPeriod == DBNull.Value )
			{
				m_prevValues.Init( 1 );
				return;
			}
			// For example, a period of 4.9 gives a window of 4, and a period of 0 gives 1.
			int nCurrent = Math.Max( (int) ((double) nPeriod), 1 );
			m_prevValues.Init( nCurrent );
		}
	}
}
