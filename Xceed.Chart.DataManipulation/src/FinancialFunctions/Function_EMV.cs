/*
 * Computes ease of movement from high, low and volume series: each bar's midpoint change from the
 * previous valid bar is scaled by the bar's range divided by its volume. The previous midpoint is
 * kept between calls and cleared in OnBeforeEval, so indices are expected in ascending order.
 */
namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	using System;

	internal class Function_EMV : FuncArrayRes
	{
		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();

			m_prevValue = System.DBNull.Value;
		}

		internal override object GetAt( int index )
		{
			object currHigh = GetChild(0).GetAt( index );
			object currLow = GetChild(1).GetAt( index );
			object currVolume = GetChild(2).GetAt( index );

			if( (currVolume == System.DBNull.Value)||(currHigh == System.DBNull.Value)||(currLow == System.DBNull.Value) )
			{
				m_prevValue = System.DBNull.Value;
				return System.DBNull.Value;
			}

			// distance between the midpoint values multiplied by the price range relative to volume
			double dPmid = ((double)currHigh + (double)currLow) / 2.0;

			// The first valid bar after a reset only records its midpoint and yields DBNull; zero
			// volume also clears the previous midpoint, so the next bar reseeds.
			if( m_prevValue == System.DBNull.Value )
			{
				m_prevValue = dPmid;
				return System.DBNull.Value;
			}
			else if( (double)currVolume == 0.0 )
			{
				m_prevValue = System.DBNull.Value;
				return System.DBNull.Value;
			}
			
			// A previous midpoint of 10 with high 12, low 10 and volume 1000 gives (11 − 10) × 2 /
			// 1000 = 0.002.
			double dResult = ( dPmid - (double)m_prevValue ) * ( ( (double)currHigh - (double)currLow ) / (double)currVolume );
			m_prevValue = dPmid;

			return dResult;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();

			if( m_arrChild.Count != 3 )
				FunctionException.Throw( this.GetType(), true );

			if( GetChild(0).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(1).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(2).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );
		}

		internal override int GetResultSize()
		{
			int nRes1 = GetChild(0).GetResultSize();
			int nRes2 = GetChild(1).GetResultSize();
			int nRes3 = GetChild(2).GetResultSize();

			if( nRes2 < nRes1 )
				nRes1 = nRes2;

			if( nRes3 < nRes1 )
				nRes1 = nRes3;

			return nRes1;
		}
			
		internal object m_prevValue;
	}
}
