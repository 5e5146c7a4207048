/*
 * Enumerates the function kinds that the data manipulation nodes pass to ValidateArgs and
 * FunctionException.Throw, so that an argument error names the function that raised it.
 */
using Xceed.Chart.Core;


namespace Xceed.Chart.DataManipulation
{
    internal enum FunctionType
    {
        Add,
        Sub,
        Mul,
        Div,
        Pow,
        Abs,
        High,
        Low,
        Count,
        Average,
        Sum,
        Min,
        Max,
        CumSum,
        StdDev,
        ExpAvg,
        SMA,
        WMA,
        EMA,
        MMA,
        Momentum,
        MomentumDiv,
        Stochastic,
        RSI,
        Bollinger,
        TrueRange,
        DI_Positive,
        DI_Negative,
        DMI
    }
}
