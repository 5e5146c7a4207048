/*
 * Sums an array argument, skipping missing values. With one child, OnBeforeEval computes the total
 * once and GetAt returns it for every index. With a second child N, GetAt sums each block of N
 * consecutive points. A series or block with no values yields a missing value, not 0.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the sum of the arguments.
  /// </summary>
  internal class Function_SUM: FuncByEveryN
  {
    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      object val;
      double sum_val = 0;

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
            sum_val += (double)val;
            ++nSmplElements;
          }        
        }

        // Counting the kept values lets an all-missing series give missing, while a series such as
        // 3, -3 still gives 0.
        if( nSmplElements == 0 )
        {
          m_res = System.DBNull.Value;
          return;
        }
        m_res = sum_val;
      }
    }

    internal override object GetAt( int index )
    {
      object val;
      double sum_val = 0;
      int nSmplElements = 0;

      if( m_arrChild.Count == 1 )
      {
        return m_res;
      }

      // The group size N comes from the second child at index 0, truncated and raised to at least
      // 1. With N = 2, index 3 sums points 6 and 7.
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
          sum_val += (double)val;
          ++nSmplElements;
        }        
        ++i;
        ++index;
      }

      if( nSmplElements == 0 )
        return System.DBNull.Value;

      return sum_val;
      
    }

    internal override void ValidateArguments()
    {
      ValidateArgs( this.GetType() );
    }
  }
}
