/*
 * Exponential moving average over one array child with a scalar period: the base keeps the last
 * result and blends each new value in by m_dExpPercent, while Function_EMA sets that weight and
 * clears the last result before evaluation.
 */
namespace Xceed.Chart.DataManipulation
{
  using System;

  internal class FuncExpMovAvg : FuncArrayRes
  {
    internal void ValidateArgs( System.Type type )
    {
      base.ValidateArguments();

      if( m_arrChild.Count != 2 )
        FunctionException.Throw( type, true );

      if( GetChild(0).IsArrayResult() == false )
        FunctionException.Throw( type, false );

      if( GetChild(1).IsArrayResult() == true )
        FunctionException.Throw( type, false );
    }

    internal override object GetAt( int index )
    {
      object currValue = GetChild(0).GetAt( index );
      // A DBNull input clears the running average, so the next valid value restarts it from
      // scratch.
      if( currValue == System.DBNull.Value )
      {
        m_prevResult = System.DBNull.Value;
        return System.DBNull.Value;
      }

      if( m_prevResult == System.DBNull.Value )
      {
        m_prevResult = (double)currValue;
        return (double)currValue;
      }

      m_prevResult = (double)currValue * m_dExpPercent + (double)m_prevResult * ( 1.0 - m_dExpPercent );
      return m_prevResult;
    }
      
    // for the derived classes to fill in the details !
    internal object m_prevResult;
    internal double m_dExpPercent;
  }
}

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	using System;

	internal class Function_EMA : FuncExpMovAvg
	{
    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      int nPeriod = 1;
      object valuePeriod = GetChild(1).GetAt( 0 );
      if( valuePeriod != System.DBNull.Value )
      {
        nPeriod = (int)((double)valuePeriod);
      }

      // The weight is 2 / (period + 1), with the period raised to at least 1: period 9 gives 0.2,
      // and period 1 gives 1, which returns each input unchanged.
      m_dExpPercent = 2.0 / ( 1.0 + System.Math.Max( 1, nPeriod ) );
      m_prevResult = System.DBNull.Value;
    }

    internal override void ValidateArguments()
    {
      this.ValidateArgs( this.GetType() );
    }
	}
}
