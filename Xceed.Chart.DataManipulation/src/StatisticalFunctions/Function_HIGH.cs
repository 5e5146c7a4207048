/*
 * For each index, returns the largest value among two or more children. If any child is missing at
 * that index, the result is missing.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the value with the highest value.
  /// </summary>
  internal class Function_HIGH: FunctionNode
  {
    internal override object GetAt( int index )
    {
      bool bAllValues = true;
      // Double.MinValue is the starting value, so each real value either replaces it or equals it;
      // values 3, 7, 5 give 7.
      double dHighest = System.Double.MinValue;
      
      object val;
      double d;

      foreach( BaseNode item in m_arrChild )
      {
        val = item.GetAt( index ); 

        if( val == System.DBNull.Value )
          bAllValues = false;
        else
        {
          d = (double)val;
          if( d > dHighest )
            dHighest = d;
        }        
      }

      // Every child is still scanned after a missing one; the missing flag decides the result only
      // at the end.
      if( !bAllValues )
        return System.DBNull.Value;

      return dHighest;
    }

    internal override void ValidateArguments()
		{
      base.ValidateArguments();

      if( m_arrChild.Count < 2 )
        FunctionException.Throw( this.GetType(), true );
		}
  }
}
