namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Stock functions with prices and volume are inherited from this type,
	/// this class contains auxiliary univerasal methods.
	/// </summary>
	internal class FuncPriceVolume: FuncArrayRes
	{
		/// <summary>
		/// This state carries over between calls, so GetAt must be called in increasing index
		/// order.
		/// </summary>
		internal object m_prevVolume; // previous volume item
		internal object m_prevValue; // previous function value
		internal object m_prevClose; // previous close item

		#region BaseNode members

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			// The start value is the scalar third argument and defaults to 0 when it is missing.
			// Clearing the previous volume and close makes the first valid point seed them.
			object objVal = GetChild( 2 ).GetAt( 0 );
			if( objVal == System.DBNull.Value )
			{
				m_prevValue = 0.0;
			}
			else
			{
				m_prevValue = (double)objVal;
			}
			m_prevVolume = System.DBNull.Value;
			m_prevClose = System.DBNull.Value;
		}

		/// <summary>
		/// Close and volume must be arrays, and the start value must not be an array.
		/// </summary>
		internal void ValidateArgs( System.Type type )
		{
			base.ValidateArguments();
			// check if the number of children meets the requirements
			// 3 children - the first two arrays
			if( m_arrChild.Count != 3 )
			{
				FunctionException.Throw( type, true );
			}
			// check First
			if( GetChild( 0 ).IsArrayResult() == false )
			{
				FunctionException.Throw( type, false );
			}
			// check Second
			if( GetChild( 1 ).IsArrayResult() == false )
			{
				FunctionException.Throw( type, false );
			}
			// check Third
			if( GetChild( 2 ).IsArrayResult() )
			{
				FunctionException.Throw( type, false );
			}
		}

		internal override int GetResultSize()
		{
			// The result length is the shorter of the close and volume series.
			int nCloseElements = GetChild( 0 ).GetResultSize();
			int nVolumeElements = GetChild( 1 ).GetResultSize();
			if( nVolumeElements < nCloseElements )
			{
				nCloseElements = nVolumeElements;
			}
			return nCloseElements;
		}

		#endregion
	}
}
