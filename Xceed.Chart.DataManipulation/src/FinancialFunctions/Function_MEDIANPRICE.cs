/*
 * Returns the midpoint of high and low at each index, or DBNull when either is missing; no state
 * is kept, so indices can be read in any order.
 */
namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	using System;

	internal class Function_MEDIANPRICE : FuncArrayRes
	{
		internal override object GetAt( int index )
		{
			object currHigh = GetChild(0).GetAt( index );
			object currLow = GetChild(1).GetAt( index );

			if( (currHigh == System.DBNull.Value)||(currLow == System.DBNull.Value) )
			{
				return System.DBNull.Value;
			}

			// High 12 and low 10 give 11.
			return ((double)currHigh + (double)currLow)/2.0;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();

			if( m_arrChild.Count != 2 )
				FunctionException.Throw( this.GetType(), true );

			if( GetChild(0).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(1).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );
		}

    /// <summary>
    /// The size is the shorter of the two series, so 30 and 28 give 28.
    /// </summary>
    internal override int GetResultSize()
    {
      int nRes1 = GetChild(0).GetResultSize();
      int nRes2 = GetChild(1).GetResultSize();

      if( nRes1 > nRes2 )
        nRes1 = nRes2;

      return nRes1;
    }
	}
}
