/*
 * Owns the parser and the named argument series, and builds the root node from an expression
 * string. BuildTree clears the old root and parses the text. It rejects a syntax break, a recorded
 * unknown-name message or a failed validation by clearing the root and throwing FunctionException.
 * An empty string leaves the root null without error.
 */
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	internal class NExpressionTree
	{
		private NExpressionParser	m_Parser;
		internal NBaseNode			m_Root;
		internal ArgumentCollection	m_Arguments;

		// Operand			::= (			// full expression tree	
		//						Function|
		//						Argument|
		//						Constant
		//						)Space Separator?
		// Separator		::= ;Space
		// Function			::= Identifier(
		// Argument			::= Identifier or {Identifier}
		// Constant			::= -?\d*(.\d*)?
		// Identifier		::= [\w][(\w)|(\d)]*
		// Space			::= \s*
		internal NExpressionTree()
		{
			m_Parser = new NExpressionParser();
			m_Arguments = new ArgumentCollection();
			m_Root = null;
		}

		internal void BuildTree( string sExpression )
		{
			m_Root = null;
			if( sExpression.Length == 0 )
			{
				return;
			}

			m_Parser.SetExpression( sExpression, m_Arguments );
			// Any result other than NoError is a syntax error, including a GoodBreak on trailing
			// text such as "a b".
			if( m_Parser.ParseOperand( ref m_Root ) != ParseError.NoError )
			{
				m_Root = null;
				throw new FunctionException( "Syntax error in function expression" );
			}

			if( m_Parser.m_sError.Length != 0 )
			{
				m_Root = null;
				throw new FunctionException( m_Parser.m_sError );
			}

			try
			{
				m_Root.ValidateArguments();
			}
			catch( FunctionException e )
			{
				m_Root = null;
				throw e;
			}
		}
	}
}
