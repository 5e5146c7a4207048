/*
 * Keeps a running sum of one array argument. OnBeforeEval resets the total, so GetAt must then be
 * called in index order. A DBNull point yields DBNull and leaves the total unchanged; for example,
 * 1, DBNull and 2 give 1, DBNull and 3.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_CUMSUM : NFuncArrayRes
	{
		double m_dCumulativeValue;

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			m_dCumulativeValue = 0.0;
		}

		internal override object GetAt( int index )
		{
			object data = GetChild( 0 ).GetAt( index );
			if( data == DBNull.Value )
			{
				return DBNull.Value;
			}
			m_dCumulativeValue += (double) data;
			return m_dCumulativeValue;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			if( m_arrChild.Count != 1 )
			{
				FunctionException.Throw( FunctionType.CumSum, true );
			}
			if( !GetChild(0).IsArrayResult() )
			{
				FunctionException.Throw( FunctionType.CumSum, false );
			}
		}
	}
}
