using System;
using System.ComponentModel;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A group of series (by their index in the chart's series collection) that pile up on each
	/// other in one stack mode; it sums their values per category.
	/// </summary>
	[Serializable]
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class StackGroup
	{
		internal SeriesCollection m_ChartSeries;
		internal StackMode m_StackMode;
		internal TypedArrayList m_arrSeries;

		public StackGroup()
		{
			m_StackMode = StackMode.None;
			m_arrSeries = new TypedArrayList( typeof( int ) );
		}

		internal void AddSeries( int nSeriesIndex )
		{
			m_arrSeries.Add( nSeriesIndex );
		}

		/// <summary>
		/// The value of the series at the position in the group for the category, or DBNull when
		/// the series has no value there.
		/// </summary>
		private object GetValue( int nIndexInGroup, int nCategory )
		{
			Series series = (Series)m_ChartSeries[( int )m_arrSeries[nIndexInGroup]];
			if ( nCategory >= series.m_Values.Count )
				return DBNull.Value;

			return series.m_Values.GetValueForIndex( nCategory );
		}

		internal double GetAbsSumForCategory( int nCategory )
		{
			return GetAbsSumForCategoryUptoIndex( nCategory, m_arrSeries.Count );
		}

		/// <summary>
		/// Sum of the absolute values of the series before the position in the group.
		/// </summary>
		internal double GetAbsSumForCategoryUptoIndex( int nCategory, int nUptoIndex )
		{
			double dSum = 0;
			for ( int i = 0; i < nUptoIndex && i < m_arrSeries.Count; i++ )
			{
				object value = GetValue( i, nCategory );
				if ( value != DBNull.Value )
					dSum += Math.Abs( CommonFunctions.ToDouble( value ) );
			}
			return dSum;
		}

		/// <summary>
		/// The top of the series at the position in the group for the category, where absolute
		/// values pile up: the sum up to and with it, in percent mode its share of the total.
		/// </summary>
		internal double GetAbsStackTop( int nCategory, int nIndexInGroup )
		{
			double dTop = GetAbsSumForCategoryUptoIndex( nCategory, nIndexInGroup + 1 );
			if ( m_StackMode == StackMode.StackPercent )
			{
				double dTotal = GetAbsSumForCategory( nCategory );
				if ( dTotal != 0 )
					dTop /= dTotal;
			}
			return dTop;
		}

		/// <summary>
		/// A pile of absolute values spans 0 to its highest pile (0 to 1 in percent mode).
		/// </summary>
		internal bool GetAbsStackRange( ref double dMin, ref double dMax )
		{
			dMin = 0;
			dMax = 0;
			if ( m_StackMode == StackMode.StackPercent )
			{
				dMax = 1;
				return true;
			}

			int nCount = GetCategoriesCount();
			for ( int i = 0; i < nCount; i++ )
				dMax = Math.Max( dMax, GetAbsSumForCategory( i ) );
			return true;
		}

		/// <summary>
		/// Sums the positive and the negative values of the series before the position in the group.
		/// </summary>
		internal void GetPosNegSumForCategoryUptoIndex( int nCategory, int nUptoIndex, ref double dPosSum, ref double dNegSum )
		{
			dPosSum = 0;
			dNegSum = 0;
			for ( int i = 0; i < nUptoIndex && i < m_arrSeries.Count; i++ )
			{
				object value = GetValue( i, nCategory );
				if ( value == DBNull.Value )
					continue;

				double dValue = CommonFunctions.ToDouble( value );
				if ( dValue >= 0 )
					dPosSum += dValue;
				else
					dNegSum += dValue;
			}
		}

		/// <summary>
		/// Sum of the positive (or of the negative) values of all the series for the category;
		/// DBNull when none of them has a value there.
		/// </summary>
		internal object GetSumForCategory( int nCategory, bool bPositive )
		{
			double dSum = 0;
			bool bFound = false;
			for ( int i = 0; i < m_arrSeries.Count; i++ )
			{
				object value = GetValue( i, nCategory );
				if ( value == DBNull.Value )
					continue;

				double dValue = CommonFunctions.ToDouble( value );
				bFound = true;
				if ( ( dValue >= 0 ) == bPositive )
					dSum += dValue;
			}
			return bFound ? (object)dSum : DBNull.Value;
		}

		/// <summary>
		/// The smallest value of the series of the group; 0 when they have none.
		/// </summary>
		internal object GetMinValue()
		{
			double dMin = 0;
			bool bFound = false;
			for ( int i = 0; i < m_arrSeries.Count; i++ )
			{
				Series series = (Series)m_ChartSeries[( int )m_arrSeries[i]];
				object value = series.m_Values.GetMinValueDbl();
				if ( value == DBNull.Value )
					continue;

				double dValue = CommonFunctions.ToDouble( value );
				if ( !bFound || dValue < dMin )
					dMin = dValue;
				bFound = true;
			}
			return dMin;
		}

		/// <summary>
		/// The number of categories the stack spans: that of its longest series.
		/// </summary>
		internal int GetCategoriesCount()
		{
			int nCount = 0;
			for ( int i = 0; i < m_arrSeries.Count; i++ )
			{
				Series series = (Series)m_ChartSeries[( int )m_arrSeries[i]];
				nCount = Math.Max( nCount, series.m_Values.Count );
			}
			return nCount;
		}

		/// <summary>
		/// The value range of the stack: the lowest negative and highest positive pile per
		/// category, or 0 to 1 in percent mode.
		/// </summary>
		internal bool GetStackedMinMax( ref double dMin, ref double dMax )
		{
			if ( m_StackMode == StackMode.StackPercent )
			{
				dMin = 0;
				dMax = 1;
				return true;
			}

			bool bFound = false;
			int nCount = GetCategoriesCount();
			for ( int nCategory = 0; nCategory < nCount; nCategory++ )
			{
				object pos = GetSumForCategory( nCategory, true );
				if ( pos == DBNull.Value )
					continue;

				double dPos = CommonFunctions.ToDouble( pos );
				double dNeg = CommonFunctions.ToDouble( GetSumForCategory( nCategory, false ) );
				if ( !bFound )
				{
					dMin = dNeg;
					dMax = dPos;
					bFound = true;
				}
				else
				{
					dMin = Math.Min( dMin, dNeg );
					dMax = Math.Max( dMax, dPos );
				}
			}
			return bFound;
		}
	}
}
