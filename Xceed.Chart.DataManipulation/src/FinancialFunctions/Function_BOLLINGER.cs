/*
 * Produces one Bollinger band line: the mean of the last period values plus a coefficient times
 * their population standard deviation. FuncWithPeriod's OnBeforeEval sizes the window from child
 * 1, then child 2 supplies the coefficient; DBNull gives 0, which yields the middle line.
 */
namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	using System;

	internal class Function_BOLLINGER : FuncWithPeriod
	{
    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      object valueStdDevCoef = GetChild( 2 ).GetAt( 0 );
      if( valueStdDevCoef == System.DBNull.Value )
      {
        m_dStdDevCoef = 0.0;
        return;
      }

      m_dStdDevCoef = (double)valueStdDevCoef;
    }

    internal override object GetAt( int index )
		{
			double dMiddle, dStdDev;

			object currY = GetChild(0).GetAt( index );
			if( index < m_prevValues.m_nPeriod )
			{
				m_prevValues.Store( currY );
			}
			else
			{
				m_prevValues.ShiftAndStore( currY );
			}

			// Until the window is full, results are DBNull, so period 3 first returns a value at
			// index 2.
			if( (index + 1) < m_prevValues.m_nPeriod )
				return System.DBNull.Value;

			currY = m_prevValues.CalcElementsSum();

			if( currY == System.DBNull.Value )
				return System.DBNull.Value;

			dMiddle = (double)currY / m_prevValues.m_nPeriod;

			double dSum = 0.0;
			for( int i = 0; i < m_prevValues.m_nPeriod; i++ )
			{
				currY = m_prevValues.GetAt( i );
				dSum += Math.Pow( (double)currY - dMiddle, 2.0 );
			}

			// Dividing by the period gives the population deviation: values 1, 2 and 3 with
			// coefficient 2 give 2 + 2 × 0.816 ≈ 3.63.
			dStdDev = Math.Pow( dSum / m_prevValues.m_nPeriod, 0.5 );

			return dMiddle + m_dStdDevCoef * dStdDev;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();

			if( m_arrChild.Count != 3 )
				FunctionException.Throw( this.GetType(), true );

			if( GetChild(0).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(1).IsArrayResult() == true )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(2).IsArrayResult() == true )
				FunctionException.Throw( this.GetType(), false );
		}

		private double m_dStdDevCoef;
	}
}
