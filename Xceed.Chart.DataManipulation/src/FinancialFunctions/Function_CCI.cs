/*
 * Computes the commodity channel index from high, low and close series with a scalar period: each
 * bar's typical price goes into a window of the last period values. The result is how far the
 * current price sits from the window mean, in units of 0.015 times the mean absolute deviation.
 * OnBeforeEval sizes the window and GetAt fills it in order, so indices are expected in ascending
 * order.
 */
namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	using System;

	internal class Function_CCI : FuncArrayRes
	{
		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();

			object valuePeriod = GetChild(3).GetAt( 0 );
			if( valuePeriod == System.DBNull.Value )
			{
				m_prevValues.Init( 1 );
				return;
			}

			int nPeriod = Math.Max( (int)((double)valuePeriod), 1 );
			m_prevValues.Init( nPeriod );
		}

		internal override object GetAt( int index )
		{
			object currHigh = GetChild(0).GetAt( index );
			object currLow = GetChild(1).GetAt( index );
			object currClose = GetChild(2).GetAt( index );
			object currValue = System.DBNull.Value;

			// (HLC/3) is 'typical price' (Tip)
			if( (currHigh != System.DBNull.Value) && (currLow != System.DBNull.Value) && (currClose != System.DBNull.Value) )
			{
				currValue = ( (double)currClose + (double)currLow + (double)currHigh ) / 3.0;
			}

			// A missing typical price is still stored, which keeps the window in step with the bar
			// index.
			if( index < m_prevValues.m_nPeriod )
			{
				m_prevValues.Store( currValue );
			}
			else
			{
				m_prevValues.ShiftAndStore( currValue );
			}

			if( currValue == System.DBNull.Value )
				return System.DBNull.Value;

			if( (index + 1) < m_prevValues.m_nPeriod )
				return System.DBNull.Value;

			object sum = m_prevValues.CalcElementsSum();
			if( sum == System.DBNull.Value )
				return System.DBNull.Value;

			double dAvg = (double)sum / m_prevValues.m_nPeriod;

			object objData;
			double dMeanDev = 0.0;
			for( int i = 0; i < m_prevValues.m_nPeriod; i++ )
			{
				objData = m_prevValues.GetAt( i );
				if( objData != System.DBNull.Value )
					dMeanDev += Math.Abs( dAvg - (double)objData );
			}

			// Identical prices across the window give zero deviation and a DBNull result instead
			// of a division by zero.
			if( dMeanDev == 0.0 )
				return System.DBNull.Value;

			dMeanDev = 0.015 * dMeanDev / m_prevValues.m_nPeriod;

			// Period 3 with prices 10, 11 and 12 gives mean 11, deviation 0.015 × 2 / 3 = 0.01,
			// and result (12 − 11) / 0.01 = 100.
			double dResult = ( (double)currValue - dAvg ) / dMeanDev;

			return dResult;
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

			if( GetChild(3).IsArrayResult() == true )
				FunctionException.Throw( this.GetType(), false );
		}

		/// <summary>
		/// The size is the shortest of the three price series; the period child is ignored.
		/// </summary>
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

		internal NPeriodArray m_prevValues;

		public Function_CCI()
		{
			m_prevValues = new NPeriodArray();
		}
	}
}
