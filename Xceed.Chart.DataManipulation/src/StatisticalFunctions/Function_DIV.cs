/*
 * Divides the first child by the second, index by index. The result is missing when either operand
 * is missing.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the first value divided by the second value.
  /// </summary>
  internal class Function_DIV: FunctionNode
  {
    internal override object GetAt( int index )
    {
      object val1 =this.GetChild( 0 ).GetAt( index );
      object val2 =this.GetChild( 1 ).GetAt( index );
      if( val1 == System.DBNull.Value )
        return val1;
      if( val2 == System.DBNull.Value )
        return val2;

      // A zero divisor yields a missing value instead of infinity or NaN; for example, 6 / 0 gives
      // missing.
      if( (double)val2 == 0 )
        return System.DBNull.Value;

      return ((double)val1 / (double)val2);
    }

    internal override void ValidateArguments()
		{
      base.ValidateArguments();

      if( m_arrChild.Count != 2 )
        FunctionException.Throw( this.GetType(), true );
		}
  }
}
