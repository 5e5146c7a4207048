using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
namespace Xceed.Chart.Core
{
  /// <summary>
  /// Calculates a nice step value from a range and a maximum number of ticks
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  internal class AxisStepCalculator
  {
    //
    // [COM-HIDDEN]
    //
    private double[] m_arrStepBases;
    //
    // [COM-HIDDEN]
    //
    public AxisStepCalculator()
    {
      InitNormalStepBases();
    }

    // Generates a nice set of base values for the possible axis steps.
    internal void InitNormalStepBases()
    {
      m_arrStepBases = new double[3];
      m_arrStepBases[0] = 1.0;
      m_arrStepBases[1] = 2.0;
      m_arrStepBases[2] = 5.0;
    }

    //
    // [COM-HIDDEN]
    //
    internal double Calculate(double dTotal, int nMaxTickCount)
    {
      double dStep;
      int i;
      double dTickCount;
      // A zero tick limit or zero range yields step 0, and callers receive it unchanged.
      if (nMaxTickCount == 0)
      {
        return (0.0);
      }
      if (dTotal == 0)
      {
        return (0.0);
      }
      // First bring the possible step values under the total range.
      double[] arrStepValues;
      bool bFail;
      // Works on a copy so the 1-2-5 bases stay intact between calls.
      arrStepValues = (double[])m_arrStepBases.Clone();
      // Divides all candidates by 10 until each one times the tick limit is no larger than the
      // total. Callers pass an absolute range, so the total is positive here.
      while (true)
      {
        bFail = false;
        for (i = 0; i < arrStepValues.Length; i++)
        {
          if (CommonFunctions.ToDouble(arrStepValues.GetValue(i)) * nMaxTickCount > dTotal)
          {
            bFail = true;
          }
        }
        if (bFail == false)
        {
          break;
        }
        for (i = 0; i < arrStepValues.Length; i++)
        {
          arrStepValues.SetValue(CommonFunctions.ToDouble(arrStepValues.GetValue(i)) / 10.0, i);
        }
      }
      // Then follow up the possible step value until the proper
      // step is found.
      while (true)
      {
        // For each step
        for (i = 0; i < arrStepValues.Length; i++)
        {
          dStep = CommonFunctions.ToDouble(arrStepValues.GetValue(i));
          // Calculate a number of division with this step
          dTickCount = dTotal / dStep;
          // If the total number of ticks is less than the limit
          if (dTickCount < nMaxTickCount)
          {
            // Use this step for this axis
            return (CommonFunctions.ToDouble(arrStepValues.GetValue(i)));
          }
        }
        // No results for this range!
        // Try a larger range!
        for (i = 0; i < arrStepValues.Length; i++)
        {
          arrStepValues.SetValue(CommonFunctions.ToDouble(arrStepValues.GetValue(i)) * 10.0, i);
        }
      }
    }
  }
}
