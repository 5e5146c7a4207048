/*
 * Sums all arguments at each index and requires at least two of them. A single DBNull among them
 * makes the result DBNull; for example, 2, DBNull and 3 give DBNull.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunction_ADD : NFunctionNode
	{
		internal override object GetAt( int index )
		{
			object data;
			double dSum = 0.0;
			bool bValid = true;

			foreach( NBaseNode child in m_arrChild )
			{
				data = child.GetAt( index );
				if( data == DBNull.Value )
				{
					bValid = false;
				}
				else
				{
					dSum += (double) data;
				}
			}

			if( !bValid )
			{
				return DBNull.Value;
			}
			return dSum;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			if( m_arrChild.Count < 2 )
			{
				FunctionException.Throw( FunctionType.Add, true );
			}
		}
	}
}
