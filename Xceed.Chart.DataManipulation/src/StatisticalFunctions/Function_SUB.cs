/*
 * Subtracts the second child from the first, index by index. The result is missing when either
 * operand is missing.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the first value minus the second value.
  /// </summary>
  internal class Function_SUB: FunctionNode
  {
    internal override object GetAt( int index )
    {
      object val1 =this.GetChild( 0 ).GetAt( index );
      object val2 =this.GetChild( 1 ).GetAt( index );
      // The first child is checked first, but either one being missing makes the result missing;
      // for example, 5 - 2 gives 3.
      if( val1 == System.DBNull.Value )
        return val1;
      if( val2 == System.DBNull.Value )
        return val2;

      return ((double)val1 - (double)val2);
    }

    internal override void ValidateArguments()
		{
      base.ValidateArguments();

      if( m_arrChild.Count != 2 )
        FunctionException.Throw( this.GetType(), true );
		}
  }
}
