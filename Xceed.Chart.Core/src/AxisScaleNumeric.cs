using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
namespace Xceed.Chart.Core
{
  /// <summary>
  /// Specifies the behavior of axis having a linear scale
  /// </summary>
  [Serializable]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class AxisScaleNumeric : AxisScaleValue
  {
    //
    // [VB2COM]
    // Determines if origin use in divisions
    //
    // [COM-HIDDEN]
    internal bool m_bUseOrigin;
    //
    // [VB2COM]
    // Specifies where the origin of the axis is
    //
    // [COM-HIDDEN]
    internal double m_dOrigin;
    //
    // [VB2COM]
    // Specify the step value to use for the major ticks if the
    // MajorTickMode property is set to CustomStep
    //
    // [COM-HIDDEN]
    internal double m_dCustomStep;
    //
    // [VB2COM]
    // Specifies the mode in which the major ticks are automatically generated
    //
    internal MajorTickModeNumeric m_MajorTickMode;
    //
    // [VB2COM]
    // Specifies the step for the major ticks if irregular custom steps are used
    //
    // [COM-HIDDEN]
    internal TypedArrayList m_arrCustomSteps;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public AxisScaleNumeric()
    {
      // Defaults: auto step, with a major tick forced through origin 0.
      m_bUseOrigin = true;
      m_dOrigin = 0;
      m_MajorTickMode = MajorTickModeNumeric.Auto;
      m_dCustomStep = 1;
      m_arrCustomSteps = new TypedArrayList("Custom Irregular Steps", typeof(double));
      // Seeded with a single step of 1, so IrregularSteps has at least one step when first
      // selected.
      m_arrCustomSteps.Add(1.0);
    }

    // [VB2COM]
    // If set to true the Origin value is displayed by a major tick. If set to false 
    // the major ticks begin from the minimal scale value.
    [Category("Ticks")]
    [DefaultValue(true)]
    [Description("If set to true the Origin value is displayed by a major tick. If set to false the major ticks begin from the minimal scale value.")]
    public bool UseOrigin
    {
      get
      {
        return (m_bUseOrigin);
      }
      set
      {
        m_bUseOrigin = value;
      }
    }

    // [VB2COM]
    // Specifies the major tick origin value when the UseOrigin property is set to true.
    [Category("Ticks")]
    [Description("Specifies the major tick origin value when the UseOrigin property is set to true.")]
    [DefaultValue(0.0)]
    public double Origin
    {
      get
      {
        return (m_dOrigin);
      }
      set
      {
        m_dOrigin = value;
      }
    }

    // [VB2COM]
    // Controls the mode of the major ticks.
    [Category("Ticks")]
    [Description("Controls the mode of the major ticks.")]
    [DefaultValue(MajorTickModeNumeric.Auto)]
    public MajorTickModeNumeric MajorTickMode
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
    // Specifies the major ticks custom step when the mode is set to CustomStep.
    [Description("Specifies the major ticks custom step when the mode is set to CustomStep.")]
    [DefaultValue(1.0)]
    [Category("Ticks")]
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
    // Specifies the major ticks custom steps when the mode is set to IrregularSteps.
    [Category("Ticks")]
    [Description("Specifies the major ticks custom steps when the mode is set to IrregularSteps.")]
    public TypedArrayList CustomSteps
    {
      get
      {
        return (m_arrCustomSteps);
      }
      set
      {
        m_arrCustomSteps = value;
      }
    }

    internal override void CalculateMajorTicks()
    {
      // Here the range is widened after the manual ticks are copied. The logarithmic scale does
      // this in ConvertMinMax instead, before taking logarithms.
      if (m_MajorTickMode == MajorTickModeNumeric.Manual)
      {
        m_arrMajorTicks.Clear();
        m_arrMajorTicks.AddRange(m_Axis.m_arrManualMajorTicks);
        InflateMinMaxWithMajorTicks();
        return;
      }
      m_MajorTickCalc.SetRangeModifiers(m_bRoundToTickMin, m_bRoundToTickMax);
      m_MajorTickCalc.SetRange(m_dMin, m_dMax);
      // Range, rounding and origin are set once and apply to every computed mode.
      m_MajorTickCalc.SetOrigin(m_bUseOrigin, m_dOrigin);
      switch (m_MajorTickMode)
      {
        case MajorTickModeNumeric.Auto:
          // Example: range 0..100 with 10 max ticks. The candidates 1, 2, 5 give 100, 50 and 20
          // ticks, all too many. Scaled by 10 to 10, 20, 50, the first under 10 ticks is step 20,
          // which gives 5 ticks.
          double dStep = m_StepCalc.Calculate(Math.Abs(m_dMax - m_dMin), m_nMaxTickCount);
          m_MajorTickCalc.SetStep(dStep);
          break;
        case MajorTickModeNumeric.CustomStep:
          m_MajorTickCalc.SetStep(m_dCustomStep);
          break;
        case MajorTickModeNumeric.IrregularSteps:
          m_MajorTickCalc.SetSteps(m_arrCustomSteps);
          break;
      }
      // A mode not handled by the switch leaves whatever step the calculator already held.
      m_MajorTickCalc.Calculate();
      m_MajorTickCalc.GetModifiedRange(ref m_dMin, ref m_dMax);
    }

    internal override void CalculateMinorTicks()
    {
      if (m_bAutoMinorTicks == false)
      {
        m_arrMinorTicks.Clear();
        m_arrMinorTicks.AddRange(m_Axis.m_arrManualMinorTicks);
        return;
      }
      m_MinorTickCalc.SetDensity(m_nMinorTickCount);
      m_MinorTickCalc.Calculate();
    }
  }
}
