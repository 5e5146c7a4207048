/*
 * Keeps a high and a low value for each point and draws the filled band between the two lines from
 * each point to the next. The inherited Values series serves as the high values, and LowValues is
 * a second series paired with it by index. The two series are appended together by AddHighLow and
 * are counted together in the category count, the vertical range and the format tags. For drawing,
 * GetBands computes each point into the shared current data point and builds one polygon for each
 * pair of neighbouring points that have values, or two triangles where the lines cross. Render and
 * Render2D draw those polygons, and label rendering goes to the base class unchanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A high-low series: each point has a high value (Values) and a low value. The band between
	/// the high and the low line is filled from each point to the next, in the high fill where
	/// the high line lies above the low one and in the low fill where it lies below.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class HighLowSeries : XYScatterSeries
	{
		/// <summary>
		/// The low value of each category, paired by index with m_Values. Its LowValues mask is
		/// what TakeDataSeries matches to send a series back here.
		/// </summary>
		internal DataSeries m_LowValues;
		/// <summary>
		/// The two fills are chosen band by band, from the sign of the high coordinate minus the
		/// low coordinate at each point.
		/// </summary>
		internal FillEffect m_HighFillEffect;
		internal FillEffect m_LowFillEffect;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public HighLowSeries()
		{
			// The inherited value series is renamed rather than replaced, so all base code that
			// reads m_Values works on the high values.
			m_Values.Name = "High";
			m_LowValues = new DataSeries( DataSeriesType.Double, "Low", DataSeriesMask.LowValues );
			m_HighFillEffect = new FillEffect( Color.LightGreen );
			m_LowFillEffect = new FillEffect( Color.Salmon );
		}

		internal override DataPoint CreateDataPoint()
		{
			return new HighLowDataPoint();
		}

		#region Properties

		[Category( "Data Series" ), Description( "The high values." )]
		public DataSeries HighValues
		{
			get { return Values; }
			set { Values = value; }
		}

		[Category( "Data Series" ), Description( "The low values." )]
		public DataSeries LowValues
		{
			get { return m_LowValues; }
			set
			{
				// Every data series property of the series runs the replacement first and then
				// RebindDataPoint, as ZValues and Angles do in the other series.
				DataSeries.ReplaceDataSeries( this, ref m_LowValues, value );
				RebindDataPoint();
			}
		}

		[Category( "Series Appearance" ), Description( "The fill where the high value lies above the low value." )]
		public FillEffect HighFillEffect
		{
			get { return m_HighFillEffect; }
			set { m_HighFillEffect = value; }
		}

		[Category( "Series Appearance" ), Description( "The fill where the high value lies below the low value." )]
		public FillEffect LowFillEffect
		{
			get { return m_LowFillEffect; }
			set { m_LowFillEffect = value; }
		}

		#endregion

		public void AddHighLow( double dHigh, double dLow )
		{
			// Both series grow by one, so AddHighLow(10, 4) puts 10 and 4 at the same index n.
			m_Values.Add( dHigh );
			m_LowValues.Add( dLow );
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.HighLow;
		}

		internal override string GetSeriesTypeStr()
		{
			return "HighLow";
		}

		internal override FillEffect GetSeriesFillEffect()
		{
			// Where a single fill is asked for the whole series, the high fill is given.
			return m_HighFillEffect;
		}

		internal override int GetCategoriesCount()
		{
			// Only indices that have both a high and a low entry count. With 5 highs and 3 lows,
			// the series has 3 categories.
			return Math.Min( base.GetCategoriesCount(), m_LowValues.Count );
		}

		internal override ArrayList GetOwnDataSeries()
		{
			ArrayList arr = base.GetOwnDataSeries();
			// The low series is listed after the base series' own ones.
			arr.Add( m_LowValues );
			return arr;
		}

		internal override void TakeDataSeries( DataSeries ds )
		{
			// Only the LowValues mask is caught here. The high values and any other series pass to
			// the base class.
			if ( ds.m_DataSeriesMask == DataSeriesMask.LowValues )
				LowValues = ds;
			else
				base.TakeDataSeries( ds );
		}

		internal override bool GetVerticalRange( ref double dMin, ref double dMax )
		{
			double dLowMin = 0, dLowMax = 0;
			// Both series must give a range or the whole range fails. When the high range fails,
			// the low range is never read.
			if ( !GetRange( m_Values, ref dMin, ref dMax ) || !GetRange( m_LowValues, ref dLowMin, ref dLowMax ) )
				return false;

			// With highs from 5 to 12 and lows from 2 to 9, the range is 2 to 12.
			dMin = Math.Min( dMin, dLowMin );
			dMax = Math.Max( dMax, dLowMax );
			return true;
		}

		internal override string GetFormattedString( int nIndex, string sFormat )
		{
			// A null format gives an empty string and skips every tag.
			if ( sFormat == null )
				return "";

			string s = sFormat;
			// The <high> and <low> tags are replaced before the base class handles the remaining
			// tags, so "<high> / <low>" becomes both values.
			ReplaceFormatCommandSeries( "<high>", m_Values, nIndex, ref s );
			ReplaceFormatCommandSeries( "<low>", m_LowValues, nIndex, ref s );
			return base.GetFormattedString( nIndex, s );
		}

		#region Rendering

		/// <summary>
		/// The bands between consecutive points that have values, as polygons of [x, y, z]
		/// corners with the index of their first point and their fill. A band where the high and
		/// the low line cross is split at the crossing, each part in the fill of its own side.
		/// </summary>
		private ArrayList GetBands()
		{
			ArrayList arrBands = new ArrayList();
			// The cast holds because CreateDataPoint makes HighLowDataPoint. CalculateDataPoint
			// refills this same object for each index, which is why its values are copied into
			// cur.
			HighLowDataPoint point = (HighLowDataPoint)m_CurDataPoint;
			float[] prev = null;
			for ( int i = 0; i < m_nCategoriesCount; i++ )
			{
				if ( !CalculateDataPoint( i ) )
				{
					// A point without values clears prev, so no band spans the gap. With valid
					// points 0, 1 and 3 and an empty point 2, only the band from 0 to 1 is made.
					prev = null;
					continue;
				}

				// Layout is [x, high y, low y, z].
				float[] cur = new float[] { point.GetXCenter(), point.m_fHighY, point.m_fLowY, point.GetZCenter() };
				if ( prev != null )
					AddBand( arrBands, i - 1, prev, cur, point.m_LineProps );
				prev = cur;
			}
			return arrBands;
		}

		private void AddBand( ArrayList arrBands, int nIndex, float[] p1, float[] p2, LineProperties line )
		{
			// d1 and d2 are high minus low at each end. A non-negative sign selects the high fill.
			float d1 = p1[1] - p1[2], d2 = p2[1] - p2[2];
			FillEffect fill1 = ( d1 >= 0 ) ? m_HighFillEffect : m_LowFillEffect;
			// When the signs agree, or the lines meet exactly at p1 (d1 == 0), the band is one
			// quadrilateral in fill1 with no split.
			if ( ( d1 >= 0 ) == ( d2 >= 0 ) || d1 == 0 )
			{
				// The corners run high at p1, high at p2, low at p2, low at p1, each as [x, y, z].
				arrBands.Add( new object[] { nIndex, new float[][] { new float[] { p1[0], p1[1], p1[3] }, new float[] { p2[0], p2[1], p2[3] },
					new float[] { p2[0], p2[2], p2[3] }, new float[] { p1[0], p1[2], p1[3] } }, fill1, line } );
				return;
			}

			// t is the fraction of the way where high minus low reaches zero, taken linearly. For
			// d1 = 4 and d2 = -2, t = 4 / 6 ≈ 0.667. The signs differ and d1 is not 0 here, so d1
			// - d2 is never 0. With d2 == 0 and a negative d1, t is 1 and the second triangle
			// collapses onto p2.
			float t = d1 / ( d1 - d2 );
			// The crossing is placed on the high line, which at t has the same y as the low line.
			float[] cross = new float[] { p1[0] + t * ( p2[0] - p1[0] ), p1[1] + t * ( p2[1] - p1[1] ), p1[3] + t * ( p2[3] - p1[3] ) };
			// The part before the crossing keeps the fill of the side at p1.
			arrBands.Add( new object[] { nIndex, new float[][] { new float[] { p1[0], p1[1], p1[3] }, cross, new float[] { p1[0], p1[2], p1[3] } }, fill1, line } );
			// The part after the crossing takes the fill of the side at p2.
			arrBands.Add( new object[] { nIndex, new float[][] { cross, new float[] { p2[0], p2[1], p2[3] }, new float[] { p2[0], p2[2], p2[3] } },
				( d2 >= 0 ) ? m_HighFillEffect : m_LowFillEffect, line } );
		}

		internal override void Render( SceneGL scene, RenderPass rp )
		{
			if ( rp == RenderPass.LabelRendering )
			{
				base.Render( scene, rp );
				return;
			}
			if ( !BeforeRender( scene ) )
				return;

			// One quad is reused for every band, and all four of its corners are overwritten each
			// time.
			GLQuad quad = scene.Quad2S;
			foreach ( object[] band in GetBands() )
			{
				float[][] corners = (float[][])band[1];
				// Hit-testing on a band reports the index of its first point.
				scene.SetEventSink( m_Interactivity, (int)band[0] );
				scene.ActivateFillEffect( (FillEffect)band[2] );
				scene.ActivateLineProperties( (LineProperties)band[3] );
				// a triangle is a quad with two equal corners
				quad.v1.SetXYZ( corners[0][0], corners[0][1], corners[0][2] );
				quad.v2.SetXYZ( corners[1][0], corners[1][1], corners[1][2] );
				quad.v3.SetXYZ( corners[2][0], corners[2][1], corners[2][2] );
				// A four-corner band has its own fourth corner here. A three-corner band repeats
				// corners[2], so v3 and v4 coincide.
				float[] last = corners[corners.Length - 1];
				quad.v4.SetXYZ( last[0], last[1], last[2] );
				// The line pass draws only the outline, and every other pass fills the quad.
				if ( rp == RenderPass.LineRendering )
					quad.RenderBorder();
				else
					quad.Render();
			}
		}

		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			if ( rp == RenderPass.LabelRendering )
			{
				base.Render2D( scene, rp );
				return;
			}
			if ( !BeforeRender2D( scene ) )
				return;

			// Only x and y are projected, so the z of each corner plays no part in 2D.
			ViewBase view = m_Chart.m_View;
			foreach ( object[] band in GetBands() )
			{
				float[][] corners = (float[][])band[1];
				PointF[] points = new PointF[corners.Length];
				for ( int n = 0; n < corners.Length; n++ )
					points[n] = view.Project( corners[n][0], corners[n][1] );
				scene.SetEventSink( m_Interactivity, (int)band[0] );
				// The fill comes before the outline, so the outline is drawn over it.
				scene.FillPolygon( points, (FillEffect)band[2] );
				scene.DrawPolygon( points, (LineProperties)band[3] );
			}
		}

		#endregion
	}

	/// <summary>
	/// A point of a high-low series: it spans its low to its high coordinate.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class HighLowDataPoint : XYScatterDataPoint
	{
		/// <summary>
		/// m_fHighY and m_fLowY are the axis coordinates of the high and the low value, set by
		/// CalculateYDimCoordinates.
		/// </summary>
		internal float m_fHighY;
		internal float m_fLowY;

		public override void CalculateYDimCoordinates()
		{
			HighLowSeries series = (HighLowSeries)m_Series;
			Axis verticalAxis = m_Series.m_VerticalAxis;
			// Both values go through the same vertical axis, so they can be compared directly in
			// GetBands.
			m_fHighY = verticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) ) );
			m_fLowY = verticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( series.m_LowValues.GetValueForIndex( m_nIndex ) ) );
			// m_fYBegin and m_fYEnd are the span in order whichever line is higher. High at 30 and
			// low at 80 give a begin of 30 and an end of 80.
			m_fYBegin = Math.Min( m_fHighY, m_fLowY );
			m_fYEnd = Math.Max( m_fHighY, m_fLowY );
		}

		internal override bool CanProduceValidValues()
		{
			// A point is valid only when the base checks pass and its low value is not DBNull.
			return base.CanProduceValidValues()
				&& ( (HighLowSeries)m_Series ).m_LowValues.GetValueForIndex( m_nIndex ) != (object)DBNull.Value;
		}

		internal override void CheckForEmptyDP()
		{
			base.CheckForEmptyDP();
			// The point is also empty when its low value is DBNull, even if the base found the
			// high value present.
			m_bIsEmptyDP = m_bIsEmptyDP || ( (HighLowSeries)m_Series ).m_LowValues[m_nIndex] == (object)DBNull.Value;
		}
	}
}
