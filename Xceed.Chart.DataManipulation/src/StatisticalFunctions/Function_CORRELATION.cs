/*
 * Computes the correlation coefficient of two series, skipping each position where either value is
 * missing. With two children, OnBeforeEval computes the single result once and GetAt returns it
 * for every index. With a third child, the group size N, each GetAt call computes a separate
 * coefficient over its own block of N points. Sums and covariance come from the inherited CalcSum
 * and CalcCovariance.
 */
using Xceed.Chart.Core;
using System.Collections;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the correlation coefficient (r).
  /// </summary>
  internal class Function_CORRELATION: FuncCorrAndCov
  {
    /// <summary>
    /// Divides the covariance by the root of the two variances, each divided by n rather than n-1.
    /// The two lists hold only doubles and have the same length, nValidSumElements, which callers
    /// keep above zero.
    /// </summary>
    internal double CalcCorrelation(
      ArrayList values1, ArrayList values2, int nValidSumElements
      )
    {
      double dAvgSumVal1 = CalcSum(values1) / nValidSumElements;
      double dAvgSumVal2 = CalcSum(values2) / nValidSumElements;

      double dCovariance = CalcCovariance(
        values1, values2,
        dAvgSumVal1, dAvgSumVal2,
        nValidSumElements );

      double dSum1 = 0;
      foreach( double d1 in values1 )
        dSum1 += ( ( d1 - dAvgSumVal1 ) * ( d1 - dAvgSumVal1 ) );
      
      dSum1 /= nValidSumElements;

      double dSum2 = 0;
      foreach( double d1 in values2 )
        dSum2 += ( ( d1 - dAvgSumVal2 ) * ( d1 - dAvgSumVal2 ) );
      
      dSum2 /= nValidSumElements;

      double r = System.Math.Sqrt( dSum1 * dSum2 );
      // Returns 0 instead of dividing by zero when either series is constant; for example, values
      // 5, 5, 5 give dSum1 = 0.
      if( r == 0 )
        return 0;

      return dCovariance / r;
    }

    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      if( m_arrChild.Count == 2 )
      {
        //both arguments are data series and 
        //the result is NOT an array
        
        //calculate the result here
        int nValidSumElements = 0;
        ArrayList valuesForRes1 = new ArrayList();
        ArrayList valuesForRes2 = new ArrayList();

        int nArrSize = this.GetResultSize();

        for( int i = 0; i < nArrSize; i++ )
        {
          object val1 = this.GetChild( 0 ).GetAt( i );
          object val2 = this.GetChild( 1 ).GetAt( i );

          // A pair is kept only when both values exist, so the two lists stay aligned. For
          // example, x = 1, missing, 3 with y = 2, 4, 6 keeps the pairs (1, 2) and (3, 6).
          if( val1 != System.DBNull.Value && 
            val2 != System.DBNull.Value )
          {
            valuesForRes1.Add( (double) val1 );
            valuesForRes2.Add( (double) val2 );            
            ++nValidSumElements;
          }      
        }

        if( nValidSumElements == 0 )
          m_res = System.DBNull.Value;
        else
          m_res = this.CalcCorrelation( 
            valuesForRes1, valuesForRes2, nValidSumElements );
      }
	  }

    internal override object GetAt( int index )
    {
      if( m_arrChild.Count == 2 )
      {
        //both arguments are data series and 
        //the result is NOT an array
        return m_res;
      }

      int nValidSumElements = 0;
      // Group mode reads N from the third child at index 0, truncates it and raises it to at least
      // 1. With N = 4, output index 2 reads points 8 to 11.
      object arg = GetChild( 2 ).GetAt( 0 );
      if( arg == System.DBNull.Value )
        return System.DBNull.Value;
      int num = System.Math.Max( (int)(double)arg, 1 );
      index *= num;

      ArrayList valuesForRes1 = new ArrayList();
      ArrayList valuesForRes2 = new ArrayList();

      object val1, val2;
      
      int i = 0;
      while( i < num )
      {
        val1 = GetChild( 0 ).GetAt( index );
        val2 = GetChild( 1 ).GetAt( index );

		    if( val1 != System.DBNull.Value && 
          val2 != System.DBNull.Value )
        {
          valuesForRes1.Add( (double) val1 );
          valuesForRes2.Add( (double) val2 );
          
          ++nValidSumElements;
        }
        ++i;
        ++index;
      }

      // A block with no complete pair yields a missing value.
      if( nValidSumElements == 0 )
        return System.DBNull.Value;
      
      return this.CalcCorrelation( 
        valuesForRes1, valuesForRes2, nValidSumElements );
      
    }

    internal override void ValidateArguments()
		{
      ValidateArgs( this.GetType() );
		}
  }
}
