using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Thrown when an expression cannot be parsed, names an unknown function or argument, or gives
	/// a function the wrong arguments.
	/// </summary>
	public class FunctionException : Exception
	{
		public FunctionException( string sMessage ) : base( sMessage )
		{
		}

		/// <summary>
		/// bArgumentCount is true when the number of arguments is wrong, false when an argument
		/// has the wrong kind (series or constant).
		/// </summary>
		internal static void Throw( FunctionType funcType, bool bArgumentCount )
		{
			Throw( funcType.ToString(), bArgumentCount );
		}

		internal static void Throw( Type type, bool bArgumentCount )
		{
			Throw( type.Name, bArgumentCount );
		}

		private static void Throw( string sFunction, bool bArgumentCount )
		{
			if( bArgumentCount )
			{
				throw new FunctionException( "Invalid number of arguments in function: " + sFunction );
			}
			throw new FunctionException( "Invalid argument in function: " + sFunction );
		}

		internal static void InvalidArgName( string sName )
		{
			throw new FunctionException( "Invalid argument name: " + sName );
		}

		internal static void DuplicateArgName( string sName )
		{
			throw new FunctionException( "Duplicate argument name: " + sName );
		}
	}
}
