/*
 * Returns the absolute value of its single argument at each index and passes DBNull through; any
 * other argument count fails validation.
 */
using System;
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	//ABS (distance:)=ABS(signed distance)
	internal class NFunction_ABS : NFunctionNode
	{
		internal override object GetAt( int index )
		{
			object data = GetChild( 0 ).GetAt( index );
			if( data == DBNull.Value )
			{
				return DBNull.Value;
			}
			return Math.Abs( (double) data );
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			if( m_arrChild.Count != 1 )
			{
				FunctionException.Throw( FunctionType.Abs, true );
			}
		}
	}
}
