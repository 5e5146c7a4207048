/*
 * For each index, multiplies the values of two or more children. The result is missing if any
 * child is missing at that index.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the product of the two values.
  /// </summary>
  internal class Function_MUL: FunctionNode
  {
    internal override object GetAt( int index )
    {
      object val;
      // The product starts at 1, the identity for multiplication; 2, 3 and 4 give 24.
      double multRes = 1;
      bool bHaveAllVals = true;

      foreach( BaseNode item in m_arrChild )
      {
        val = item.GetAt( index );

        if( val == System.DBNull.Value )
          bHaveAllVals = false;
        else
          multRes *= (double)val;
      }

      // Every child is still read after a missing one; the flag decides the result only at the
      // end.
      if( !bHaveAllVals )
        return System.DBNull.Value;

      return multRes;
    }

    internal override void ValidateArguments()
		{
      base.ValidateArguments();

      if( m_arrChild.Count < 2 )
        FunctionException.Throw( this.GetType(), true );
		}
  }
}
