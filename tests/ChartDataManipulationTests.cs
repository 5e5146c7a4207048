/*
 * Builds small double series, hands them to a FunctionCalculator together with an expression, and
 * checks the series that Calculate returns value by value. Series and Calculator are the shared
 * setup, and the names used in each expression are the Name values of the series added as
 * arguments. AssertValues compares the result, with null in the expected list standing for a
 * missing value.
 */
using System;
using Xceed.Chart.Core;
using Xceed.Chart.DataManipulation;
using Xunit;

// Formulas evaluated through FunctionCalculator over named data series, as the explorer's
// function examples hand them in.
public class ChartDataManipulationTests
{
	static DataSeries Series(string name, params double[] values)
	{
		// Each series is named so that an expression can refer to it by that name.
		DataSeries ds = new DataSeries(DataSeriesType.Double, name, DataSeriesMask.Values);
		foreach (double v in values)
			ds.Add(v);
		return ds;
	}

	static FunctionCalculator Calculator(string expression, params DataSeries[] arguments)
	{
		FunctionCalculator calculator = new FunctionCalculator();
		foreach (DataSeries ds in arguments)
			calculator.Arguments.Add(ds);
		// Arguments are added before the expression is assigned, so every name the expression uses
		// is already bound.
		calculator.Expression = expression;
		return calculator;
	}

	static void AssertValues(DataSeries result, params object[] expected)
	{
		// The counts are compared first, so a result that is longer or shorter than expected fails
		// before any value is checked.
		Assert.Equal(expected.Length, result.Count);
		for (int i = 0; i < expected.Length; i++)
		{
			// A null expectation means the point must hold DBNull.Value. Any other expectation is
			// compared as a double to 6 decimal places.
			if (expected[i] == null)
				Assert.Equal(DBNull.Value, result[i]);
			else
				Assert.Equal((double)expected[i], (double)result[i], 6);
		}
	}

	[Fact]
	public void ArithmeticOverTwoSeries()
	{
		// Arguments are separated by semicolons, and the constant is applied at every point:
		// 1*(4+2)=6, 2*(5+2)=14, 3*(6+2)=24.
		DataSeries result = Calculator("MUL(a;ADD(b;2))", Series("a", 1, 2, 3), Series("b", 4, 5, 6)).Calculate();
		AssertValues(result, 6.0, 14.0, 24.0);
	}

	[Fact]
	public void MovingAveragesOverAKnownSeries()
	{
		DataSeries close = Series("close", 4, 5, 6, 7);
		// With a window of 3, the first two points have no full window and come back missing.
		// After that, (4+5+6)/3=5 and (5+6+7)/3=6.
		AssertValues(Calculator("SMA(close;3)", close).Calculate(), null, null, 5.0, 6.0);
		// Weights 1..3 in every window: (4+10+18)/6 and (5+12+21)/6.
		AssertValues(Calculator("WMA(close;3)", close).Calculate(), null, null, 32.0 / 6, 38.0 / 6);
		// Each value blends with the previous average: 4, 4.5, 5.25, 6.125.
		AssertValues(Calculator("EXPAVG(close;0.5)", close).Calculate(), 4.0, 4.5, 5.25, 6.125);
	}

	[Fact]
	public void RsiSumsTheChangesOfUpAndDownBars()
	{
		// Changes (close - open) / open: +0.1, -0.1, +0.2 over a window of 3: U = 0.3, D = 0.1.
		DataSeries open = Series("open", 10, 10, 10);
		DataSeries close = Series("close", 11, 9, 12);
		// With U = 0.3 and D = 0.1, the formula gives 100 - 100/(1+3) = 75 at the last point, the
		// first index with a full window.
		DataSeries result = Calculator("RSI(open;close;3)", open, close).Calculate();
		Assert.Equal(3, result.Count);
		Assert.Equal(100 - 100 / (1 + 0.3 / 0.1), (double)result[2], 6);
	}

	[Fact]
	public void NestedFunctionsTakeTheResultsOfTheInnerOnes()
	{
		// SUB works point by point to give 4, 5, 6, and SUM then collapses that series to the
		// single value 15.
		DataSeries result = Calculator("SUM(SUB(a;b))", Series("a", 5, 7, 9), Series("b", 1, 2, 3)).Calculate();
		AssertValues(result, 15.0);
	}

	[Fact]
	public void AMissingGroupSizeGivesMissingValues()
	{
		// The only value in b is missing, so MIN(b) is missing. Used as a group size, it makes
		// every aggregate return one missing value for each point of a.
		DataSeries b = new DataSeries(DataSeriesType.Double, "b", DataSeriesMask.Values);
		b.Add(DBNull.Value);
		DataSeries a = Series("a", 1, 2);
		foreach (string f in new string[] { "SUM", "AVERAGE", "MIN", "MAX" })
			AssertValues(Calculator(f + "(a;MIN(b))", a, b).Calculate(), null, null);
	}

	[Fact]
	public void BadFormulasAreRefused()
	{
		DataSeries a = Series("a", 1, 2);
		// The four formulas are, in order: an unclosed call, an unknown function, an unbound name
		// b, and two arguments that share the name a.
		Assert.Throws<FunctionException>(() => Calculator("ADD(a;", a).Calculate());
		Assert.Throws<FunctionException>(() => Calculator("NOSUCH(a)", a).Calculate());
		Assert.Throws<FunctionException>(() => Calculator("ADD(a;b)", a).Calculate());
		Assert.Throws<FunctionException>(() => Calculator("ADD(a;a)", a, Series("a", 3)).Calculate());
		// a series renamed to a name already taken is refused at every calculation, not only the first
		DataSeries b = Series("b", 3, 4);
		FunctionCalculator calculator = Calculator("ADD(a;b)", a, b);
		calculator.Calculate();
		// The rename comes after a successful Calculate. The two calls that follow show the
		// duplicate is caught on every calculation.
		b.Name = "a";
		Assert.Throws<FunctionException>(() => calculator.Calculate());
		Assert.Throws<FunctionException>(() => calculator.Calculate());
	}
}
