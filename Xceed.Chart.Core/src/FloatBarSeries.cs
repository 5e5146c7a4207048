/*
 * Floating bar series that keeps a second data series of end values beside the inherited Values.
 * The end values take part in the category count, in the list of the series' own data series, in
 * the routing of a handed-over data series by its mask, and in the vertical range.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A floating bar series: each bar spans from its begin value (Values) to its end value
	/// (EndValues).
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class FloatBarSeries : Series
	{
		internal DataSeries m_EndValues;
		internal int m_nWidthPercent;
		internal int m_nDepthPercent;
		internal FillEffect m_FloatBarFillEffect;
		internal LineProperties m_FloatBarBorder;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public FloatBarSeries()
		{
			// The EndValues mask is what lets TakeDataSeries send this series back to the
			// EndValues property.
			m_EndValues = new DataSeries( DataSeriesType.Double, "End Values", DataSeriesMask.EndValues );
			m_nWidthPercent = 70;
			m_nDepthPercent = 50;
			m_FloatBarFillEffect = new FillEffect( Color.DarkOrange );
			m_FloatBarBorder = new LineProperties();
		}

		internal override DataPoint CreateDataPoint()
		{
			return new FloatBarDataPoint();
		}

		#region Properties

		[Category( "Data Series" ), Description( "The end values of the bars." )]
		public DataSeries EndValues
		{
			get { return m_EndValues; }
			set
			{
				// After the data series is replaced, the data point is rebound so it reads from
				// the new series.
				DataSeries.ReplaceDataSeries( this, ref m_EndValues, value );
				RebindDataPoint();
			}
		}

		[Category( "Options" ), DefaultValue( 70 ), Description( "The width of the bars in percent of their category." )]
		public int WidthPercent
		{
			get { return m_nWidthPercent; }
			set { m_nWidthPercent = value; }
		}

		[Category( "Options" ), DefaultValue( 50 ), Description( "The depth of the bars in percent of their row." )]
		public int DepthPercent
		{
			get { return m_nDepthPercent; }
			set { m_nDepthPercent = value; }
		}

		[Category( "Series Appearance" ), Description( "The fill of the bars." )]
		public FillEffect FloatBarFillEffect
		{
			get { return m_FloatBarFillEffect; }
			set { m_FloatBarFillEffect = value; }
		}

		[Category( "Series Appearance" ), Description( "The border of the bars." )]
		public LineProperties FloatBarBorder
		{
			get { return m_FloatBarBorder; }
			set { m_FloatBarBorder = value; }
		}

		#endregion

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.FloatBar;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Float Bar";
		}

		internal override FillEffect GetSeriesFillEffect()
		{
			return m_FloatBarFillEffect;
		}

		internal override LineProperties GetSeriesBorder()
		{
			return m_FloatBarBorder;
		}

		internal override int GetCategoriesCount()
		{
			// Only categories that have both values count: 10 values and 7 end values give 7 bars.
			return Math.Min( m_Values.Count, m_EndValues.Count );
		}

		internal override ArrayList GetOwnDataSeries()
		{
			ArrayList arr = base.GetOwnDataSeries();
			// The list from the base, with the end values added after it.
			arr.Add( m_EndValues );
			return arr;
		}

		internal override void TakeDataSeries( DataSeries ds )
		{
			switch ( ds.m_DataSeriesMask )
			{
				case DataSeriesMask.EndValues:
					// Goes through the setter, so the data point is rebound as well.
					EndValues = ds;
					break;
				default:
					// Every other mask is handled by the base series.
					base.TakeDataSeries( ds );
					break;
			}
		}

		/// <summary>
		/// Vertically the bars span both their begin and their end values.
		/// </summary>
		internal override bool GetVerticalRange( ref double dMin, ref double dMax )
		{
			// Example: begin values spanning 2 to 5 and end values spanning 4 to 9 give 2 to 9;
			// with no begin values the end range is used alone.
			double dEndMin = 0, dEndMax = 0;
			bool bBegin = base.GetVerticalRange( ref dMin, ref dMax );
			// When the end values give no range, the base result and the dMin and dMax it left are
			// returned as they are.
			if ( !GetRange( m_EndValues, ref dEndMin, ref dEndMax ) )
				return bBegin;

			dMin = bBegin ? Math.Min( dMin, dEndMin ) : dEndMin;
			dMax = bBegin ? Math.Max( dMax, dEndMax ) : dEndMax;
			return true;
		}
	}
}
