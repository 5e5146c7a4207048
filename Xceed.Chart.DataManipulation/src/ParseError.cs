namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Result of NExpressionParser.ParseOperand.
	/// </summary>
	internal enum ParseError
	{
		NoError,
		BadBreak,
		GoodBreak,
		BadEnd
	}
}
