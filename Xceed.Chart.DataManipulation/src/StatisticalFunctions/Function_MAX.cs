/*
 * Finds the maximum of an array argument, skipping missing values. With one child, OnBeforeEval
 * computes the maximum of the whole series once and GetAt returns it for every index. With a
 * second child N, GetAt returns the maximum of each block of N consecutive points. A series or
 * block with no values yields a missing value.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the highest value of the argument.
  /// </summary>
  internal class Function_MAX: FuncByEveryN
  {
    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      object val;
      double max_value = System.Double.MinValue;

      int nArrSize;
      int nSmplElements = 0;
      
      // Only the single-argument form is precomputed; in group mode m_res is not set here.
      if( m_arrChild.Count == 1 )
      {
        nArrSize = this.GetChild(0).GetResultSize();

        for( int i = 0; i < nArrSize; i++ )
        {
          val = this.GetChild( 0 ).GetAt( i ); 

          if( val != System.DBNull.Value )
          {
            if( (double)val > max_value )
              max_value = (double)val;

            ++nSmplElements;
          }        
        }

        // Counting the kept values, rather than testing max_value against its start, tells an
        // all-missing series apart from one whose largest value is Double.MinValue.
        if( nSmplElements == 0 )
        {
          m_res = System.DBNull.Value;
          return;
        }
        m_res = max_value;
      }
    }

    internal override object GetAt( int index )
    {
      object val;
      double max_value = System.Double.MinValue;

      int nSmplElements = 0;

      if( m_arrChild.Count == 1 )
      {
        return m_res;
      }

      // Group mode: the second argument is the group size N, truncated and clamped to at least 1.
      // For N = 5, index 2 scans points 10 to 14. A missing N gives a missing value.
      val = GetChild( 1 ).GetAt( 0 );
      if( val == System.DBNull.Value )
        return System.DBNull.Value;
      int num = System.Math.Max( (int)(double)val, 1 );
      // Output index k starts at point k*N; with N = 3, index 1 reads points 3 to 5.
      index *= num;

      
      int i = 0;
        while( i < num )
        {
          val = GetChild( 0 ).GetAt( index );

          if( val != System.DBNull.Value )
          {
            if( (double)val > max_value )
              max_value = (double)val;

            ++nSmplElements;
          }        
          ++i;
          ++index;
        }

        // A block with only missing values yields a missing value.
        if( nSmplElements == 0 )
          return System.DBNull.Value;

        return max_value;
      
    }

    internal override void ValidateArguments()
		{
      ValidateArgs( this.GetType() );
		}
  }
}
