using System;
using System.ComponentModel;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A data point of a point series: a mark of the series' size centred on its X and Y
	/// (and, with Z values in use, Z) position.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class PointDataPoint : XYScatterDataPoint
	{
		[NonSerialized]
		protected PointSeries m_PointSeries;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers( parent );
			m_PointSeries = (PointSeries)m_Series;
		}

		public override void Calculate()
		{
			base.Calculate();
			SetMarkExtent( this, m_PointSeries.m_fSize );
		}

		public override void CalculateZDimCoordinates()
		{
			if ( !m_PointSeries.m_bUseZValues )
			{
				base.CalculateZDimCoordinates();
				return;
			}

			double dZ = CommonFunctions.ToDouble( m_PointSeries.m_ZValues.GetValueForIndex( m_nIndex ) );
			m_fZBegin = m_fZEnd = m_Series.m_DepthAxis.GetValueCoordinate( dZ );
		}

		/// <summary>
		/// Spreads the X and Y extents to a mark of the given size around the point's centre, so
		/// that the 2D mark and the label sit on the mark's edges.
		/// </summary>
		internal static void SetMarkExtent( DataPoint point, float fSize )
		{
			float fX = point.GetXCenter();
			float fY = point.GetYCenter();
			point.m_fXBegin = fX - fSize / 2;
			point.m_fXEnd = fX + fSize / 2;
			point.m_fYBegin = fY - fSize / 2;
			point.m_fYEnd = fY + fSize / 2;
		}

		public override void DetermineFillAppearance()
		{
			if ( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
				m_FillEffect = m_PointSeries.m_PointFillEffect;
			else
				base.DetermineFillAppearance();
		}

		public override void DetermineLineAppearance()
		{
			if ( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
				m_LineProps = m_PointSeries.m_PointBorder;
			else
				base.DetermineLineAppearance();
		}

		internal override bool CanProduceValidValues()
		{
			if ( !base.CanProduceValidValues() )
				return false;

			return !m_PointSeries.m_bUseZValues
				|| m_PointSeries.m_ZValues.GetValueForIndex( m_nIndex ) != (object)DBNull.Value;
		}
	}

	/// <summary>
	/// A data point of a bubble series: its mark is sized from the bubble size data series.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class BubbleDataPoint : XYScatterDataPoint
	{
		[NonSerialized]
		protected BubbleSeries m_BubbleSeries;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers( parent );
			m_BubbleSeries = (BubbleSeries)m_Series;
		}

		public override void Calculate()
		{
			base.Calculate();
			PointDataPoint.SetMarkExtent( this, GetBubbleSize() );
		}

		/// <summary>
		/// Maps the bubble's size value linearly from the range of the sizes onto the range from
		/// MinSize to MaxSize, using the scale the series works out before it draws. With sizes
		/// from 10 to 50 and sizes 2.5 to 12.5, a size of 30 gives 7.5.
		/// </summary>
		public float GetBubbleSize()
		{
			object oSize = m_BubbleSeries.m_Sizes.GetValueForIndex( m_nIndex );
			if ( oSize == DBNull.Value )
				return m_BubbleSeries.m_fRealMinSize;

			double dSize = CommonFunctions.ToDouble( oSize );
			return (float)( m_BubbleSeries.m_fRealMinSize + ( dSize - m_BubbleSeries.m_dVirtMinSize ) * m_BubbleSeries.m_dBubbleScale );
		}

		public override void DetermineFillAppearance()
		{
			if ( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
				m_FillEffect = m_BubbleSeries.m_BubbleFillEffect;
			else
				base.DetermineFillAppearance();
		}

		public override void DetermineLineAppearance()
		{
			if ( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
				m_LineProps = m_BubbleSeries.m_BubbleBorder;
			else
				base.DetermineLineAppearance();
		}

		internal override bool CanProduceValidValues()
		{
			return base.CanProduceValidValues()
				&& m_BubbleSeries.m_Sizes.GetValueForIndex( m_nIndex ) != (object)DBNull.Value;
		}
	}
}
