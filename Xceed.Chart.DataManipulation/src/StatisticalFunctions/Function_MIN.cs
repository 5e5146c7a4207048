/*
 * Finds the minimum of an array argument, skipping missing values. With one child, OnBeforeEval
 * computes the minimum of the whole series once and GetAt returns it for every index. With a
 * second child N, GetAt returns the minimum of each block of N consecutive points. A series or
 * block with no values yields a missing value.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the lowest value of the argument.
  /// </summary>
  internal class Function_MIN: FuncByEveryN
  {
    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();
     
      object val;
      double min_value = System.Double.MaxValue;

      int nArrSize;
      int nSmplElements = 0;

      if( m_arrChild.Count == 1 )
      {
        nArrSize = this.GetChild(0).GetResultSize();

        for( int i = 0; i < nArrSize; i++ )
        {
          val = this.GetChild( 0 ).GetAt( i ); 

          if( val != System.DBNull.Value )
          {
            if( (double)val < min_value )
              min_value = (double)val;

            ++nSmplElements;
          }        
        }

        // Counting the kept values, rather than testing min_value, tells an all-missing series
        // apart from one whose smallest value is Double.MaxValue.
        if( nSmplElements == 0 )
        {
          m_res = System.DBNull.Value;
          return;
        }
        m_res = min_value;
      }
    }

    internal override object GetAt( int index )
    {
      object val;
      double min_value = System.Double.MaxValue;

      int nSmplElements = 0;

      if( m_arrChild.Count == 1 )
      {
        return m_res;
      }

      // The group size N comes from the second child at index 0, truncated and raised to at least
      // 1. With N = 4, index 1 scans points 4 to 7.
      val = GetChild( 1 ).GetAt( 0 );
      if( val == System.DBNull.Value )
        return System.DBNull.Value;
      int num = System.Math.Max( (int)(double)val, 1 );
      index *= num;

      
      int i = 0;
        while( i < num )
        {
          val = GetChild( 0 ).GetAt( index );

          if( val != System.DBNull.Value )
          {
            if( (double)val < min_value )
              min_value = (double)val;

            ++nSmplElements;
          }        
          ++i;
          ++index;
        }

        // A block with only missing values yields a missing value.
        if( nSmplElements == 0 )
          return System.DBNull.Value;

        return min_value;
      
    }

    internal override void ValidateArguments()
		{
      ValidateArgs( this.GetType() );
		}
  }
}
