using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
  /// <summary>
  /// Virtual base class for all data functions that have one argument (data series) and 
  /// return only one value (not an array)
  /// </summary>
  internal class FuncArrayArgConstRes: FunctionNode
  {
    /// <summary>
    /// Shared check: exactly one child, and that child must produce an array.
    /// </summary>
    internal void ValidateArgs( System.Type type )
    {
      base.ValidateArguments();

      if( m_arrChild.Count != 1 )
        FunctionException.Throw( type, true );

      if( !this.GetChild(0).IsArrayResult() )
        FunctionException.Throw( type, true );
    }

    /// <summary>
    /// Returning -1 marks the result as a single value rather than a series.
    /// </summary>
    internal override int GetResultSize()
    {
      return -1;
    }

    internal override bool IsArrayResult()
    {
      return false;
    }
  }
}
