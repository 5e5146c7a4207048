/*
 * Builds an oscillator from close, high, low and volume series plus a short and a long scalar
 * period: each bar's volume-weighted close location is added to a running total, and the result is
 * a short exponential average of that total minus a long one. OnBeforeEval sizes the window from
 * the long period, clears the total and marks both averages unseeded with NaN. GetAt carries the
 * total and both averages between calls, so it expects indices in ascending order after that
 * reset.
 */
namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	using System;

	internal class Function_CHOSC : FuncArrayRes
	{
		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();

			// The long period, child 5, is truncated and raised to at least 1, and DBNull gives 1.
			object valuePeriod = GetChild(5).GetAt( 0 );
			if( valuePeriod == System.DBNull.Value )
			{
				m_prevValues.Init( 1 );
			}
			else
			{
				int nPeriod = Math.Max( (int)((double)valuePeriod), 1 );
				m_prevValues.Init( nPeriod );
			}

			// The short period is read and clamped; GetAt uses it for the short average.
			object valueShortPeriod = GetChild(4).GetAt( 0 );
			m_nShortPeriod = 1;
			if( valueShortPeriod != System.DBNull.Value )
			{
				m_nShortPeriod = Math.Max( (int)((double)valueShortPeriod), 1 );
			}

			m_dCumulativeValue = 0.0;
			m_dShortEMA = double.NaN;
			m_dLongEMA = double.NaN;
		}

		internal override object GetAt( int index )
		{
			object currClose = GetChild(0).GetAt( index );
			object currHigh = GetChild(1).GetAt( index );
			object currLow = GetChild(2).GetAt( index );
			object currVol = GetChild(3).GetAt( index );
			object currValue = System.DBNull.Value;

			if( (currClose != System.DBNull.Value)&&(currHigh != System.DBNull.Value)&&(currLow != System.DBNull.Value)&&(currVol != System.DBNull.Value) )
			{
				double dTmp = (double)currHigh - (double)currLow;
				if( dTmp != 0.0 )
				{
					// The close-location value, from -1 at the low to +1 at the high, weighted by
					// volume. Example: close 11, high 12, low 10 gives 0.
					currValue = ( 2.0 * (double)currClose - (double)currHigh - (double)currLow) / dTmp * (double)currVol;
				}
				else
					m_dCumulativeValue = 0.0;
			}
			else
				m_dCumulativeValue = 0.0;

			// The cumulative total restarts on any missing input or zero range; GetAt returns
			// the difference of its short and long averages.
			if( currValue != System.DBNull.Value )
			{
				m_dCumulativeValue += (double)currValue;
				// NaN marks an unseeded pair, so the first valid total seeds both averages; after
				// the total restarts, the averages are not reseeded but keep blending toward the
				// new total.
				if( double.IsNaN( m_dLongEMA ) )
				{
					m_dShortEMA = m_dCumulativeValue;
					m_dLongEMA = m_dCumulativeValue;
				}
				else
				{
					// Weights are 2 / (period + 1): short 3 gives 0.5 and long 10 gives about
					// 0.182, so from 100 and 100 a total of 200 moves them to 150 and about 118.2,
					// returning about 31.8.
					m_dShortEMA += (m_dCumulativeValue - m_dShortEMA) * 2.0 / (m_nShortPeriod + 1);
					m_dLongEMA += (m_dCumulativeValue - m_dLongEMA) * 2.0 / (m_prevValues.m_nPeriod + 1);
				}
			}

			// The window's period sets both the long average's weight and the warm-up length;
			// values are stored whether or not they are DBNull.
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

			// The difference of the short and long averages is returned, only after a full
			// long-period window has been filled.
			return m_dShortEMA - m_dLongEMA;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();

			if( m_arrChild.Count != 6 )
				FunctionException.Throw( this.GetType(), true );

			if( GetChild(0).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(1).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(2).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(3).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(4).IsArrayResult() == true )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(5).IsArrayResult() == true )
				FunctionException.Throw( this.GetType(), false );
		}

		/// <summary>
		/// The size is the shortest of the four price and volume series.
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
			
		internal NPeriodArray m_prevValues;
		internal int m_nShortPeriod;
		internal double m_dCumulativeValue;
		private double m_dShortEMA;
		private double m_dLongEMA;

		public Function_CHOSC()
		{
			m_prevValues = new NPeriodArray();
		}
	}
}
