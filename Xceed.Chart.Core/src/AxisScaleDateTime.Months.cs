using System;

namespace Xceed.Chart.Core
{
	public partial class AxisScaleDateTime
	{
		/// <summary>
		/// Major ticks on the first day of every MonthsStep-th month. As with the other modes,
		/// RoundToTickMin/RoundToTickMax widen the range to the month ticks around it.
		/// </summary>
		internal void CalculateMajorTicksMonths()
		{
			m_arrMajorTicks.Clear();
			ConvertToDateTimeMinMax();

			int nStep = Math.Max( 1, m_nMonthsStep );
			DateTime dtFirst = new DateTime( m_dtMin.Year, m_dtMin.Month, 1 );

			if ( dtFirst < m_dtMin && !m_bRoundToTickMin )
				dtFirst = dtFirst.AddMonths( 1 );

			DateTime dtTick = dtFirst;
			DateTime dtLast = dtFirst;
			for ( int i = 0; i < 10000 && dtTick <= m_dtMax; i++ )
			{
				m_arrMajorTicks.Add( dtTick.ToOADate() );
				dtLast = dtTick;
				dtTick = dtTick.AddMonths( nStep );
			}

			if ( m_bRoundToTickMax && dtLast < m_dtMax )
			{
				m_arrMajorTicks.Add( dtTick.ToOADate() );
				m_dMax = dtTick.ToOADate();
			}

			if ( m_bRoundToTickMin && dtFirst < m_dtMin )
				m_dMin = dtFirst.ToOADate();
		}
	}
}
