using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
  /// <summary>
  /// Return the number of values in the argument.
  /// </summary>
  internal class Function_COUNT: FuncArrayArgConstRes
  {
    internal override object GetAt( int index )
    {
      // Counts every position in the argument, including missing ones; the size is returned as a
      // double like every other result.
      return (double)this.GetChild( 0 ).GetResultSize();
    }

    internal override void ValidateArguments()
		{
      ValidateArgs( this.GetType() );
		}
  }
}
