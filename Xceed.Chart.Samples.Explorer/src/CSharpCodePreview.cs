/*
 * Turns an example class into text for a RichTextBox. ReadSource loads the class's embedded source
 * and normalizes line ends to line feeds. FoldDesignerCode can then drop the bodies of designer
 * generated regions, and ToRtf can turn the result into RTF with one colour per token kind. ToRtf
 * scans left to right and, at each position, picks the first matching kind in a fixed order: line
 * comment, block comment, preprocessor line, literal, identifier or keyword, single character.
 * LineEnd, IsLineStart and LiteralEnd tell where each token stops, and AppendText escapes
 * everything written. The static constructor fills the keyword table once; afterwards it is only
 * read.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Xceed.Chart.Samples.Explorer
{
	/// <summary>
	/// Fills the C# Code tab with the source of the selected example's class. The explorer's
	/// sources ship inside its assembly as resources named "Xceed.Chart.Samples.Explorer.Source."
	/// followed by the file name, one file per example class.
	/// </summary>
	public class CSharpCodePreview
	{
		/// <summary>Keywords, preprocessor lines, comments and strings shown in colour.</summary>
		public bool HighlightCode;
		/// <summary>Designer generated code regions shown folded to their #region line.</summary>
		public bool CollapseDesignerCode;

		/// <summary>
		/// Example: the type ConstLinesUC is looked up as
		/// Xceed.Chart.Samples.Explorer.Source.ConstLinesUC.cs; only the type's short Name is used,
		/// not its namespace.
		/// </summary>
		private const string SourceResourcePrefix = "Xceed.Chart.Samples.Explorer.Source.";

		/// <summary>
		/// Used as a set: each keyword is stored as its own key, and the lookups only call
		/// ContainsKey. Lookups are case sensitive, so "Value" is not a keyword while "value" is.
		/// </summary>
		private static readonly Hashtable s_Keywords = new Hashtable();

		static CSharpCodePreview()
		{
			string[] keywords = {
				"abstract", "as", "base", "bool", "break", "byte", "case", "catch", "char", "checked",
				"class", "const", "continue", "decimal", "default", "delegate", "do", "double", "else",
				"enum", "event", "explicit", "extern", "false", "finally", "fixed", "float", "for",
				"foreach", "get", "goto", "if", "implicit", "in", "int", "interface", "internal", "is",
				"lock", "long", "namespace", "new", "null", "object", "operator", "out", "override",
				"params", "private", "protected", "public", "readonly", "ref", "return", "sbyte",
				"sealed", "set", "short", "sizeof", "stackalloc", "static", "string", "struct",
				"switch", "this", "throw", "true", "try", "typeof", "uint", "ulong", "unchecked",
				"unsafe", "ushort", "using", "value", "virtual", "void", "volatile", "while" };

			foreach (string keyword in keywords)
			{
				// The indexer, unlike Add, does not throw on a repeated keyword.
				s_Keywords[keyword] = keyword;
			}
		}

		public void UpdateSourceEditFromExample( RichTextBox sourceEdit, ExampleTreeNode exampleTreeNode )
		{
			string sSource = ReadSource( exampleTreeNode.m_UserControlType );

			// Folding runs before highlighting, so the colouring only sees the text that will be
			// shown.
			if (CollapseDesignerCode)
			{
				sSource = FoldDesignerCode( sSource );
			}

			if (HighlightCode)
			{
				sourceEdit.Rtf = ToRtf( sSource );
			}
			else
			{
				sourceEdit.Clear();
				sourceEdit.Text = sSource;
			}
		}

		private static string ReadSource( Type exampleType )
		{
			Stream stream = exampleType.Assembly.GetManifestResourceStream( SourceResourcePrefix + exampleType.Name + ".cs" );

			// A missing resource yields an empty text rather than an error.
			if (stream == null)
				return "";

			using (StreamReader reader = new StreamReader( stream ))
			{
				// CRLF becomes LF so that Split('\n') and LineEnd see exactly one character per
				// line break.
				return reader.ReadToEnd().Replace( "\r\n", "\n" );
			}
		}

		/// <summary>
		/// Keeps the #region line of each designer generated region and drops the lines up to
		/// its own #endregion, nested regions included.
		/// </summary>
		private static string FoldDesignerCode( string sSource )
		{
			StringBuilder sb = new StringBuilder();
			int nDepth = 0;

			foreach (string sLine in sSource.Split( '\n' ))
			{
				string sTrimmed = sLine.Trim();

				// Inside a folded region every line is dropped, including its closing #endregion.
				// Nested #region lines raise the depth, so only the matching #endregion ends the
				// fold. Example: the lines "#region Designer generated code", "#region A",
				// "#endregion", "#endregion" keep just the first line.
				if (nDepth > 0)
				{
					if (sTrimmed.StartsWith( "#region" ))
						nDepth++;
					else if (sTrimmed.StartsWith( "#endregion" ))
						nDepth--;
					continue;
				}

				// Only a #region whose line contains "Designer generated code" starts a fold, and
				// that line itself is still appended below.
				if (sTrimmed.StartsWith( "#region" ) && sTrimmed.IndexOf( "Designer generated code" ) >= 0)
				{
					nDepth = 1;
				}

				sb.Append( sLine ).Append( '\n' );
			}

			// Drops the line feed added after the last line, so "a\nb" comes back unchanged. Split
			// always yields at least one line, so an empty source returns empty.
			return sb.ToString( 0, Math.Max( 0, sb.Length - 1 ) );
		}

		// Colour table entries: 1 keywords and preprocessor lines, 2 comments, 3 strings.
		private static string ToRtf( string sSource )
		{
			StringBuilder rtf = new StringBuilder();
			// Font 0 is Courier New, and \fs20 counts half points, which makes 10 point text.
			rtf.Append( @"{\rtf1\ansi\deff0{\fonttbl{\f0\fmodern Courier New;}}" );
			// The leading empty entry makes index 0 the default colour, which \cf0 in
			// AppendColored returns to.
			rtf.Append( @"{\colortbl ;\red0\green0\blue255;\red0\green128\blue0;\red163\green21\blue21;}" );
			rtf.Append( @"\f0\fs20 " );

			int i = 0;
			// Every branch sets nEnd past i, so the loop always advances. Because of the check
			// order, a quote inside a comment stays part of the comment, and a lone '/' falls
			// through to the single-character branch.
			while (i < sSource.Length)
			{
				char c = sSource[i];
				char next = i + 1 < sSource.Length ? sSource[i + 1] : '\0';
				int nEnd;

				if (c == '/' && next == '/')
				{
					nEnd = LineEnd( sSource, i );
					AppendColored( rtf, sSource, i, nEnd, 2 );
				}
				else if (c == '/' && next == '*')
				{
					nEnd = sSource.IndexOf( "*/", i + 2 );
					// An unclosed block comment runs to the end of the text.
					nEnd = nEnd < 0 ? sSource.Length : nEnd + 2;
					AppendColored( rtf, sSource, i, nEnd, 2 );
				}
				else if (c == '#' && IsLineStart( sSource, i ))
				{
					// A '#' counts as a preprocessor line only when nothing but whitespace
					// precedes it on its line; the whole line is coloured.
					nEnd = LineEnd( sSource, i );
					AppendColored( rtf, sSource, i, nEnd, 1 );
				}
				else if (c == '"' || c == '\'' || (c == '@' && next == '"'))
				{
					nEnd = LiteralEnd( sSource, i );
					AppendColored( rtf, sSource, i, nEnd, 3 );
				}
				else if (Char.IsLetter( c ) || c == '_')
				{
					// Identifiers start with a letter or underscore and continue with letters,
					// digits or underscores; digits that start a token go through the
					// single-character branch one at a time.
					nEnd = i;
					while (nEnd < sSource.Length && (Char.IsLetterOrDigit( sSource[nEnd] ) || sSource[nEnd] == '_'))
						nEnd++;

					string sWord = sSource.Substring( i, nEnd - i );
					// A keyword right after '.' stays plain, as "value" does in x.value, because
					// it is a member name there.
					if (s_Keywords.ContainsKey( sWord ) && (i == 0 || sSource[i - 1] != '.'))
						AppendColored( rtf, sSource, i, nEnd, 1 );
					else
						AppendText( rtf, sWord );
				}
				else
				{
					nEnd = i + 1;
					AppendText( rtf, c.ToString() );
				}

				i = nEnd;
			}

			rtf.Append( "}" );
			return rtf.ToString();
		}

		private static int LineEnd( string sSource, int nPos )
		{
			int nEnd = sSource.IndexOf( '\n', nPos );
			// Returns the index of the line feed itself, so the next iteration writes it as a
			// plain \par outside the colour; with no line feed the token runs to the end of the
			// text.
			return nEnd < 0 ? sSource.Length : nEnd;
		}

		private static bool IsLineStart( string sSource, int nPos )
		{
			// Walks back to the previous line feed or to the start of the text; any non-whitespace
			// on the way means the position is not at line start.
			for (int i = nPos - 1; i >= 0 && sSource[i] != '\n'; i--)
			{
				if (!Char.IsWhiteSpace( sSource[i] ))
					return false;
			}
			return true;
		}

		// Index just past a string or character literal that starts at nStart.
		private static int LiteralEnd( string sSource, int nStart )
		{
			// For @" the opening quote is one character later; for a regular literal the opening
			// character, " or ', is the quote to match.
			bool bVerbatim = sSource[nStart] == '@';
			int i = bVerbatim ? nStart + 1 : nStart;
			char quote = sSource[i];

			for (i++; i < sSource.Length; i++)
			{
				if (bVerbatim)
				{
					// In a verbatim string a doubled quote is an escaped quote, and line feeds do
					// not end the literal.
					if (sSource[i] == '"')
					{
						if (i + 1 < sSource.Length && sSource[i + 1] == '"')
							i++;
						else
							return i + 1;
					}
				}
				else if (sSource[i] == '\\')
				{
					// A backslash skips the next character, so \" or \' does not close the
					// literal.
					i++;
				}
				else if (sSource[i] == quote || sSource[i] == '\n')
				{
					// A line feed also ends an unclosed regular literal and is included in the
					// coloured span.
					return i + 1;
				}
			}
			// A literal left unclosed runs to the end of the text.
			return sSource.Length;
		}

		private static void AppendColored( StringBuilder rtf, string sSource, int nStart, int nEnd, int nColor )
		{
			// The space ends the \cfN control word; the RTF reader consumes it, so it does not
			// appear in the text.
			rtf.Append( @"\cf" ).Append( nColor ).Append( ' ' );
			AppendText( rtf, sSource.Substring( nStart, nEnd - nStart ) );
			rtf.Append( @"\cf0 " );
		}

		private static void AppendText( StringBuilder rtf, string sText )
		{
			foreach (char c in sText)
			{
				switch (c)
				{
					// Backslash and braces are RTF syntax and must be escaped. A line feed becomes
					// \par, and the raw line feed after it only lays out the RTF text.
					case '\\': rtf.Append( @"\\" ); break;
					case '{': rtf.Append( @"\{" ); break;
					case '}': rtf.Append( @"\}" ); break;
					case '\t': rtf.Append( @"\tab " ); break;
					// Carriage returns are dropped, so line breaks come only from line feeds.
					case '\r': break;
					case '\n': rtf.Append( "\\par\n" ); break;
					default:
						if (c > 127)
							rtf.Append( @"\u" ).Append( (int)(short)c ).Append( '?' );
						else
							rtf.Append( c );
						break;
				}
			}
		}
	}
}
