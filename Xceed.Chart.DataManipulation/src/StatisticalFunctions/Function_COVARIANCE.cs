/*
 * Computes the covariance of two series over the positions where both values exist. With exactly
 * two children, OnBeforeEval finds the value once and stores it in m_res, and GetAt returns it for
 * any index. With a third child, the group size N, each GetAt call computes its own covariance
 * over a block of N points. The means passed to the inherited CalcCovariance are plain averages
 * over the kept pairs.
 */
using Xceed.Chart.Core;
using System.Collections;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the covariance.
  /// </summary>
  internal class Function_COVARIANCE: FuncCorrAndCov
  {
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

          if( val1 != System.DBNull.Value && 
            val2 != System.DBNull.Value )
          {
            valuesForRes1.Add( (double) val1 );
            valuesForRes2.Add( (double) val2 );            
            ++nValidSumElements;
          }      
        }

        if( nValidSumElements == 0 )
        {
          m_res = System.DBNull.Value;
          // The early return leaves the missing-value marker in m_res, so GetAt returns it for
          // every index.
          return;
        }

        // The means cover only the kept pairs; x values 1 and 3 give a mean of 2.
        double dAvgSumVal1 = CalcSum( valuesForRes1 ) / nValidSumElements;
        double dAvgSumVal2 = CalcSum( valuesForRes2 ) / nValidSumElements;

        m_res = CalcCovariance( valuesForRes1, valuesForRes2, 
          dAvgSumVal1, dAvgSumVal2, nValidSumElements );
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
      // The third child gives N at index 0. It is truncated toward zero and raised to at least 1,
      // so 2.7 gives 2 and 0 gives 1. Output index k then starts at point k*N.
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

      double dAvgSumVal1 = CalcSum( valuesForRes1 ) / nValidSumElements;
      double dAvgSumVal2 = CalcSum( valuesForRes2 ) / nValidSumElements;

      return CalcCovariance( valuesForRes1, valuesForRes2, dAvgSumVal1, 
        dAvgSumVal2, nValidSumElements );
    }

    internal override void ValidateArguments()
		{
      ValidateArgs( this.GetType() );
		}
  }
}
