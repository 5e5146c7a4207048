namespace Xceed.Chart.Core {
using System;
using System.ComponentModel;

using Microsoft.Win32;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;

[EditorBrowsable(EditorBrowsableState.Never)]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
internal class PolarDataPoint : DataPoint
{
	internal double			m_dCurAngle;
	[NonSerialized] protected PolarSeries	m_PolarSeries;

	[NonSerialized] protected DataSeries	m_Angles;

	public PolarDataPoint() : base() {
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public override void UpdateBackpointers(IRebindableParent parent) {
		base.UpdateBackpointers (parent);
		m_PolarSeries = (PolarSeries)m_Series;
		m_Angles = m_PolarSeries.m_Angles;
	}

	/// <summary>
	/// Places the point by its value and angle, using the polar axis.
	/// BeginAngle is added so points rotate together with the labels.
	/// </summary>
	public override void Calculate()
	{
		m_dCurValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );
		m_dCurAngle = CommonFunctions.ToDouble( m_Angles.GetValueForIndex( m_nIndex ) );

    PolarAxis HA = (PolarAxis)m_PolarSeries.m_Chart.Axes.GetAxis( (int)StandardAxis.Polar );

    Vector v3 = HA.GetValueVector(m_dCurValue,m_dCurAngle + HA.m_fBeginAngle);

    // A polar point has no extent, so each begin coordinate equals its end coordinate.
    m_fXBegin = v3.x;
    m_fXEnd = v3.x;
    m_fYBegin = v3.y;
    m_fYEnd = v3.y;

		// When markers are visible, the point is lifted in z by half the fixed marker depth (if
		// auto depth is off) plus 1. This keeps the point in front of the axis plane.
		if( m_PolarSeries.Markers.Visible )
		{
			if( !m_PolarSeries.Markers.m_bAutoDepth )
				v3.z = m_PolarSeries.Markers.Depth / 2;

			v3.z += 1.0F;
		}

		float fZOffset = m_PolarSeries.GetPolarSeriesZOffset();

		m_fZBegin = v3.z + fZOffset;
		m_fZEnd = v3.z + fZOffset;

		DetermineInteractivity();

	}

	/// <summary>
	/// Series line mode uses the series' polar border instead of the base rule.
	/// </summary>
	public override void DetermineLineAppearance()
	{
		if ( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
		{
			m_LineProps = m_PolarSeries.m_PolarBorder;
			return;
		}

		base.DetermineLineAppearance();
	}

	/// <summary>
	/// Series fill mode uses the series' polar fill effect instead of the base rule.
	/// </summary>
	public override void DetermineFillAppearance()
	{
		if ( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
		{
			m_FillEffect = m_PolarSeries.m_PolarFillEffect;
			return;
		}

		base.DetermineFillAppearance();
	}

	internal override bool CanRenderDataLabel()
	{
		return true;
	}

	/// <summary>
	/// A point is valid only if the base checks pass and its angle is present.
	/// </summary>
	internal override bool CanProduceValidValues()
	{
		if ( !base.CanProduceValidValues() )
			return false;
 
		if ( m_Angles.GetValueForIndex( m_nIndex ) == DBNull.Value )
			return false;

		return true;
	}

	internal override void CheckForEmptyDP()
	{
		// A missing value or a missing angle makes the point empty.
		m_bIsEmptyDP = ( m_Values[ m_nIndex ] == DBNull.Value ) || ( m_Angles[ m_nIndex ] == DBNull.Value );
	}

}
}
