using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A radar series: its categories stand at equal angles around the centre of the radar axis,
	/// the first at the top and the next ones clockwise, each at the distance of its value on that
	/// axis. The points are joined by a contour, closed by default, that the Fill style fills.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class RadarSeries : PolarSeries
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public RadarSeries()
		{
			m_bCloseContour = true;
			DisplayOnAxis( StandardAxis.Polar, false );
			DisplayOnAxis( StandardAxis.Radar, true );
		}

		internal override DataPoint CreateDataPoint()
		{
			return new RadarDataPoint();
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Radar;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Radar";
		}

		internal override int GetCategoriesCount()
		{
			return m_Values.Count;
		}
	}

	/// <summary>
	/// A point of a radar series, placed by its value and its category's angle on the radar axis.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class RadarDataPoint : PolarDataPoint
	{
		public override void Calculate()
		{
			m_dCurValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );
			m_dCurAngle = 90 - m_nIndex * 360.0 / m_Series.m_nCategoriesCount;

			RadarAxis axis = (RadarAxis)m_Series.m_Chart.Axes.GetAxis( (int)StandardAxis.Radar );
			float fRadius = axis.GetValueCoordinate( m_dCurValue );
			double dAngle = m_dCurAngle * Math.PI / 180;
			float fXScale = ( axis.m_fYRadius == 0 ) ? 1 : axis.m_fXRadius / axis.m_fYRadius;

			m_fXBegin = m_fXEnd = (float)( fRadius * Math.Cos( dAngle ) ) * fXScale;
			m_fYBegin = m_fYEnd = (float)( fRadius * Math.Sin( dAngle ) );
			m_fZBegin = m_fZEnd = m_PolarSeries.GetPolarSeriesZOffset();

			DetermineInteractivity();
		}

		/// <summary>
		/// A radar point needs its value only: its angle comes from its index.
		/// </summary>
		internal override bool CanProduceValidValues()
		{
			return m_Values.GetValueForIndex( m_nIndex ) != (object)DBNull.Value;
		}

		internal override void CheckForEmptyDP()
		{
			m_bIsEmptyDP = m_Values[m_nIndex] == (object)DBNull.Value;
		}
	}
}
