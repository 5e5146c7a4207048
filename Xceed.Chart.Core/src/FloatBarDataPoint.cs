/*
 * Computes geometry and appearance for one floating bar, which spans from a begin value to an end
 * value. UpdateBackpointers caches the owning series as m_FloatBarSeries, and every other method
 * depends on that cache. x and z extents come from the base slot and the depth axis's per-series
 * slot, each narrowed by the series' width and depth percents. y comes from the begin and end
 * value columns. A point is empty or invalid when either value is DBNull.
 */
namespace Xceed.Chart.Core
{


using System;
using Xceed.Chart.Utilities;

[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)] 
internal class FloatBarDataPoint : DataPoint
{
#region Fields
// internal buffers
[NonSerialized()]
protected double m_dYBegin, m_dYEnd;
/// <summary>
/// Typed copy of m_Series. It is not serialized and is reset whenever backpointers are updated.
/// </summary>
[NonSerialized()]
protected FloatBarSeries m_FloatBarSeries;
#endregion

#region Construction/Destruction
	public FloatBarDataPoint()
		: base()
	{
	}
#endregion

#region IRebindable 

	/// <summary>
	/// See <see cref="Xceed.Chart.Utilities.IRebindable"/> for more information.
	/// </summary>
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)] 
	public override void UpdateBackpointers(Xceed.Chart.Utilities.IRebindableParent parent)
	{
		base.UpdateBackpointers(parent);
		// The cast assumes the owning series is a FloatBarSeries.
		this.m_FloatBarSeries = (FloatBarSeries) m_Series;
	}

#endregion

#region 2D rendering methods
	public override void CalculateXDimCoordinates()
	{
		base.CalculateXDimCoordinates();

		// Shrinks the base x slot symmetrically. If GetAbsXSize returns 20 and the width percent
		// is 80, fSizePercent is 4, so each side moves in by 2.
		float fSizePercent = GetAbsXSize() * (100 - this.m_FloatBarSeries.m_nWidthPercent) / 100.0f;
		this.m_fXBegin += fSizePercent / 2.0f;
		this.m_fXEnd -= fSizePercent / 2.0f;
	}

	public override void CalculateYDimCoordinates()
	{
		// The begin comes from m_Values and the end from m_EndValues at the same index. Both map
		// through the series' vertical axis.
		this.m_dYBegin = CommonFunctions.ToDouble(this.m_FloatBarSeries.m_Values.GetValueForIndex(this.m_nIndex));
		this.m_dYEnd = CommonFunctions.ToDouble(this.m_FloatBarSeries.m_EndValues.GetValueForIndex(this.m_nIndex));
		this.m_fYBegin = this.m_FloatBarSeries.m_VerticalAxis.GetValueCoordinate(this.m_dYBegin);
		this.m_fYEnd = this.m_FloatBarSeries.m_VerticalAxis.GetValueCoordinate(this.m_dYEnd);
	}	

	public override void CalculateZDimCoordinates()
	{
		// GetSeriesBeginEnd returns begin >= end, so subtracting from the begin and adding to the
		// end narrows the slot. If GetAbsZSize returns 20 with a depth percent of 50, fSizePercent
		// is 10, and a 10 to -10 slot becomes 5 to -5.
		this.m_FloatBarSeries.m_DepthAxis.GetSeriesBeginEnd(this.m_Series.GetSeriesIndex(), ref this.m_fZBegin, ref this.m_fZEnd);

		// adjust per point width
		float fSizePercent = GetAbsZSize() * (100 - this.m_FloatBarSeries.m_nDepthPercent) / 100.0f;
		this.m_fZBegin -= fSizePercent / 2.0f;
		this.m_fZEnd += fSizePercent / 2.0f;
	}
#endregion

#region Internal methods

	public override void DetermineFillAppearance()
	{
		// In Series fill mode, every point shares the series' float bar fill effect instead of a
		// per-point one.
		if (this.m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series)
			this.m_FillEffect = this.m_FloatBarSeries.m_FloatBarFillEffect;
		else
			base.DetermineFillAppearance();
	}

	public override void DetermineLineAppearance()
	{
		if(this.m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series)
			this.m_LineProps = this.m_FloatBarSeries.m_FloatBarBorder;
		else
			base.DetermineLineAppearance();
	}

	public override void DetermineVertOrientation()
	{
		// Needs CalculateYDimCoordinates to have filled the raw values. Equal begin and end count
		// as Negative.
		this.m_VertOrientation = (this.m_dYEnd > this.m_dYBegin) ?
			VerticalOrientation.Positive : VerticalOrientation.Negative;
	}

	internal override bool CanProduceValidValues()
	{
		if (!base.CanProduceValidValues())
			return false;

		// A bar also needs an end value, so a DBNull end makes the point invalid even when the
		// base accepts it.
		if (this.m_FloatBarSeries.EndValues.GetValueForIndex(this.m_nIndex) == System.DBNull.Value)
			return false;

		return true;
	}

	internal override void CheckForEmptyDP()
	{
		// The point is empty if either its begin value or its end value is DBNull.
		m_bIsEmptyDP = (m_Values[m_nIndex] == System.DBNull.Value ||
						m_FloatBarSeries.EndValues[m_nIndex] == System.DBNull.Value);
	}

#endregion

}
}
