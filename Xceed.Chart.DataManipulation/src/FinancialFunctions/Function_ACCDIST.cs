/*
 * Keeps a running accumulation/distribution total from close, high, low and volume series: each
 * bar adds its volume scaled by where the close sits within the bar's range, and OnBeforeEval
 * clears the total. GetAt keeps the sum between calls, so it expects indices in ascending order.
 */
namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	using System;

	internal class Function_ACCDIST : FuncArrayRes
	{
		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();

			m_dCumulativeValue = 0.0;
		}

		internal override object GetAt( int index )
		{
			object currClose = GetChild(0).GetAt( index );
			object currHigh = GetChild(1).GetAt( index );
			object currLow = GetChild(2).GetAt( index );
			object currVol = GetChild(3).GetAt( index );

			// A missing input, like a zero range below, restarts the total at 0 and yields DBNull
			// for that bar.
			if( (currLow == System.DBNull.Value)||(currHigh == System.DBNull.Value)||(currClose == System.DBNull.Value)||(currVol == System.DBNull.Value) )
			{
				m_dCumulativeValue = 0.0;
				return System.DBNull.Value;
			}

			double dClose = (double)currClose;
			double dHigh = (double)currHigh;
			double dLow = (double)currLow;
			double dVol = (double)currVol;

			double dRange = dHigh - dLow;
			if( dRange == 0.0 )
			{
				m_dCumulativeValue = 0.0;
				return System.DBNull.Value;
			}

			// Close 12, high 12, low 10 and volume 100 give 100 × (24 − 22) / 2 = 100; a close at
			// the low gives −100, and a close at the midpoint gives 0.
			double dMoneyFlow = dVol * ( ( dClose + dClose - dLow - dHigh ) / dRange );
			m_dCumulativeValue += dMoneyFlow;

			return m_dCumulativeValue;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();

			if( m_arrChild.Count != 4 )
				FunctionException.Throw( this.GetType(), true );

			if( GetChild(0).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(1).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(2).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(3).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );
		}

		/// <summary>
		/// The result length is the shortest of the four series.
		/// </summary>
		internal override int GetResultSize()
		{
			int nRes1 = GetChild(0).GetResultSize();
			int nRes2 = GetChild(1).GetResultSize();
			int nRes3 = GetChild(2).GetResultSize();
			int nRes4 = GetChild(3).GetResultSize();

			if( nRes2 < nRes1 )
				nRes1 = nRes2;

			if( nRes3 < nRes1 )
				nRes1 = nRes3;

			if( nRes4 < nRes1 )
				nRes1 = nRes4;

			return nRes1;
		}

		internal double m_dCumulativeValue;
	}
}
