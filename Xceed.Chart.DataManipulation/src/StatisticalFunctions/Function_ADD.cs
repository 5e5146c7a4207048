using System;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
	/// <summary>
	/// Addition of 2 or more elements
	/// </summary>
	internal class Function_ADD: FunctionNode
	{
		#region BaseNode members

		internal override object GetAt( int index )
		{
			object obj;
			double dVal = 0.0;
			bool bValid = true;
			// Every child is still read after a missing one is found. Any missing value makes the
			// whole sum empty.
			foreach ( BaseNode node in m_arrChild )
			{
				obj = node.GetAt( index );
				if( obj == System.DBNull.Value )
				{
					bValid = false;
				}
				else
				{
					dVal += (double)obj;
				}
			}
			if( bValid == false )
			{
				return System.DBNull.Value;
			}	
			return dVal;
		}

		/// <summary>
		/// Validate node arguments/children.
		/// </summary>
		/// <remarks>
		/// <para>The method should be called if any structure argument was changed.
		/// A node should check if all required arguments were set, 
		/// if the number of arguments/children meets the requirements
		/// and it may be also check types of arguments. </para> 			
		/// </remarks>
		/// 
		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			// check if the number of children meets the requirements
			// 2 or more children
			if( m_arrChild.Count < 2 )
			{
				FunctionException.Throw( GetType(), true );
			}
		}

		#endregion
	}
}
