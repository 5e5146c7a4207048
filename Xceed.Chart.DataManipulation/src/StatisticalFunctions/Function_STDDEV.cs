/*
 * Computes the sample standard deviation of one array argument in two passes inside OnBeforeEval.
 * The first pass finds the mean of the non-missing values; the second sums the squared deviations
 * and divides by n-1. The result is kept in this class's own m_res and returned for every index.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return standard deviation.
  /// </summary>
  internal class Function_STDDEV: FuncArrayArgConstRes
  {
    private object m_res;
    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      BaseNode node = GetChild(0);
      int nArrSize = node.GetResultSize();
      object val;
      double dSum = 0;
      double dAverage;
      int nValidSumElements = 0;

      for( int i = 0; i < nArrSize; i++ )
      {
        val = node.GetAt( i );
        if( val != System.DBNull.Value )
        {
          dSum += (double) val;
          ++nValidSumElements;
        }      
      }
      
      if( nValidSumElements <= 0 )
      {
        m_res = System.DBNull.Value;
        return;
      }
      
      dAverage = dSum / nValidSumElements;
      //second iteration

      node.OnBeforeEval();

      // The child was reset by its OnBeforeEval just before this pass. A stateful child, such as a
      // running sum, therefore gives the same values again instead of continuing from the first
      // pass.
      dSum = 0;
      nValidSumElements = 0;
      for( int i = 0; i < nArrSize; i++ )
      {
        val = node.GetAt( i );
        if( val != System.DBNull.Value )
        {
          dSum += System.Math.Pow( (double) val - dAverage, 2 );
          ++nValidSumElements;
        }
      }
      
      // A single valid value gives 0 instead of dividing by zero. For example, values 2, 4, 6 give
      // a mean of 4 and squares summing to 8; 8 divided by 2 is 4, and its root is 2.
      if( nValidSumElements <= 1 )
      {
        m_res = 0.0;
        return;
      }
      
      dSum /= (nValidSumElements-1);
      m_res = System.Math.Pow( dSum, 0.5 );
    }

    internal override object GetAt( int index )
    {
      return m_res;
    }

    internal override void ValidateArguments()
    {
      ValidateArgs( this.GetType() );
    }
  }
}
