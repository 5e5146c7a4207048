/*
 * Turns an expression string into a tree of nodes with a character-driven state machine.
 * SetExpression loads the text and the argument collection. ParseOperand then reads one operand
 * from the current position: it feeds each character through ProcessChar to a per-state handler,
 * which buffers characters in m_Builder. At a token boundary, the handler turns the buffer into a
 * constant, argument or function node. A function's open bracket makes State_Operand call
 * ParseOperand recursively for each argument, and every nested call advances the shared m_nIndex.
 * Unknown names don't stop parsing; the first one is recorded in m_sError for the caller to check.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	internal class NExpressionParser
	{
		public const char	ccDecimalSeparator = '.';
		public const char	ccOpenBracket = '(';
		public const char	ccCloseBracket = ')';
		public const char	ccMinusSign = '-';

		/// <summary>
		/// Arguments inside a function's brackets are separated by a semicolon, for example ADD(a;
		/// b).
		/// </summary>
		public const char	ccArgumentSeparator = ';';

		/// <summary>
		/// Braces enclose an argument name that may contain any character except the closing brace,
		/// for example {my series}.
		/// </summary>
		public const char	ccArgOpen = '{';
		public const char	ccArgClose = '}';
		public const char	ccUnderscore = '_';

		/// <summary>
		/// Idle is the start state. End means the operand finished at the terminating '\0'. Error
		/// marks a break, which ParseOperand classifies by the state it came from.
		/// </summary>
		enum State
		{
			ConstDigit1,
			ConstDigit2,
			ConstMinus, 
			ConstPoint, 
			IdentifierSymbol,
			SpecialArg,
			SpecialArgClosed,
			CloseBracket,
			Operand,
			Space,
			Idle,
			End,
			Error
		};

		/// <summary>
		/// Collects the characters of the token being read; each Extract method empties it again.
		/// </summary>
		private StringBuilder		m_Builder;
		/// <summary>
		/// Message for the first unknown name of the current parse; it stays empty if every name
		/// was found.
		/// </summary>
		internal string				m_sError;
		/// <summary>
		/// Lookup uses SortedList's default comparer, which matches names case-sensitively, so
		/// "add" does not find ADD.
		/// </summary>
		internal static SortedList	s_mapNameToType;

		private string				m_sExpression;
		/// <summary>
		/// Index of the next character. Nested ParseOperand calls share it, so each caller resumes
		/// where the inner call stopped.
		/// </summary>
		private int					m_nIndex;

		private ArgumentCollection	m_Arguments;

		static NExpressionParser()
		{
			s_mapNameToType = new SortedList();
			s_mapNameToType.Add( "ADD"		, typeof( NFunction_ADD ) );
			s_mapNameToType.Add( "SUB"		, typeof( NFunction_SUB ) );
			s_mapNameToType.Add( "MUL"		, typeof( NFunction_MUL ) );
			s_mapNameToType.Add( "DIV"		, typeof( NFunction_DIV ) );
			s_mapNameToType.Add( "POW"		, typeof( NFunction_POW ) );
			s_mapNameToType.Add( "ABS"		, typeof( NFunction_ABS ) );

			s_mapNameToType.Add( "HIGH"		, typeof( NFunction_HIGH ) );
			s_mapNameToType.Add( "LOW"		, typeof( NFunction_LOW ) );

			s_mapNameToType.Add( "COUNT"	, typeof( NFunction_COUNT ) );
			s_mapNameToType.Add( "AVERAGE"	, typeof( NFunction_AVERAGE ) );
			s_mapNameToType.Add( "SUM"		, typeof( NFunction_SUM ) );
			s_mapNameToType.Add( "MIN"		, typeof( NFunction_MIN ) );
			s_mapNameToType.Add( "MAX"		, typeof( NFunction_MAX ) );
			s_mapNameToType.Add( "CUMSUM"	, typeof( NFunction_CUMSUM ) );
			s_mapNameToType.Add( "STDDEV"	, typeof( NFunction_STDDEV ) );
			s_mapNameToType.Add( "EXPAVG"	, typeof( NFunction_EXPAVG ) );
			s_mapNameToType.Add( "SMA"		, typeof( NFunction_SMA ) );
			s_mapNameToType.Add( "WMA"		, typeof( NFunction_WMA ) );
			s_mapNameToType.Add( "EMA"		, typeof( NFunction_EMA ) );
			s_mapNameToType.Add( "MMA"		, typeof( NFunction_MMA ) );
			s_mapNameToType.Add( "MOMENTUM"	, typeof( NFunction_MOMENTUM ) );
			s_mapNameToType.Add( "MOMENTUMDIV"	, typeof( NFunction_MOMENTUMDIV ) );
			s_mapNameToType.Add( "STOCHASTIC"	, typeof( NFunction_STOCHASTIC ) );
			s_mapNameToType.Add( "RSI"		, typeof( NFunction_RSI ) );
			s_mapNameToType.Add( "BOLLINGER", typeof( NFunction_BOLLINGER ) );
			s_mapNameToType.Add( "TR"		, typeof( NFunction_TR ) );
			s_mapNameToType.Add( "DI_POS"	, typeof( NFunction_DIPOS ) );
			s_mapNameToType.Add( "DI_NEG"	, typeof( NFunction_DINEG ) );
			s_mapNameToType.Add( "DMI"		, typeof( NFunction_DMI ) );
		}

		internal NExpressionParser()
		{
			m_Builder = new StringBuilder();
			m_sExpression = String.Empty;
			m_sError = String.Empty;
			m_nIndex = 0;
			m_Arguments = null;
		}

		internal void SetExpression( string sExpression, ArgumentCollection arg )
		{
			// Drops any characters left buffered by a previous, possibly failed, parse.
			m_Builder.Remove( 0, m_Builder.Length );
			m_sExpression = sExpression;
			m_Arguments = arg;
			m_sError = String.Empty;
			m_nIndex = 0;
		}

		// param 'node' is null on exit if function is empty
		internal ParseError ParseOperand( ref NBaseNode node )
		{
			// NoError means the rest of the text formed one operand. GoodBreak means a character
			// ended a complete operand, and m_nIndex then points at it, such as ';' or ')' inside
			// a function. BadBreak means the break came mid-operand. BadEnd means the text ran out
			// in a state that can't finish.
			State currState = State.Idle;
			State nextState = State.Error;
			while( m_nIndex < m_sExpression.Length ) 
			{
				nextState = ProcessChar( m_sExpression[ m_nIndex ], ref node, currState );
				if( nextState == State.Error )
				{
					// For example, "-)" breaks while in ConstMinus, so it is a BadBreak.
					if( IsIntermediateState( currState ) )
					{
						return ParseError.BadBreak;
					}
					else
					{
						return ParseError.GoodBreak;
					}
				}
				currState = nextState;
				++m_nIndex;
			}

			// end of the expression is signalled with a 0 character
			nextState = ProcessChar( '\0', ref node, currState );
			// A nested call can return NoError here at the end of the text, but State_Operand
			// still fails because no closing bracket followed.
			if( nextState != State.End )
			{
				return ParseError.BadEnd;
			}

			return ParseError.NoError;
		}

		/// <summary>
		/// End and Error have no handler, so any character seen in them yields Error.
		/// </summary>
		private State ProcessChar( char c, ref NBaseNode node, State currentState )
		{
			switch( currentState )
			{
				case State.ConstDigit1:
					return State_ConstDigit1( c, ref node );

				case State.ConstDigit2:
					return State_ConstDigit2( c, ref node );

				case State.ConstMinus:
					return State_ConstMinus( c, ref node );

				case State.ConstPoint:
					return State_ConstPoint( c, ref node );

				case State.IdentifierSymbol:
					return State_IdentifierSymbol( c, ref node );

				case State.CloseBracket:
					return State_CloseBracket( c, ref node );

				case State.Operand:
					return State_Operand( c, ref node );

				case State.SpecialArg:
					return State_SpecialArg( c, ref node );

				case State.SpecialArgClosed:
					return State_SpecialArgClosed( c, ref node );

				case State.Space:
					return State_Space( c, ref node );

				case State.Idle:
					return State_Idle( c, ref node );
			}
			return State.Error;
		}

		/// <summary>
		/// Integer part of a number: digits extend it, and a point moves to the fraction.
		/// Whitespace, the end or any other character closes the constant. The node is extracted
		/// even on an unknown break so ParseOperand can return it with GoodBreak, for example "12;"
		/// inside a function.
		/// </summary>
		private State State_ConstDigit1( char c, ref NBaseNode node )
		{
			if( Char.IsDigit( c ) ) 
			{
				AccumulateChar( c );
				return State.ConstDigit1;
			}
			else if( c == ccDecimalSeparator )
			{
				AccumulateChar( c );
				return State.ConstPoint;
			}
			else if( c == '\0' )
			{
				ExtractConstant( ref node );
				return State.End;
			}
			else if( Char.IsWhiteSpace( c ) )
			{
				ExtractConstant( ref node );
				return State.Space;
			}
			ExtractConstant( ref node );
			// unknown break
			return State.Error;
		}

		/// <summary>
		/// Fraction digits. A second point breaks the constant; for example, "1.2.3" yields 1.2 and
		/// then a break at the second point.
		/// </summary>
		private State State_ConstDigit2( char c, ref NBaseNode node )
		{
			if( Char.IsDigit( c ) ) 
			{
				AccumulateChar( c );
				return State.ConstDigit2;
			}
			else if( c == '\0' )
			{
				ExtractConstant( ref node );
				return State.End;
			}
			else if( Char.IsWhiteSpace( c ) )
			{
				ExtractConstant( ref node );
				return State.Space;
			}
			ExtractConstant( ref node );
			// unknown break
			return State.Error;
		}

		/// <summary>
		/// After a leading minus only a digit or a point is accepted; "-x" is a BadBreak because
		/// ConstMinus is intermediate.
		/// </summary>
		private State State_ConstMinus( char c, ref NBaseNode node )
		{
			if( Char.IsDigit( c ) ) 
			{
				AccumulateChar( c );
				return State.ConstDigit1;
			}
			else if( c == ccDecimalSeparator ) 
			{
				AccumulateChar( c );
				return State.ConstPoint;
			}
			// not constant
			return State.Error;
		}

		/// <summary>
		/// A point must be followed by a digit, so "5." or "." alone ends in BadEnd.
		/// </summary>
		private State State_ConstPoint( char c, ref NBaseNode node )
		{
			if( Char.IsDigit( c ) ) 
			{
				AccumulateChar( c );
				return State.ConstDigit2;
			}
			// not constant
			return State.Error;
		}

		/// <summary>
		/// Letters, digits and underscores extend the name. An open bracket makes it a function
		/// name; any other character ends it as an argument name looked up in the collection.
		/// </summary>
		private State State_IdentifierSymbol( char c, ref NBaseNode node )
		{
			if( Char.IsLetter( c ) || c == ccUnderscore ) 
			{
				AccumulateChar( c );
				return State.IdentifierSymbol;
			}
			else if( Char.IsDigit( c ) ) 
			{
				AccumulateChar( c );
				return State.IdentifierSymbol;
			}
			else if( c == ccOpenBracket ) 
			{
				// don't accumulate the open bracket
				ExtractFunction( ref node );
				return State.Operand;
			}
			else if( c == '\0' ) 
			{
				ExtractArgument( ref node );
				return State.End;
			}
			else if( Char.IsWhiteSpace( c ) )
			{
				ExtractArgument( ref node );
				return State.Space;
			}
			ExtractArgument( ref node );
			// unknown break
			return State.Error;
		}

		/// <summary>
		/// After a function's closing bracket, only whitespace or the end may follow in this
		/// operand. Any other character, such as ';', breaks back to the enclosing call as a
		/// GoodBreak.
		/// </summary>
		private State State_CloseBracket( char c, ref NBaseNode node )
		{

			if( c == '\0' )
			{
				return State.End;
			}
			else if( Char.IsWhiteSpace( c ) )
			{
				return State.Space;
			}
			// unexpected character
			return State.Error;
		}

		/// <summary>
		/// Reads one function argument through recursion and attaches it to the function node. The
		/// character that stopped the inner parse then decides: ')' closes the list and ';' asks
		/// for another argument. For "ADD(a; 2)", the first inner call reads "a" and stops at ';',
		/// and the next reads " 2" and stops at ')'.
		/// </summary>
		private State State_Operand( char c, ref NBaseNode node )
		{
			NBaseNode functionArgumentChild = null;

			// An empty list such as "ADD()" makes the inner call break in Idle with BadBreak, so
			// it fails here.
			ParseError err = ParseOperand( ref functionArgumentChild );
			if( functionArgumentChild != null )
			{
				node.m_arrChild.Add( functionArgumentChild );
			}
			// nothing more to read at this point -> mismatching brackets
			if( ( m_nIndex >= m_sExpression.Length ) || ( err != ParseError.GoodBreak ) )
			{
				return State.Error;
			}

			// 'c' is reassigned as m_nIndex points already at next character
			c = m_sExpression[ m_nIndex ];
			if( c == ccCloseBracket)
			{
				return State.CloseBracket;
			}
			if( c == ccArgumentSeparator) 
			{
				return State.Operand;
			}
			// unexpected break
			return State.Error;
		}

		/// <summary>
		/// Whitespace after an operand; any other character breaks, ending a complete operand.
		/// </summary>
		private State State_Space( char c, ref NBaseNode node )
		{
			if( Char.IsWhiteSpace( c ) ) 
			{
				return State.Space;
			}
			else if( c == '\0' )
			{
				return State.End;
			}
			// unexpected character
			return State.Error;
		}

		/// <summary>
		/// Start state: skips leading whitespace and picks the token kind from the first character.
		/// </summary>
		private State State_Idle( char c, ref NBaseNode node )
		{
			if( Char.IsLetter( c ) || ( c == ccUnderscore ) ) 
			{
				AccumulateChar( c );
				return State.IdentifierSymbol;
			}
			else if( c == ccArgOpen ) 
			{
				return State.SpecialArg;
			}
			else if( Char.IsDigit( c ) ) 
			{
				AccumulateChar( c );
				return State.ConstDigit1;
			}
			else if( c == ccMinusSign ) 
			{
				AccumulateChar( c );
				return State.ConstMinus;
			}
			else if( c == ccDecimalSeparator )
			{
				AccumulateChar( c );
				return State.ConstPoint;
			}
			else if( Char.IsWhiteSpace( c ) ) 
			{
				return State.Idle;
			}
			// unexpected character
			return State.Error;
		}

		/// <summary>
		/// Inside braces every character, including spaces and brackets, belongs to the name;
		/// reaching the end before '}' is an error.
		/// </summary>
		private State State_SpecialArg( char c, ref NBaseNode node )
		{
			if( c == '\0' )
			{
				return State.Error;
			}
			if( c == ccArgClose )
			{
				// don't buffer this arg-close character
				ExtractArgument( ref node );
				return State.SpecialArgClosed;
			}

			AccumulateChar( c );
			return State.SpecialArg;
		}

		private State State_SpecialArgClosed( char c, ref NBaseNode node )
		{
			if( c == '\0' )
			{
				return State.End;
			}
			if( Char.IsWhiteSpace( c ) )
			{
				return State.Space;
			}
			// unexpected character
			return State.Error;
		}

		/************************************************************************/
		/*						EXTRACT - SECTION								*/
		/************************************************************************/
		//
		// Extract Constant and CleanBuffer
		private void ExtractConstant( ref NBaseNode node )
		{
			NConstantNode constNode = new NConstantNode();
			// Uses the invariant culture and allows only a leading sign and a decimal point, so
			// '.' is the separator in every locale; for example, a buffer of "-3.5" gives -3.5.
			constNode.m_dValue = Double.Parse( m_Builder.ToString(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo );
			node = constNode;
			m_Builder.Remove( 0, m_Builder.Length );
		}

		// 
		// Extract Argument and CleanBuffer
		private void ExtractArgument( ref NBaseNode node )
		{
			string sName = m_Builder.ToString();
			NArgumentNode argNode = new NArgumentNode();
			// An unknown name still yields a node, with a null series; the recorded message makes
			// BuildTree reject the tree.
			argNode.m_DataSeries = m_Arguments.FindByName( sName );
			if( argNode.m_DataSeries == null )
			{
				InvalidIdentifierError( "Invalid argument name: ", sName );
			}
			node = argNode;
			m_Builder.Remove( 0, m_Builder.Length );
		}

		// 
		// Extract Function and CleanBuffer
		private void ExtractFunction( ref NBaseNode node )
		{
			string sIdentifier = m_Builder.ToString();
			// The SortedList indexer returns null for a missing key, so an unknown name becomes a
			// plain NFunctionNode that still parses its arguments.
			Type funcType = s_mapNameToType[ sIdentifier ] as Type;
			if( funcType != null ) 
			{
				node = (NBaseNode) Activator.CreateInstance( funcType );
			}
			else
			{
				node = new NFunctionNode();
				InvalidIdentifierError( "Invalid Function Name: ", sIdentifier );
			}
			m_Builder.Remove( 0, m_Builder.Length );
		}

		private void InvalidIdentifierError( string sError, string sIdentifier )
		{
			// Keeps only the first message; for "FOO(bar)", the function error is recorded before
			// the argument error.
			if( m_sError.Length == 0 )
			{
				m_sError = sError + sIdentifier;
			}
		}

		private void AccumulateChar( char c )
		{
			m_Builder.Append( c );
		}

		/// <summary>
		/// States in which no complete operand has been read yet, so a break there counts as
		/// BadBreak.
		/// </summary>
		private static bool IsIntermediateState( State st )
		{
			if( st == State.Idle)
			{
                return true;
			}
			if( st == State.Operand )
			{
				return true;
			}
			if( st == State.ConstMinus )
			{
				return true;
			}
			if( st == State.ConstPoint )
			{
				return true;
			}

			return false;
		}
	}
}
