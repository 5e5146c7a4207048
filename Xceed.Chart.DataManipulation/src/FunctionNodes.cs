/*
 * Base function nodes: FunctionNode combines its children, FuncArrayRes marks functions that
 * return a series the length of child 0 unless overridden, and FuncWithPeriod adds a scalar period
 * that is read into an NPeriodArray window before evaluation.
 */
namespace Xceed.Chart.DataManipulation
{
	using System;
	using Xceed.Chart.Core;

	internal class FunctionNode : BaseNode
	{
		/// <summary>
		/// True range from the previous close is the largest of high − low, high − close and close
		/// − low, so previous close 9, high 12 and low 10 give max(2, 3, −1) = 3.
		/// </summary>
		internal static double CalcTrueRange( double dCloseY, double dHi, double dLo )
		{
			double dTr = dHi - dLo;
			double dTr2 = dHi - dCloseY;
			double dTr3 = dCloseY - dLo;

			if( dTr2 > dTr )
				dTr = dTr2;
			if( dTr3 > dTr )
				dTr = dTr3;

			return dTr;
		}

		internal override object GetAt( int index )
		{
			return System.DBNull.Value;
		}

		internal override void ValidateArguments()
		{
			foreach( BaseNode node in m_arrChild )
			{
				node.ValidateArguments();
			}
		}

		internal override int GetResultSize()
		{
			int nResultSize;
			int nMinResultSize = int.MaxValue;

			foreach( BaseNode node in m_arrChild )
			{
				nResultSize = node.GetResultSize();

				// A child reporting -1 is skipped; when every child reports -1, or there are no
				// children, the result is -1.
				if( (nResultSize != -1)&&(nResultSize < nMinResultSize) )
					nMinResultSize = nResultSize;
			}

			if( nMinResultSize == int.MaxValue )
				return -1;

			return nMinResultSize;
		}

		internal override bool IsArrayResult()
		{
			foreach( BaseNode node in m_arrChild )
			{
				if( node.IsArrayResult() ) return true;
			}

			return false;
		}

    /// <summary>
    /// The series comes from the first child that yields an array; if there is none, null is
    /// returned.
    /// </summary>
    internal override DataSeries GetXDataSeries( int nElementsCount )
    {
      BaseNode node = null;
      foreach( BaseNode current in m_arrChild )
      {
        if( current.IsArrayResult() )
        {
          node = current;
          break;
        }
      }

      if( node == null )
        return null;

      return node.GetXDataSeries( nElementsCount );
    }
	}

	internal class FuncArrayRes : FunctionNode
	{
		internal override int GetResultSize()
		{
			return GetChild(0).GetResultSize();
		}

		internal override bool IsArrayResult()
		{
			return true;
		}
	}

	internal class FuncWithPeriod : FuncArrayRes
	{
		internal void ValidateArgs( System.Type type )
		{
			base.ValidateArguments();

			if( m_arrChild.Count != 2 )
				FunctionException.Throw( type, true );

			if( GetChild(0).IsArrayResult() == false )
				FunctionException.Throw( type, false );

			if( GetChild(1).IsArrayResult() == true )
				FunctionException.Throw( type, false );
		}

    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      int nPeriod;

      object valuePeriod = GetChild( 1 ).GetAt( 0 );
      if( valuePeriod == System.DBNull.Value )
      {
        m_prevValues.Init( 1 );
        return;
      }

      // Period 20.9 gives a window of 20, and DBNull or values under 1 give a window of 1.
      nPeriod = System.Math.Max( (int)((double)valuePeriod), 1 );
      m_prevValues.Init( nPeriod );
    }

		internal NPeriodArray m_prevValues;

		public FuncWithPeriod()
		{
			m_prevValues = new NPeriodArray();
		}
	}
}
