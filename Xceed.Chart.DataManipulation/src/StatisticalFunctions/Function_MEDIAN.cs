/*
 * Finds the median of an array argument, skipping missing values. With one child, OnBeforeEval
 * computes the median of the whole series once and GetAt returns it for every index. With a second
 * child N, each GetAt call sorts and takes the median of its own block of N consecutive points. A
 * series or block with no values yields a missing value.
 */
using Xceed.Chart.Core;
using System.Collections;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the median value of the argument.
  /// </summary>
  internal class Function_MEDIAN: FuncByEveryN
  {
    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      int nValidSumElements = 0;

      if( m_arrChild.Count == 1 )
      {
        ArrayList valuesForRes = new ArrayList();
        
        int nArrSize = GetChild(0).GetResultSize();

        for( int i = 0; i < nArrSize; i++ )
        {
          object val = this.GetChild( 0 ).GetAt( i );

          if( val != System.DBNull.Value )
          {
            valuesForRes.Add( (double) val );
            ++nValidSumElements;
          }      
        }

        if( nValidSumElements == 0 )
        {
          m_res = System.DBNull.Value;
          return;
        }

        // ArrayList.Sort orders the boxed doubles ascending with the default comparer. The middle
        // elements can be read only after this sort.
        valuesForRes.Sort();

        // An odd count takes the middle element: 1, 2, 4, 8, 9 use index 2 and give 4. An even
        // count averages the two middle elements: 1, 2, 4, 8 use indexes 1 and 2 and give 3.
        if( nValidSumElements % 2 == 1 )
          m_res = valuesForRes[ nValidSumElements / 2 ];
        else
          m_res = ( (double) valuesForRes[ (nValidSumElements-1) / 2 ] + 
            (double) valuesForRes[ (nValidSumElements-1) / 2 + 1 ] ) / 2;
      }
    }

    internal override object GetAt( int index )
    {
      int nValidSumElements = 0;

      if( m_arrChild.Count == 1 )
      {
        return m_res;
      }

      // The group size N comes from the second child at index 0. It is truncated, raised to at
      // least 1, and output index k scans points k*N to k*N+N-1.
      object arg = GetChild( 1 ).GetAt( 0 );
      if( arg == System.DBNull.Value )
        return System.DBNull.Value;
      int num = System.Math.Max( (int)(double)arg, 1 );
      index *= num;

      ArrayList valuesForRes = new ArrayList();

      int i = 0;
      while( i < num )
      {
        object val = GetChild( 0 ).GetAt( index );

        if( val != System.DBNull.Value )
        {
          valuesForRes.Add( (double) val );

          ++nValidSumElements;
        }
        ++i;
        ++index;
      }

      if( nValidSumElements == 0 )
        return System.DBNull.Value;

      valuesForRes.Sort();

      // This uses the same odd and even rule as the whole-series median; a block of 2, 6 gives 4.
      if( nValidSumElements % 2 == 1 )
        return valuesForRes[ nValidSumElements / 2 ];
      else
        return ( (double) valuesForRes[ (nValidSumElements-1) / 2 ] + 
          (double) valuesForRes[ (nValidSumElements-1) / 2 + 1 ] ) / 2;
    }

    internal override void ValidateArguments()
		{
      ValidateArgs( this.GetType() );
		}
  }
}
