/*
 * Raises each value of the first child to one exponent, read from the scalar second child at index
 * 0.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the first value raised to the power of the second value.
  /// </summary>
  internal class Function_POW: FunctionNode
  {
    internal override object GetAt( int index )
    {
      object val1 =this.GetChild( 0 ).GetAt( index );
      // The exponent is read at index 0 only, which is why ValidateArguments requires a scalar
      // second child.
      object objVal2 =this.GetChild( 1 ).GetAt( 0 );
      if( objVal2 == System.DBNull.Value )
        return objVal2;
      double val2 =(double)objVal2;
      if( val1 == System.DBNull.Value )
        return val1;

      double v1 = (double)val1;

      if( v1 < 0 )
      {
        double d2 = System.Math.Abs(val2);

        // A negative base with an exponent whose absolute value lies strictly between 0 and 1
        // gives missing; for example, base -4 with exponent 0.5.
        if( d2 > 0 && d2 < 1 )
          return System.DBNull.Value;
      }
      else if( v1 == 0 )
      {
        // A zero base with a negative exponent gives missing rather than infinity. For example,
        // base 0 with exponent -1 gives missing, while base 2 with exponent -1 gives 0.5.
        if( val2 < 0 )
          return System.DBNull.Value;
      }

      return System.Math.Pow( v1, val2 );
    }

    internal override void ValidateArguments()
		{
      base.ValidateArguments();

      if( m_arrChild.Count != 2 )
        FunctionException.Throw( this.GetType(), true );

      if( this.GetChild( 1 ).IsArrayResult() )
        FunctionException.Throw( this.GetType(), false );
		}
  }
}
