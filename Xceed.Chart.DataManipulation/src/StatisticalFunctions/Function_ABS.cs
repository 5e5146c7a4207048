using System;

namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
	/// <summary>
	/// ABS
	/// </summary>
	internal class Function_ABS: FunctionNode
	{
		#region BaseNode members

		internal override object GetAt( int index )
		{
			// A missing value stays missing. The single argument may be a scalar or an array.
			object obj = GetChild( 0 ).GetAt( index );
			if( obj == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			return Math.Abs( (double)obj );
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
			// 1 argument
			if( m_arrChild.Count != 1 )
			{
				FunctionException.Throw( GetType(), true );
			}
		}

		#endregion
	}
}
