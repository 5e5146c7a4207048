using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
namespace Xceed.Chart.Core
{
  /// <summary>
  /// Specifies the behavior of the axis that have a logarithmic scale
  /// </summary>
  [Serializable]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class AxisScaleLogarithmic : AxisScaleValue
  {
    // [VB2COM]
    // Specifies how the major ticks are created
    internal MajorTickModeLogarithmic m_MajorTickMode;
    // [VB2COM]
    // Specifies the logarithm base
    internal double m_dLogarithmBase;
    // [VB2COM]
    // Specifies the major ticks step when the tick model is CustomStep
    internal double m_dCustomStep;
    // [VB2COM]
    // true if the minor tick step is X^i, false otherwise
    // (the minor ticks are distributed uniformly between X^i and X^(i+1))
    internal bool m_bExponentMinorTicks;
    // Set to true if the min was modified by ConvertMinMax in order to try to display
    // a major tick at the Minimal value.
    [NonSerialized()]
    internal bool m_bMinValid;
    // Set to true if the max was modified by ConvertMinMax in order to try to display
    // a major tick at the Maximal value.
    [NonSerialized()]
    internal bool m_bMaxValid;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public AxisScaleLogarithmic()
    {
      // Defaults: auto exponent step, base 10, linear minor ticks. The min/max flags start false
      // and are not serialized.
      m_dCustomStep = 1.0;
      m_bExponentMinorTicks = false;
      m_MajorTickMode = MajorTickModeLogarithmic.PowAutoStep;
      m_dLogarithmBase = 10;
      m_bMinValid = false;
      m_bMaxValid = false;
    }

    // [VB2COM]
    // Controls the mode in which the major ticks are generated
    [DefaultValue(MajorTickModeLogarithmic.PowAutoStep)]
    [Category("Ticks")]
    [Description("Controls the mode in which the major ticks are generated")]
    public MajorTickModeLogarithmic MajorTickMode
    {
      get
      {
        return (m_MajorTickMode);
      }
      set
      {
        m_MajorTickMode = value;
      }
    }

    // [VB2COM]
    // Specifies the logarithm base
    [Category("Ticks")]
    [Description("Specifies the logarithm base")]
    [DefaultValue(10d)]
    public double LogarithmBase
    {
      get
      {
        return (m_dLogarithmBase);
      }
      set
      {
        // Logarithms need a positive base other than 1. Base 1 would make every logarithm divide
        // by ln 1 = 0.
        if (value <= 0)
        {
          throw new Exception("Logarithm base must be greater than 0");
        }
        if (value == 1)
        {
          throw new Exception("Logarithm base cannot be equal to 1");
        }
        m_dLogarithmBase = value;
      }
    }

    // [VB2COM]
    // Specifies the major ticks step when the major tick mode is set
    // to ExponentCustomStep or FixedCustomStep.
    [DefaultValue(1.0)]
    [Category("Ticks")]
    [Description("Specifies the major ticks step when the major tick mode is set to ExponentCustomStep or FixedCustomStep.")]
    public double CustomStep
    {
      get
      {
        return (m_dCustomStep);
      }
      set
      {
        m_dCustomStep = value;
      }
    }

    // [VB2COM]
    // Specifies whether the minor ticks are generated exponentially.
    [Category("Ticks")]
    [Description("Specifies whether the minor ticks are generated exponentially.")]
    [DefaultValue(false)]
    public bool ExponentMinorTicks
    {
      get
      {
        return (m_bExponentMinorTicks);
      }
      set
      {
        m_bExponentMinorTicks = value;
      }
    }

    /// <summary>
    /// On return m_dMin and m_dMax hold exponents, not values. With base 10, a range of 1..1000
    /// becomes 0..3. If either bound is zero or negative, the scale is marked invalid and left
    /// unconverted.
    /// </summary>
    internal override void ConvertMinMax()
    {
      // Logarithms are defined only for positive values so m_dMin & m_dMax must be > 0!
      m_bValidScale = ((m_dMin > 0) && (m_dMax > 0));
      if (!m_bValidScale)
      {
        return;
      }
      // Manual ticks are value-space numbers, so the range is widened to cover them before it is
      // converted to exponents.
      if (m_MajorTickMode == MajorTickModeLogarithmic.Manual)
      {
        m_arrMajorTicks.Clear();
        m_arrMajorTicks.AddRange(m_Axis.m_arrManualMajorTicks);
        InflateMinMaxWithMajorTicks();
      }
      // Checked again because widening to the manual ticks can pull a bound down to zero or below.
      m_bValidScale = ((m_dMin > 0) && (m_dMax > 0));
      if (!m_bValidScale)
      {
        return;
      }
      // Convert the min value into logarithm of the actual min
      m_dMin = CommonFunctions.Logarithm(m_dLogarithmBase, m_dMin);
      // Covert the max value into logarithm of the actual max
      m_dMax = CommonFunctions.Logarithm(m_dLogarithmBase, m_dMax);
    }

    /// <summary>
    /// Pow modes step through exponent space, so each major tick is a power of the base. Abs modes
    /// step through value space and then store the modified range back as exponents.
    /// </summary>
    internal override void CalculateMajorTicks()
    {
      if (m_MajorTickMode == MajorTickModeLogarithmic.Manual)
      {
        m_arrMajorTicks.Clear();
        m_arrMajorTicks.AddRange(m_Axis.m_arrManualMajorTicks);
        return;
      }
      m_MajorTickCalc.SetRangeModifiers(m_bRoundToTickMin, m_bRoundToTickMax);
      switch (m_MajorTickMode)
      {
        // Exponent auto step
        case MajorTickModeLogarithmic.PowAutoStep:
          // Calculate the automatic step in order to get a nice tick count
          double dStep = m_StepCalc.Calculate(GetTotal(), m_nMaxTickCount);
          //
          // Calculate the ticks and update the axis range
          //
          m_MajorTickCalc.SetRange(m_dMin, m_dMax);
          m_MajorTickCalc.SetStep(dStep);
          // Origin 0 in exponent space puts a major tick on base^0 = 1.
          m_MajorTickCalc.SetOrigin(true, 0.0);
          // The logarithms are already exponents!
          m_MajorTickCalc.Calculate();
          m_MajorTickCalc.GetModifiedRange(ref m_dMin, ref m_dMax);
          // Raise the logarithm base at the appropriate exponent for generating the ticks
          m_MajorTickCalc.RaiseWithBase(m_dLogarithmBase);
          break;
        // Exponent custom step
        case MajorTickModeLogarithmic.PowCustomStep:
          //
          // Calculate the ticks and update the axis range
          //
          m_MajorTickCalc.SetRange(m_dMin, m_dMax);
          m_MajorTickCalc.SetStep(m_dCustomStep);
          m_MajorTickCalc.SetOrigin(true, 0.0);
          m_MajorTickCalc.Calculate();
          m_MajorTickCalc.GetModifiedRange(ref m_dMin, ref m_dMax);
          m_MajorTickCalc.RaiseWithBase(m_dLogarithmBase);
          break;
        // Fixed auto step
        case MajorTickModeLogarithmic.AbsAutoStep:
          // Converts the exponent range back to values so the step is linear. With base 10 and
          // exponents 0..2, the range is 1..100 and the total is 99.
          double dMinTotal = Math.Pow(m_dLogarithmBase, m_dMin);
          double dMaxTotal = Math.Pow(m_dLogarithmBase, m_dMax);
          double dTotal = Math.Abs(dMaxTotal - dMinTotal);
          double dStepAuto = m_StepCalc.Calculate(dTotal, m_nMaxTickCount);
          //
          // Calculate the ticks and update the axis range
          //
          m_MajorTickCalc.SetRange(dMinTotal, dMaxTotal);
          m_MajorTickCalc.SetStep(dStepAuto);
          m_MajorTickCalc.SetOrigin(false, 0.0);
          m_MajorTickCalc.Calculate();
          m_MajorTickCalc.GetModifiedRange(ref dMinTotal, ref dMaxTotal);
          // The rounded value range goes back to exponents, keeping the invariant that m_dMin and
          // m_dMax hold logarithms.
          m_dMin = CommonFunctions.Logarithm(m_dLogarithmBase, dMinTotal);
          m_dMax = CommonFunctions.Logarithm(m_dLogarithmBase, dMaxTotal);
          break;
        // Fixed custom step
        case MajorTickModeLogarithmic.AbsCustomStep:
          double dMinTotal1 = Math.Pow(m_dLogarithmBase, m_dMin);
          double dMaxTotal1 = Math.Pow(m_dLogarithmBase, m_dMax);
          //
          // Calculate the ticks and update the axis range
          //
          m_MajorTickCalc.SetRange(dMinTotal1, dMaxTotal1);
          m_MajorTickCalc.SetStep(m_dCustomStep);
          m_MajorTickCalc.SetOrigin(false, 0.0);
          m_MajorTickCalc.Calculate();
          m_MajorTickCalc.GetModifiedRange(ref dMinTotal1, ref dMaxTotal1);
          m_dMin = CommonFunctions.Logarithm(m_dLogarithmBase, dMinTotal1);
          m_dMax = CommonFunctions.Logarithm(m_dLogarithmBase, dMaxTotal1);
          break;
      }
    }

    internal override void CalculateMinorTicks()
    {
      // If the minor ticks aren't automatically generated
      if (m_bAutoMinorTicks == false)
      {
        m_arrMinorTicks.Clear();
        m_arrMinorTicks.AddRange(m_Axis.m_arrManualMinorTicks);
        return;
      }
      // Linear minor ticks divide each major interval evenly. Logarithmic minor ticks use powers
      // of the base.
      m_MinorTickCalc.SetDensity(m_nMinorTickCount);
      // Display minor ticks exponentially
      if (m_bExponentMinorTicks)
      {
        m_MinorTickCalc.CalculateLogarithmic(m_dLogarithmBase);
      }
      else
      {
        m_MinorTickCalc.Calculate();
      }
    }
  }
}
