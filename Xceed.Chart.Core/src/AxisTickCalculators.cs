using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Fills the major tick array of a scale from a range and a regular step, or from a list of
	/// irregular steps. With the range modifiers set, the range is widened to the outer ticks.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Serializable]
	internal class AxisMajorTickCalculator
	{
		// guards against a step that is tiny compared with the range
		private const int MaxTicks = 10000;

		[NonSerialized]
		private TypedArrayList m_arrTicks;
		private double m_dMin;
		private double m_dMax;
		private double m_dModifiedMin;
		private double m_dModifiedMax;
		private bool m_bRoundMin;
		private bool m_bRoundMax;
		private bool m_bUseOrigin;
		private double m_dOrigin;
		private double m_dStep;
		private TypedArrayList m_arrSteps;

		public AxisMajorTickCalculator()
		{
			m_dStep = 1.0;
		}

		internal void SetTickArray(TypedArrayList arrTicks)
		{
			m_arrTicks = arrTicks;
		}

		internal void SetRange(double dMin, double dMax)
		{
			if (dMin > dMax)
			{
				double dTemp = dMin;
				dMin = dMax;
				dMax = dTemp;
			}

			m_dMin = dMin;
			m_dMax = dMax;
			m_dModifiedMin = dMin;
			m_dModifiedMax = dMax;
		}

		/// <summary>
		/// When set, the range returned by GetModifiedRange begins (ends) on a tick.
		/// </summary>
		internal void SetRangeModifiers(bool bRoundMin, bool bRoundMax)
		{
			m_bRoundMin = bRoundMin;
			m_bRoundMax = bRoundMax;
		}

		/// <summary>
		/// With bUseOrigin the regular ticks lie on origin + k * step; otherwise they start at
		/// the range minimum.
		/// </summary>
		internal void SetOrigin(bool bUseOrigin, double dOrigin)
		{
			m_bUseOrigin = bUseOrigin;
			m_dOrigin = dOrigin;
		}

		internal void SetStep(double dStep)
		{
			m_dStep = dStep;
			m_arrSteps = null;
		}

		internal void SetSteps(TypedArrayList arrSteps)
		{
			m_arrSteps = arrSteps;
		}

		internal void Calculate()
		{
			m_arrTicks.Clear();
			m_dModifiedMin = m_dMin;
			m_dModifiedMax = m_dMax;

			if (m_arrSteps != null)
			{
				CalculateIrregular();
				return;
			}

			double dStep = Math.Abs(m_dStep);
			if (dStep == 0 || double.IsNaN(dStep) || double.IsInfinity(dStep) || (m_dMax - m_dMin) / dStep > MaxTicks)
			{
				// no usable step: a single tick at the range begin
				m_arrTicks.Add(m_dMin);
				return;
			}

			// tolerance for values that miss a tick only by rounding
			double dEps = dStep * 1e-9;
			double dBase = m_bUseOrigin ? m_dOrigin : m_dMin;
			double dFirst = Math.Floor((m_dMin - dBase) / dStep + 1e-9);
			double dTick = dBase + dFirst * dStep;

			if (dTick < m_dMin - dEps)
			{
				if (m_bRoundMin)
					m_dModifiedMin = dTick;
				else
				{
					dFirst += 1;
					dTick = dBase + dFirst * dStep;
				}
			}

			double dLast = dTick;
			for (int i = 0; i < MaxTicks; i++)
			{
				dTick = dBase + (dFirst + i) * dStep;
				if (dTick > m_dMax + dEps)
				{
					if (m_bRoundMax && dLast < m_dMax - dEps)
					{
						m_arrTicks.Add(dTick);
						m_dModifiedMax = dTick;
					}
					break;
				}

				m_arrTicks.Add(dTick);
				dLast = dTick;
			}
		}

		/// <summary>
		/// Irregular steps are used in turn from the range minimum.
		/// </summary>
		private void CalculateIrregular()
		{
			double dTick = m_dMin;
			m_arrTicks.Add(dTick);

			if (m_arrSteps.Count == 0)
				return;

			for (int i = 0; i < MaxTicks; i++)
			{
				double dStep = Math.Abs(CommonFunctions.ToDouble(m_arrSteps[i % m_arrSteps.Count]));
				if (dStep == 0)
					return;

				if (dTick >= m_dMax)
					return;

				dTick += dStep;
				if (dTick > m_dMax)
				{
					if (m_bRoundMax)
					{
						m_arrTicks.Add(dTick);
						m_dModifiedMax = dTick;
					}
					return;
				}

				m_arrTicks.Add(dTick);
			}
		}

		/// <summary>
		/// Returns the range widened to the outer ticks (unchanged where no modifier is set).
		/// </summary>
		internal void GetModifiedRange(ref double dMin, ref double dMax)
		{
			dMin = m_dModifiedMin;
			dMax = m_dModifiedMax;
		}

		/// <summary>
		/// Turns ticks calculated on exponents into values: each tick t becomes base ^ t.
		/// </summary>
		internal void RaiseWithBase(double dBase)
		{
			for (int i = 0; i < m_arrTicks.Count; i++)
			{
				m_arrTicks[i] = Math.Pow(dBase, CommonFunctions.ToDouble(m_arrTicks[i]));
			}
		}
	}

	/// <summary>
	/// Fills the minor tick array: a given count of ticks between every two major ticks.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Serializable]
	internal class AxisMinorTickCalculator
	{
		[NonSerialized]
		private TypedArrayList m_arrMasterTicks;
		[NonSerialized]
		private TypedArrayList m_arrTicks;
		private int m_nDensity;

		public AxisMinorTickCalculator()
		{
		}

		internal void SetMasterTickArray(TypedArrayList arrMasterTicks)
		{
			m_arrMasterTicks = arrMasterTicks;
		}

		internal void SetTickArray(TypedArrayList arrTicks)
		{
			m_arrTicks = arrTicks;
		}

		/// <summary>
		/// Number of minor ticks between two major ticks.
		/// </summary>
		internal void SetDensity(int nDensity)
		{
			m_nDensity = nDensity;
		}

		/// <summary>
		/// Minor ticks divide each major interval into equal parts.
		/// </summary>
		internal void Calculate()
		{
			m_arrTicks.Clear();

			for (int i = 1; i < m_arrMasterTicks.Count && m_nDensity > 0; i++)
			{
				double dFrom = CommonFunctions.ToDouble(m_arrMasterTicks[i - 1]);
				double dTo = CommonFunctions.ToDouble(m_arrMasterTicks[i]);

				for (int k = 1; k <= m_nDensity; k++)
				{
					m_arrTicks.Add(dFrom + (dTo - dFrom) * k / (m_nDensity + 1));
				}
			}
		}

		/// <summary>
		/// Minor ticks divide the exponents of each major interval into equal parts, so they lie
		/// evenly on a logarithmic ruler.
		/// </summary>
		internal void CalculateLogarithmic(double dBase)
		{
			m_arrTicks.Clear();

			for (int i = 1; i < m_arrMasterTicks.Count && m_nDensity > 0; i++)
			{
				double dFrom = CommonFunctions.ToDouble(m_arrMasterTicks[i - 1]);
				double dTo = CommonFunctions.ToDouble(m_arrMasterTicks[i]);

				if (dFrom <= 0 || dTo <= 0)
					continue;

				double dLogFrom = CommonFunctions.Logarithm(dBase, dFrom);
				double dLogTo = CommonFunctions.Logarithm(dBase, dTo);

				for (int k = 1; k <= m_nDensity; k++)
				{
					m_arrTicks.Add(Math.Pow(dBase, dLogFrom + (dLogTo - dLogFrom) * k / (m_nDensity + 1)));
				}
			}
		}
	}
}
