/*
 * Returns the first argument's element count, as a double, for every index.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_COUNT : NFuncArrayArgConstRes
	{
		internal override object GetAt( int index )
		{
			return (double) GetChild( 0 ).GetResultSize();
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( FunctionType.Count );
		}
	}
}
