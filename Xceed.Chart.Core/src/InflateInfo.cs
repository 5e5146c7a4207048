using System;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// How far an axis range must grow so the series drawn at its ends fit: by a size in model
	/// units along the axis (half of a marker or bubble), or by a value in scale units. The
	/// axis scale collects one from every series on the axis and widens its range by the larger
	/// of the two on each side.
	/// </summary>
	internal class InflateInfo
	{
		/// <summary>
		/// Inflate in scale units below the minimum and above the maximum.
		/// </summary>
		internal double m_dScaleMin;
		internal double m_dScaleMax;

		/// <summary>
		/// Inflate in model units along the chart's width, height and depth.
		/// </summary>
		private float m_fSizeWidth;
		private float m_fSizeHeight;
		private float m_fSizeDepth;

		internal InflateInfo()
		{
			Reset();
		}

		internal void Reset()
		{
			m_dScaleMin = 0;
			m_dScaleMax = 0;
			m_fSizeWidth = 0;
			m_fSizeHeight = 0;
			m_fSizeDepth = 0;
		}

		internal bool HasInflate()
		{
			return m_dScaleMin > 0 || m_dScaleMax > 0 ||
				m_fSizeWidth > 0 || m_fSizeHeight > 0 || m_fSizeDepth > 0;
		}

		/// <summary>
		/// Items of size fSize centred on the extreme values stick out by half their size. The
		/// axis argument is the axis being inflated; the size is along the chart's width.
		/// </summary>
		internal void InflateWithSizeWidth( Axis axis, float fSize )
		{
			m_fSizeWidth = Math.Max( m_fSizeWidth, fSize / 2.0f );
		}

		internal void InflateWithSizeHeight( Axis axis, float fSize )
		{
			m_fSizeHeight = Math.Max( m_fSizeHeight, fSize / 2.0f );
		}

		internal void InflateWithSizeDepth( Axis axis, float fSize )
		{
			m_fSizeDepth = Math.Max( m_fSizeDepth, fSize / 2.0f );
		}

		/// <summary>
		/// Keeps the larger inflate of this one and info on every side.
		/// </summary>
		internal void AccumulateMinMax( InflateInfo info )
		{
			m_dScaleMin = Math.Max( m_dScaleMin, info.m_dScaleMin );
			m_dScaleMax = Math.Max( m_dScaleMax, info.m_dScaleMax );
			m_fSizeWidth = Math.Max( m_fSizeWidth, info.m_fSizeWidth );
			m_fSizeHeight = Math.Max( m_fSizeHeight, info.m_fSizeHeight );
			m_fSizeDepth = Math.Max( m_fSizeDepth, info.m_fSizeDepth );
		}

		/// <summary>
		/// The size inflate along the axis converted to scale units for the axis's current
		/// range. An inflate d keeps a size s inside the axis of model length L when
		/// s / L = d / (range + 2d), so d = s * range / (L - 2s). Nothing is inflated when the
		/// range is empty or the size fills the axis.
		/// </summary>
		internal void GetSizeMinMaxInflate( Axis axis, ref double dScaleMin, ref double dScaleMax )
		{
			float fSize;
			float fLength;

			switch ( axis.m_AxisOrientation )
			{
				case AxisOrientation.Horizontal:
					fSize = m_fSizeWidth;
					fLength = axis.m_Chart.m_fWidth;
					break;
				case AxisOrientation.Depth:
					fSize = m_fSizeDepth;
					fLength = axis.m_Chart.m_fDepth;
					break;
				default:
					fSize = m_fSizeHeight;
					fLength = axis.m_Chart.m_fHeight;
					break;
			}

			double dRange = axis.m_Scale.m_dMax - axis.m_Scale.m_dMin;
			if ( fSize <= 0 || dRange <= 0 || fLength <= 2 * fSize )
				return;

			dScaleMin = fSize * dRange / ( fLength - 2 * fSize );
			dScaleMax = dScaleMin;
		}
	}
}
