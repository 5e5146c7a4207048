using System;
using System.ComponentModel;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A data point of a line series: a stacked line's point sits on the top of its pile, and with
	/// Z values in use the point sits at its Z value in depth.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class LineDataPoint : XYScatterDataPoint
	{
		[NonSerialized]
		protected LineSeries m_LineSeries;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers( parent );
			m_LineSeries = (LineSeries)m_Series;
		}

		public override void CalculateYDimCoordinates()
		{
			StackGroup group = m_LineSeries.m_LineGroup.m_StackGroup;
			if ( group.m_StackMode == StackMode.None )
			{
				base.CalculateYDimCoordinates();
				return;
			}

			m_fYEnd = m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate(
				group.GetAbsStackTop( m_nIndex, m_LineSeries.m_nLineIndexInGroup ) );
		}

		public override void CalculateZDimCoordinates()
		{
			if ( !m_LineSeries.m_bUseZValues )
			{
				base.CalculateZDimCoordinates();
				return;
			}

			double dZ = CommonFunctions.ToDouble( m_LineSeries.m_ZValues.GetValueForIndex( m_nIndex ) );
			m_fZBegin = m_fZEnd = m_Series.m_DepthAxis.GetValueCoordinate( dZ );
		}

		internal override bool CanProduceValidValues()
		{
			if ( !base.CanProduceValidValues() )
				return false;

			return !m_LineSeries.m_bUseZValues
				|| m_LineSeries.m_ZValues.GetValueForIndex( m_nIndex ) != (object)DBNull.Value;
		}
	}
}
