/*
 * Computes a detrended price oscillator: each value minus the average of a lagging block of the
 * window, with the period taken from scalar child 1. OnBeforeEval makes the window period + period
 * / 2 + 1 long, and the average covers its first period slots.
 */
namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	using System;

	internal class Function_DPO : FuncArrayRes
	{
		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();

      object valuePeriod = GetChild(1).GetAt( 0 );
      if( valuePeriod == System.DBNull.Value )
      {
        m_prevValues.Init( 2 );
        m_nPeriod2 = 1;
        return;
      }
      
      int nPeriod = Math.Max( (int)((double)valuePeriod), 1 );
      // Period 10 gives m_nPeriod2 = 6 and a window of 16, so the first result comes at index 15;
      // DBNull gives a window of 2 that averages one slot.
      m_nPeriod2 = nPeriod / 2 + 1;
      m_prevValues.Init( nPeriod + m_nPeriod2 );
		}

		internal override object GetAt( int index )
		{
			object currY = GetChild(0).GetAt( index );
			if( index < m_prevValues.m_nPeriod )
			{
				m_prevValues.Store( currY );
			}
			else
			{
				m_prevValues.ShiftAndStore( currY );
			}

			if( (index + 1) < m_prevValues.m_nPeriod )
				return System.DBNull.Value;

			//calc avg:
			object objData;
			double dAvg = 0.0;
			
			// An empty entry in the averaged part of the window gives an empty result.
			for( int i = 0; i < (m_prevValues.m_nPeriod - m_nPeriod2); i++ )
			{
				objData = m_prevValues.GetAt( i );
				if( objData == System.DBNull.Value )
					return System.DBNull.Value;
				dAvg += (double)objData;
			}

			dAvg /= ( m_prevValues.m_nPeriod - m_nPeriod2 );

			// The current value comes from the child rather than the window, so the result is that
			// value minus the earlier block's average.
			if( currY == System.DBNull.Value )
				return System.DBNull.Value;

			return (double)currY - dAvg;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();

			if( m_arrChild.Count != 2 )
				FunctionException.Throw( this.GetType(), true );

			if( GetChild(0).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(1).IsArrayResult() == true )
				FunctionException.Throw( this.GetType(), false );
		}

		internal int m_nPeriod2;
		internal NPeriodArray m_prevValues;

		public Function_DPO()
		{
			m_prevValues = new NPeriodArray();
		}
	}
}
