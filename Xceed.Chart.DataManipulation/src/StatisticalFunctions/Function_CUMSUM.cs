/*
 * Produces a running total of its single array argument, reset to zero by OnBeforeEval. Each GetAt
 * call adds to the total, so calls must come once per index in ascending order.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the cumulative sum of the argument.
  /// </summary>
  internal class Function_CUMSUM: FuncArrayRes
  {
    private double m_dCumulativeValue;
    
    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      m_dCumulativeValue = 0;
	  }

    internal override object GetAt( int index )
    {
      object val = this.GetChild( 0 ).GetAt( index );

      // A missing value returns missing and leaves the total unchanged; inputs 1, missing, 2 give
      // 1, missing, 3.
      if( val == System.DBNull.Value )
        return System.DBNull.Value;

      m_dCumulativeValue += (double) val;

      return m_dCumulativeValue;
    }

    internal override void ValidateArguments()
		{
      base.ValidateArguments();

      if( m_arrChild.Count != 1 )
        FunctionException.Throw( this.GetType(), true );

      if( !this.GetChild( 0 ).IsArrayResult() )
        FunctionException.Throw( this.GetType(), false );
		}
  }
}
