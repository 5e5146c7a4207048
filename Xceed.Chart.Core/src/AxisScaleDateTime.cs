/*
 * Maintains a date-time axis scale whose range is held as OLE Automation date doubles, counted in
 * days. CalculateMajorTicks picks one of five modes: the axis's manual tick list, a months-based
 * routine, an automatic step, one fixed time span, or a list of irregular spans. Before handing
 * time spans to the major tick calculator, it converts them to day fractions with TimeSpanToOA.
 * The calculator may then widen m_dMin and m_dMax. ConvertToDateTimeMinMax and
 * ConvertFromDateTimeMinMax copy that double range into DateTime fields and back.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Data.OracleClient;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ClassInterface(ClassInterfaceType.None)]		
	[Serializable]	
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class AxisScaleDateTime : AxisScaleValue
	{
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public AxisScaleDateTime()
		{
			// The defaults give the CustomStep and IrregularSteps modes a one-day step even if
			// they are never configured.
			MajorTickMode = MajorTickModeDateTime.Auto;
			// Months step
			m_nMonthsStep = 1;
			// Steps
			m_CustomStep = TimeSpan.FromDays(1);
			// The list is typed to TimeSpan because CalculateMajorTicks casts every element to
			// TimeSpan.
			m_arrCustomSteps = new TypedArrayList( "Custom Time Span Steps", typeof(TimeSpan) );
			m_arrCustomSteps.Add(TimeSpan.FromDays(1));
		}

		public override void UpdateBackpointers(IRebindableParent parent)
		{
			base.UpdateBackpointers(parent);
			// This runs after the base call, so this origin is the one the major tick calculator
			// keeps after rebinding.
			m_MajorTickCalc.SetOrigin(false, 0.0);
		}

		[Category("Ticks")]
		[Description("Specifies the mode in which the major ticks are calculated")]
		[DefaultValue(MajorTickModeDateTime.Auto)]
		public MajorTickModeDateTime MajorTickMode
		{
			set
			{
				m_MajorTickMode = value;
			}

			get
			{
				return m_MajorTickMode;
			}
		}

		[Category("Ticks")]
		[Description("Specifies the time span step when the major tick mode is set to TimeSpan")]
		[DefaultValue(typeof(TimeSpan), "1.00:00:00")]
		public TimeSpan CustomStep
		{
			set
			{
				m_CustomStep = value;
			}

			get
			{
				return m_CustomStep;
			}
		}

		[Category("Ticks")]
		[Description("Specifies the time span steps when the major tick mode is set to TimeSpans")]
		public TypedArrayList CustomSteps
		{
			set
			{
				m_arrCustomSteps = value;
			}

			get
			{
				return m_arrCustomSteps;
			}
		}

		[Category("Ticks")]
		[Description("Specifies the months step when the major tick mode is set to Months")]
		[DefaultValue(1)]
		public int MonthsStep
		{
			set
			{
				m_nMonthsStep = value;
			}

			get
			{
				return m_nMonthsStep;
			}
		}

		internal override void CalculateMajorTicks()
		{			
			// Manual mode copies the axis's ticks. It can then only widen the range, and only on
			// sides where both the auto and round-to-tick flags are set.
			if( m_MajorTickMode == MajorTickModeDateTime.Manual )
			{
				m_arrMajorTicks.Clear();
				m_arrMajorTicks.AddRange( m_Axis.m_arrManualMajorTicks );
				InflateMinMaxWithMajorTicks();
				return;
			}

			// Months mode returns before the range modifiers and range below are given to the
			// calculator.
			if( m_MajorTickMode == MajorTickModeDateTime.Months )
			{
				CalculateMajorTicksMonths();
				return;
			}

			// Range modifiers and range must be set before Calculate, which reads them together
			// with the step chosen below.
			m_MajorTickCalc.SetRangeModifiers(m_bRoundToTickMin, m_bRoundToTickMax);
			m_MajorTickCalc.SetRange(m_dMin, m_dMax);

			switch( m_MajorTickMode )
			{
				case MajorTickModeDateTime.Auto:
				{
					// The step comes from the absolute range width and the maximum tick count. For
					// example, a 30-day range with 10 ticks is asked for in days.
					double dStep = m_StepCalc.Calculate(Math.Abs(m_dMax - m_dMin), m_nMaxTickCount);
					m_MajorTickCalc.SetStep(dStep);
				}break;

				case MajorTickModeDateTime.CustomStep:
				{
					// The span is converted to days; for example, 12 hours gives about 0.5.
					double dStep = TimeSpanToOA(m_CustomStep);
					m_MajorTickCalc.SetStep(dStep);
				}break;

				case MajorTickModeDateTime.IrregularSteps:
				{
					// Each TimeSpan becomes a day count. An empty CustomSteps list yields an empty
					// step list.
					TypedArrayList arrSteps = new TypedArrayList( "Custom Irregular Steps", typeof(double) );
					for(int i = 0; i < m_arrCustomSteps.Count; i++)
					{
						arrSteps.Add(TimeSpanToOA((TimeSpan)m_arrCustomSteps[i]));
					}
					m_MajorTickCalc.SetSteps(arrSteps);
				}break;
			}

			m_MajorTickCalc.Calculate();
			// The calculator may round the range out to tick values, and the result is written
			// back into the scale's range.
			m_MajorTickCalc.GetModifiedRange(ref m_dMin, ref m_dMax);
		}

		internal override void CalculateMinorTicks()
		{
			// With automatic minor ticks off, the axis's manual minor ticks replace any previous
			// ones.
			if(!m_bAutoMinorTicks) 
			{
				// fill in the ticks with the manual ticks:
				m_arrMinorTicks.Clear();
				m_arrMinorTicks.AddRange( m_Axis.m_arrManualMinorTicks );
				return;
			}

			m_MinorTickCalc.SetDensity(m_nMinorTickCount);
			m_MinorTickCalc.Calculate();
		}

		// Convert the double values into datetime.
		internal void ConvertToDateTimeMinMax()
		{
			try
			{
				// FromOADate throws ArgumentException for doubles outside the valid OA date range.
				// Each bound then falls back to DateTime.MinValue.
				m_dtMin = DateTime.FromOADate( m_dMin );
			}
			catch(ArgumentException)
			{
				m_dtMin = DateTime.MinValue;
			}
			
			try
			{
				m_dtMax = DateTime.FromOADate( m_dMax );
			}
			catch(ArgumentException)
			{
				m_dtMax = DateTime.MinValue;
			}			
		}

		internal void ConvertFromDateTimeMinMax()
		{
			// Writes the DateTime bounds back as OA doubles, overwriting the numeric range.
			m_dMin = m_dtMin.ToOADate();
			m_dMax = m_dtMax.ToOADate();
		}

		/// <summary>
		/// These fields are not serialized; they hold the DateTime form filled in by
		/// ConvertToDateTimeMinMax.
		/// </summary>
		[NonSerialized]
		internal DateTime m_dtMin;
		[NonSerialized]
		internal DateTime m_dtMax;

		private MajorTickModeDateTime m_MajorTickMode;
		internal int m_nMonthsStep;
		internal TimeSpan m_CustomStep;
		internal TypedArrayList m_arrCustomSteps;

        /// <summary>
        /// Measures the span as the difference of two OA dates anchored at the current time. A
        /// negative span is negated first, so the result is never negative; zero returns 0. For
        /// example, minus 6 hours gives about 0.25.
        /// </summary>
        internal double TimeSpanToOA(TimeSpan span)
		{
			DateTime now = DateTime.Now;
			
			if(span.Ticks>0)
			{	
				// span is positive
				DateTime newDate = now + span;
				return newDate.ToOADate() - now.ToOADate();
			}
			else if(span.Ticks<0)
			{
				// span is negative
				DateTime newDate = now + span.Negate();				
				return newDate.ToOADate() - now.ToOADate();
			}
			else return 0;
		}
	}
}
