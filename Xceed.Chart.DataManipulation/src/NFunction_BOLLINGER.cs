/*
 * Computes a band line from an array argument, a period and a coefficient. For each index, the
 * value is the mean of the last period values plus the coefficient times their population standard
 * deviation. GetAt keeps the window in m_prevValues and must be called in index order from 0. The
 * first period values go in through Store and later ones through ShiftAndStore.
 */
using System;
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_BOLLINGER : NFuncWithPeriod
	{
		private double m_dStdDevCoef;

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			// A missing coefficient gives 0, which reduces the line to the moving average.
			object nCoef = GetChild( 2 ).GetAt( 0 );
			if( nCoef == DBNull.Value )
			{
				m_dStdDevCoef = 0.0;
				return;
			}
			m_dStdDevCoef = (double) nCoef;
		}

		internal override object GetAt( int index )
		{
			double dStdDev, dAverage;
			object data = GetChild( 0 ).GetAt( index );

			if( index < m_prevValues.m_nPeriod )
			{
				m_prevValues.Store( data );
			}
			else
			{
				m_prevValues.ShiftAndStore( data );
			}

			// Until the window is full there is no value; for example, indices 0 to 2 give DBNull
			// for period 4.
			if( ( index + 1 ) < m_prevValues.m_nPeriod )
			{
				return DBNull.Value;
			}

			data = m_prevValues.CalcElementsSum();
			if( data == DBNull.Value ) 
			{
				return DBNull.Value;
			}
			dAverage = ((double) data) / (double) m_prevValues.m_nPeriod;

			// calc the deviations
			double dDeviation = 0.0;
			for( int i = 0; i < m_prevValues.m_nPeriod; ++i )
			{
				data = m_prevValues.GetAt( i );
				dDeviation += Math.Pow( ((double) data) - dAverage, 2.0 );
			}
			// Divides by the period rather than period minus one; for example, values 1, 2 and 3
			// give a mean of 2, a squared-deviation sum of 2 and a standard deviation of
			// sqrt(2/3).
			dStdDev = Math.Pow( dDeviation / m_prevValues.m_nPeriod, 0.5 );

			return dAverage + m_dStdDevCoef * dStdDev;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			if( m_arrChild.Count != 3 )
			{
				FunctionException.Throw( FunctionType.Bollinger, true );
			}
			if( !GetChild( 0 ).IsArrayResult() ) 
			{
				FunctionException.Throw( FunctionType.Bollinger, false );
			}
			if( GetChild( 1 ).IsArrayResult() ) 
			{
				FunctionException.Throw( FunctionType.Bollinger, false );
			}
			if( GetChild( 2 ).IsArrayResult() ) 
			{
				FunctionException.Throw( FunctionType.Bollinger, false );
			}
		}
	}
}
