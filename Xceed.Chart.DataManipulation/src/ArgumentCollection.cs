using Xceed.Chart.Core;
using System.Collections.Specialized;


namespace Xceed.Chart.DataManipulation
{
  /// <summary>
  /// Collection of data series
  /// </summary>
  public class ArgumentCollection
  {
    /// <summary>
    /// Constructor
    /// </summary>
    internal ArgumentCollection()
    {
      // The calculator is attached later through Rebind; until then Add, RemoveAt and Clear would
      // fail on a null calculator.
      m_Calculator = null;
      m_arrDataSeries = new DataSeriesCollection();
      // The original names are kept parallel to the series so that renames made directly on a
      // DataSeries can be detected later.
      m_arrOriginalNames = new StringCollection();
    }

    /// <summary>
    /// Add data series to collection
    /// </summary>
    /// <param name="ds">DataSeries to add</param>
    public void Add( DataSeries ds )
    {
      if( !IsValidArgumentName( ds.Name ) )
        FunctionException.InvalidArgName( ds.Name );

      //check if we already have DataSeries with the same name
      if( this.FindByName( ds.Name ) != null )
        FunctionException.DuplicateArgName( ds.Name );

      // Any change to the arguments marks the calculator for a rebuild, because its formula may
      // refer to these names.
      m_Calculator.m_bMustRebuild = true;
      m_arrDataSeries.Add( ds );
      m_arrOriginalNames.Add( ds.Name );
    }

    /// <summary>
    /// Remove data series by index
    /// </summary>
    /// <param name="index">Index of item to remove</param>
    public void RemoveAt( int index )
    {
      m_Calculator.m_bMustRebuild = true;
      // Both lists are removed at the same index to keep them parallel.
      m_arrDataSeries.RemoveAt( index );
      m_arrOriginalNames.RemoveAt( index );
    }

    /// <summary>
    /// Remove all items from the collection
    /// </summary>
    public void Clear()
    {
      m_Calculator.m_bMustRebuild = true;
      m_arrDataSeries.Clear();
      m_arrOriginalNames.Clear();
    }

    /// <summary>
    /// Get the number of arguments in the collection
    /// </summary>
    public int Count
    {
      get { return m_arrDataSeries.Count; }
    }

    internal void Rebind( FunctionCalculator calc )
    {
      m_Calculator = calc;
    }

    /// <summary>
    /// Search in the argument collection the data series with the specified name
    /// </summary>
    /// <param name="sDataSeriesName">Name of the data series</param>
    /// <returns>DataSeries if found, null otherwise</returns>
    internal DataSeries FindByName( string sDataSeriesName )
    {
      foreach( DataSeries ds in m_arrDataSeries )
        if( ds.Name == sDataSeriesName )
          return ds;
      return null;
    }

    /// <summary>
    /// Search for DataSeries whose name was modified excplicitly and
    /// check if that name is unique and valid. Throw exception
    /// if we detect problems
    /// </summary>
    /// <returns>True if some of the names were changed</returns>
    internal bool HasInconsistentNames()
    {
      //detect any name changes
      bool bHasChanges = false;
      for( int i = 0; i < m_arrDataSeries.Count; i++ )
      {
        DataSeries ds = (DataSeries) m_arrDataSeries[i];
        if( ds.Name != m_arrOriginalNames[i] )
        {
          if( !IsValidArgumentName( ds.Name ) )
            FunctionException.InvalidArgName( ds.Name );

          bHasChanges = true;
        }        
      }

      //for better performance, do another loop 
      //just for changed names, less loops because
      //we don't recalculate
      if( !bHasChanges )
        return false;

      //find duplicate
      for( int i = m_arrDataSeries.Count-1; i >= 0; --i )
      {
        DataSeries ds = (DataSeries) m_arrDataSeries[i];
        if( FindDuplicateName( ds.Name, i ) )
          FunctionException.DuplicateArgName( ds.Name );
      }

      for( int i = 0; i < m_arrDataSeries.Count; i++ )
        m_arrOriginalNames[ i ] = ((DataSeries) m_arrDataSeries[i]).Name;

      return true;
    }

    /// <summary>
    /// Checks if within previous nCheckBeforeIndex 
    /// there exists name with name equal to sName
    /// </summary>
    /// <param name="sName">Name to check</param>
    /// <param name="nCheckBeforeIndex">position</param>
    /// <returns>True if name was found before positon nCheckBeforeIndex, 
    /// false otherwise</returns>
    private bool FindDuplicateName( string sName, int nCheckBeforeIndex )
    {
      for( int i = 0; i < nCheckBeforeIndex; i++ )
      {
        DataSeries ds = (DataSeries) m_arrDataSeries[i];
        if( ds.Name == sName ) 
          return true;
      }
      return false;
    }

    /// <summary>
    /// Check if argument name is valid
    /// </summary>
    /// <param name="sName">Name to check</param>
    /// <returns>True if name is valid, false otherwise</returns>
    private static bool IsValidArgumentName( string sName )
    {
      bool bAllWhiteSpace = true;

      for( int i = 0; i < sName.Length; i++ )
      {
        char c = sName[i];

        if( c == '{' ) 
          return false;
        if( c == '}' ) 
          return false;

        if( !char.IsWhiteSpace( c ) )
          bAllWhiteSpace = false;
      }

      if( bAllWhiteSpace )
        return false;
      
      return true;
    }

    FunctionCalculator  m_Calculator;
    DataSeriesCollection m_arrDataSeries;
    StringCollection    m_arrOriginalNames;
  }
}
