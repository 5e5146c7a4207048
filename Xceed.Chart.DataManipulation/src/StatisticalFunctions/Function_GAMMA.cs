/*
 * Applies the inherited Gamma function to a single scalar argument.
 */
using Xceed.Chart.Core;
using System;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the Gamma function applied to value n_ (real number n) value.
  /// </summary>
  internal class Function_GAMMA: FuncBetaGamma
  {
    internal override object GetAt( int index )
    {
      object val = this.GetChild( 0 ).GetAt( index );

      if( val == System.DBNull.Value )
        return System.DBNull.Value;

      double n = (double)val;

      // Zero and negative inputs give a missing value, so Gamma is only called with n > 0; for
      // example, -1 gives missing.
      if( n <= 0 )
        return System.DBNull.Value;

      return Gamma( n );
    }

    internal override void ValidateArguments()
		{
      base.ValidateArguments();

      if( m_arrChild.Count != 1 )
        FunctionException.Throw( this.GetType(), true );

      // The argument must be scalar; an array argument is rejected.
      if( this.GetChild( 0 ).IsArrayResult() )
        FunctionException.Throw( this.GetType(), false );
		}
  }
}
