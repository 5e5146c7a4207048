using System;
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
			return Math.Min( m_Values.Count, m_EndValues.Count );
		}

		public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
		{
			DataSeriesCollection col = base.GetDataSeries( included, excluded, false );
			AddIfIncluded( col, m_EndValues, included, excluded );
			if ( forceAlign && !col.IsAligned() )
				col.Align();
			return col;
		}

		internal override void SetDataSeries( DataSeriesCollection col )
		{
			base.SetDataSeries( col );
			foreach ( DataSeries ds in col )
			{
				if ( ds.m_DataSeriesMask == DataSeriesMask.EndValues )
					EndValues = ds;
			}
		}

		/// <summary>
		/// Vertically the bars span both their begin and their end values.
		/// </summary>
		internal override object GetMinValue( DimensionType dimType, int nAxisId )
		{
			object oMin = base.GetMinValue( dimType, nAxisId );
			if ( dimType != DimensionType.YDimension )
				return oMin;
			return SeriesMath.Min( oMin, m_EndValues.GetMinValueDbl() );
		}

		internal override object GetMaxValue( DimensionType dimType, int nAxisId )
		{
			object oMax = base.GetMaxValue( dimType, nAxisId );
			if ( dimType != DimensionType.YDimension )
				return oMax;
			return SeriesMath.Max( oMax, m_EndValues.GetMaxValueDbl() );
		}
	}

	/// <summary>
	/// Min and max of range values that may be DBNull (no value).
	/// </summary>
	internal class SeriesMath
	{
		internal static object Min( object a, object b )
		{
			if ( a == DBNull.Value )
				return b;
			if ( b == DBNull.Value )
				return a;
			return Math.Min( CommonFunctions.ToDouble( a ), CommonFunctions.ToDouble( b ) );
		}

		internal static object Max( object a, object b )
		{
			if ( a == DBNull.Value )
				return b;
			if ( b == DBNull.Value )
				return a;
			return Math.Max( CommonFunctions.ToDouble( a ), CommonFunctions.ToDouble( b ) );
		}
	}
}
