using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Exponential moving average. Return A value transformed with 
  /// exponential smoothing according to weight B.
  /// </summary>
  internal class Function_EXPAVG: FuncArrayRes
  {
    private object m_prev;
    private double m_dExpWeight;

    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      // The previous value is reset so the first point of each evaluation is returned unsmoothed.
      m_prev = System.DBNull.Value;

      object wgt = this.GetChild( 1 ).GetAt( 0 );

      if( wgt == System.DBNull.Value )
      {
        m_dExpWeight = 0;
        return;
      }

      // The weight is clamped to [0, 1]. A weight of 1 returns the input unchanged; a missing
      // weight becomes 0, which keeps returning the first value.
      m_dExpWeight = (double)wgt;
      if( m_dExpWeight < 0 ) 
        m_dExpWeight = 0;
      if( m_dExpWeight > 1 ) 
        m_dExpWeight = 1;
	  }

    internal override object GetAt( int index )
    {
      // Smooths against the previous smoothed output. With weight 0.5, inputs 10, 20 and 30 give
      // 10, 15 and 22.5. Calls must come in index order.
      object prev = m_prev;

      object cur = this.GetChild( 0 ).GetAt( index );
      
      // Stored before the missing check, so a missing value also makes the next point unsmoothed.
      m_prev = cur;

      if( cur == System.DBNull.Value )
        return System.DBNull.Value;
      
      if( prev == System.DBNull.Value )
        return cur;
      
      m_prev = m_dExpWeight * (double)cur + (1 - m_dExpWeight) * (double)prev;
      return m_prev;
    }

    internal override void ValidateArguments()
		{
      base.ValidateArguments();

      if( m_arrChild.Count != 2 )
        FunctionException.Throw( this.GetType(), true );

      if( !this.GetChild( 0 ).IsArrayResult() )
        FunctionException.Throw( this.GetType(), false );

      if( this.GetChild( 1 ).IsArrayResult() )
        FunctionException.Throw( this.GetType(), false );
		}
  }
}
