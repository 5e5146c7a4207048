/*
 * Leaf node of a formula tree that reads its values from m_DataSeries by index. m_DataSeries must
 * be bound before evaluation, because GetAt and GetResultSize dereference it with no null check.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
  /// <summary>
  /// Represents one variable in a formula exp. (for ex. $1, $Sales...) 
  /// </summary>
  internal class ArgumentNode: BaseNode 
  {
    internal ArgumentNode()
    {
      m_DataSeries = null;
    }
 
    internal override object GetAt( int index )
    {
      return m_DataSeries.GetValueForIndex( index );
    }

    internal override void ValidateArguments()
    {
    }

    internal override int GetResultSize()
    {
      return ((System.Collections.ArrayList) m_DataSeries).Count;
    }

    internal override bool IsArrayResult()
    {
      return true;
    }

    internal override DataSeries GetXDataSeries( int nElementsCount )
    {
      // Builds an X series numbered from 0; for 3 elements it holds 0, 1 and 2.
      DataSeries ds = new DataSeries( DataSeriesType.Unknown, "", DataSeriesMask.X );
      for( int i = 0; i < nElementsCount; i++ )
        ds.Add( (double) i );
      return ds;
    }

    internal DataSeries   m_DataSeries;
  }
}
