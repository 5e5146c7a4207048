/*
 * Computes the beta function of two scalar arguments as Gamma(a) * Gamma(b) / Gamma(a + b),
 * returning DBNull when either argument is missing or not positive. Validation demands exactly two
 * children, neither of them an array.
 */
using System;

using Xceed.Chart.Core;


namespace Xceed.Chart.DataManipulation.StatisticalFunctions
{
	/// <summary>
	/// BETA
	/// </summary>
	internal class Function_BETA: FuncBetaGamma
	{
		#region BaseNode members

		internal override object GetAt( int index )
		{
			object objA = GetChild( 0 ).GetAt( index );
			object objB = GetChild( 1 ).GetAt( index );
			if( objA == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			double dA = (double)objA;
			// must be > 0
			if( dA <= 0.0 )
			{
				return System.DBNull.Value;
			}
			if( objB == System.DBNull.Value )
			{
				return System.DBNull.Value;
			}
			double dB = (double)objB;
			// must be > 0
			if( dB <= 0.0 )
			{
				return System.DBNull.Value;
			}
			// For example, a = 2 and b = 3 give 1 * 2 / 24 = 1/12, all through the exact factorial
			// path.
			return Gamma( dA ) * Gamma( dB ) / Gamma( dA + dB );
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			// check if the number of children meets the requirements
			// 2 children - not array
			if( m_arrChild.Count != 2 )
			{
				FunctionException.Throw( GetType(), true );
			}
			// check First
			if( GetChild( 0 ).IsArrayResult() )
			{
				FunctionException.Throw( GetType(), false );
			}
			// check Second
			if( GetChild( 1 ).IsArrayResult() )
			{
				FunctionException.Throw( GetType(), false );
			}
		}

		#endregion
	}
}
