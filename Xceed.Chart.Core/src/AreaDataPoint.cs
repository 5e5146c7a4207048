/*
 * Computes one area-series point's box. Calculate reads the value, which is made absolute when the
 * group stacks, then sets the orientation, the x extent and a y span. The y span rises from a base
 * to the base plus the value. The base is the origin or the group's minimum when unstacked, and
 * the running stack sum when stacked. The z extent is not set by Calculate; its override narrows
 * the series' depth slot. UpdateBackpointers must run first, since every step reads the cached
 * series and group.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Core;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;


namespace Xceed.Chart.Core
{
	[EditorBrowsable(EditorBrowsableState.Never), ClassInterface(ClassInterfaceType.AutoDual)]
	internal class AreaDataPoint : XYScatterDataPoint
	{
		[NonSerialized]
		protected AreaSeries m_AreaSeries;
		[NonSerialized]
		protected AreaGroup m_AreaGroup;
		
		public AreaDataPoint()
		{
		}

		#region IRebindable Members

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UpdateBackpointers(Utilities.IRebindableParent parent )
		{
			base.UpdateBackpointers (parent);
			// Caches the series as an AreaSeries and its group; the cast throws if the parent
			// series is of another type.
			m_AreaSeries	= (AreaSeries) m_Series;
			m_AreaGroup		= m_AreaSeries.m_AreaGroup;
		}

		#endregion

		public override void Calculate()
		{
			if (m_AreaGroup.m_StackGroup.m_StackMode == StackMode.None)
			{
				m_dCurValue = CommonFunctions.ToDouble(m_AreaSeries.m_Values.GetValueForIndex(m_nIndex));
			}
			else// if this a stacked area point group, then Lower Value != 0
			{
				// A stacked point adds its magnitude, so a value of -3 stacks as 3 on top of the
				// series below it.
				m_dCurValue = Math.Abs(CommonFunctions.ToDouble(m_AreaSeries.m_Values.GetValueForIndex(m_nIndex)));
			}

			// It compares m_dCurValue with the origin, so it must also follow the value assignment
			// above.
			DetermineVertOrientation();		// Before the calculation of YDim, so that we have the correct origin
			CalculateXDimCoordinates();
			CalculateYDimCoordinates();
		}

		public override void CalculateYDimCoordinates()
		{
			StackMode eStackMode = m_AreaGroup.m_StackGroup.m_StackMode;
			switch (eStackMode)
			{
				case StackMode.None:
				{
					// Unstacked, the top uses the raw value rather than the absolute one, so it
					// can lie below the base.
					m_fYEnd = m_AreaSeries.m_VerticalAxis.GetValueCoordinate(
						CommonFunctions.ToDouble(m_Values.GetValueForIndex(m_nIndex))
						);

					// Don't affect the min/max boundaries
					if (m_AreaSeries.m_bUseOrigin)
					{
						m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate(
							CommonFunctions.ToDouble(m_AreaSeries.m_dOrigin)
							);
					}
					else
					{
						// Without an origin the area hangs from the group's minimum value.
						m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate(
							CommonFunctions.ToDouble(m_AreaGroup.m_StackGroup.GetMinValue())
							);
					}
					break;
				}
				
				case StackMode.Stack:
				{
					CalculateYDimCoordinatesForStackedArea();
					break;
				}

				case StackMode.StackPercent:
				{
					CalculateYDimCoordinatesForStackedPercentArea();
					break;
				}
			}
		}


		public override void CalculateZDimCoordinates()
		{
			m_AreaSeries.m_DepthAxis.GetSeriesBeginEnd( m_AreaSeries.GetSeriesIndex(),
				ref m_fZBegin, ref m_fZEnd );

			// Shrinks the slot by the unused depth share; begin is the larger z. E.g. slot 10,
			// depth percent 60, gives width 4, so begin moves -2 and end +2.
			float fWidth = GetAbsZSize() * (100 - m_AreaSeries.m_nDepthPercent) / 100;
			m_fZBegin -= fWidth/2;
			m_fZEnd += fWidth/2;
		}

		public override void DetermineFillAppearance()
		{
			// In Series mode the area-wide fill replaces the null the base method would leave.
			if ( m_AreaSeries.m_Appearance.m_FillMode == AppearanceFillMode.Series )
				m_FillEffect = m_AreaSeries.m_AreaFillEffect;
			else
				base.DetermineFillAppearance();
		}

		public override void DetermineLineAppearance()
		{
			if ( m_AreaSeries.m_Appearance.m_LineMode == AppearanceLineMode.Series )
				m_LineProps = m_AreaSeries.m_AreaBorder;
			else
				base.DetermineLineAppearance();
		}

		public override void DetermineVertOrientation()
		{
			StackMode eStackMode = m_AreaGroup.m_StackGroup.m_StackMode;

			// Only an unstacked point with an origin and a value below it points down; origin 0
			// and value -5 give Down, while any stacked point is Up.
			if (eStackMode == StackMode.None &&
				m_AreaSeries.m_bUseOrigin &&
				m_dCurValue < m_AreaSeries.m_dOrigin )
			{
				m_VertOrientation = VerticalOrientation.Down;
			}
			else
			{
				m_VertOrientation = VerticalOrientation.Up;
			}
		}

		protected void CalculateYDimCoordinatesForStackedArea()
		{
			double dSum = 0;
			
			// The stacked sum below this series at this category gives the bottom, and adding this
			// point's value gives the top; a sum of 7 with a value of 3 spans 7 to 10.
			dSum = m_AreaGroup.m_StackGroup.GetAbsSumForCategoryUptoIndex(m_nIndex, m_AreaSeries.m_nAreaIndexInGroup);
			m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate(dSum);
			
			dSum += m_dCurValue;
			m_fYEnd = m_AreaSeries.m_VerticalAxis.GetValueCoordinate(dSum);

		}

		protected void CalculateYDimCoordinatesForStackedPercentArea()
		{
			double dSum = 0;
			double dDivisor = 0;

			StackGroup stackGroup = m_AreaGroup.m_StackGroup;
			AreaSeries areaSeries = m_AreaSeries;

			// If every value in the category is zero the divisor is taken as one, so the point
			// lies flat at zero.
			dDivisor = stackGroup.GetAbsSumForCategory(m_nIndex);
			if (dDivisor == 0)
				dDivisor = 1;
			// A category total of 20, a sum of 5 below and a value of 10 give a span from 0.25 to
			// 0.75 of the total.
			dSum = stackGroup.GetAbsSumForCategoryUptoIndex(m_nIndex, areaSeries.m_nAreaIndexInGroup);

			m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate(dSum / dDivisor);
			
			dSum += m_dCurValue;
			m_fYEnd = areaSeries.m_VerticalAxis.GetValueCoordinate(dSum / dDivisor);
		}
	}
}
