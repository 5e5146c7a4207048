/*
 * Draws an XY series as straight segments or steps between consecutive points, with optional Z
 * values for depth and a line group that makes lines overlap or stack. PrepareForRender refreshes
 * the spare data point and the segment, then rebuilds m_LineGroup, which GetVerticalRange reads
 * for stacked ranges. At render time, GetSegmentPath computes each pair of neighbouring points by
 * swapping two data point objects. It lets the segment pick its appearance and returns the corners
 * that Render and Render2D draw. The points themselves appear only through the base class drawing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A line series: consecutive points are joined by segments (or steps). A point without a
	/// value breaks the line; an empty point filled in by the empty point rules takes the empty
	/// point appearance. Lines overlap or stack (as areas do) according to their MultiLineMode.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class LineSeries : XYScatterSeries
	{
		internal LineSeriesStyle m_LineStyle;
		internal int m_nDepthPercent;
		internal FillEffect m_LineFillEffect;
		internal LineProperties m_LineBorder;
		internal MultiLineMode m_MultiLineMode;
		internal bool m_bUseZValues;
		/// <summary>
		/// The depth position of each point, used only while m_bUseZValues is set.
		/// </summary>
		internal DataSeries m_ZValues;

		[NonSerialized]
		internal AreaGroup m_LineGroup;
		[NonSerialized]
		internal int m_nLineIndexInGroup;

		[NonSerialized]
		internal DataPoint m_PrevDataPoint;
		[NonSerialized]
		internal Segment m_Segment;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public LineSeries()
		{
			m_LineStyle = LineSeriesStyle.Line;
			m_nDepthPercent = 50;
			m_LineFillEffect = new FillEffect( Color.SteelBlue );
			m_LineBorder = new LineProperties();
			m_MultiLineMode = MultiLineMode.Series;
			m_ZValues = new DataSeries( DataSeriesType.Double, "Z Values", DataSeriesMask.ZValues );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void CreateNonSerializedObjects()
		{
			// The non-serialized objects are null after deserialization and are created only when
			// absent. PrepareForRender and GetSegmentPath use them without null checks.
			base.CreateNonSerializedObjects();
			if ( m_PrevDataPoint == null )
				m_PrevDataPoint = CreateDataPoint();
			if ( m_Segment == null )
				m_Segment = new Segment();
			if ( m_LineGroup == null )
				m_LineGroup = new AreaGroup();
		}

		internal override DataPoint CreateDataPoint()
		{
			return new LineDataPoint();
		}

		#region Properties

		[Category( "Options" ), DefaultValue( LineSeriesStyle.Line ), Description( "Joins the points by straight segments or by steps." )]
		public LineSeriesStyle LineStyle
		{
			get { return m_LineStyle; }
			set { m_LineStyle = value; }
		}

		[Category( "Options" ), DefaultValue( 50 ), Description( "The depth of the line in percent of its row." )]
		public int DepthPercent
		{
			get { return m_nDepthPercent; }
			set { m_nDepthPercent = value; }
		}

		[Category( "Options" ), DefaultValue( MultiLineMode.Series ),
		Description( "Whether the line stands in its own row, overlaps the line before or stacks on it." )]
		public MultiLineMode MultiLineMode
		{
			get { return m_MultiLineMode; }
			set { m_MultiLineMode = value; }
		}

		[Category( "Options" ), DefaultValue( false ), Description( "Specifies whether the Z values give the depth positions of the points." )]
		public bool UseZValues
		{
			get { return m_bUseZValues; }
			set { m_bUseZValues = value; }
		}

		[Category( "Data Series" ), Description( "The Z values of the data points." )]
		public DataSeries ZValues
		{
			get { return m_ZValues; }
			set
			{
				DataSeries.ReplaceDataSeries( this, ref m_ZValues, value );
				RebindDataPoint();
			}
		}

		[Category( "Series Appearance" ), Description( "The fill of the line." )]
		public FillEffect LineFillEffect
		{
			get { return m_LineFillEffect; }
			set { m_LineFillEffect = value; }
		}

		[Category( "Series Appearance" ), Description( "The line properties of the segments." )]
		public LineProperties LineBorder
		{
			get { return m_LineBorder; }
			set { m_LineBorder = value; }
		}

		#endregion

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Line;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Line";
		}

		internal override bool SharesPreviousSlot()
		{
			// Any mode other than Series shares the previous series' slot, so the line overlaps or
			// stacks on it.
			return m_MultiLineMode != MultiLineMode.Series;
		}

		internal override ArrayList GetOwnDataSeries()
		{
			ArrayList arr = base.GetOwnDataSeries();
			arr.Add( m_ZValues );
			return arr;
		}

		internal override void TakeDataSeries( DataSeries ds )
		{
			if ( ds.m_DataSeriesMask == DataSeriesMask.ZValues )
				ZValues = ds;
			else
				base.TakeDataSeries( ds );
		}

		/// <summary>
		/// With Z values in use, only as many points are drawn as the Z values can supply.
		/// </summary>
		internal override int GetCategoriesCount()
		{
			int nCount = base.GetCategoriesCount();
			// With 10 values and 6 Z values in use, 6 points are drawn.
			if ( m_bUseZValues )
				nCount = Math.Min( nCount, m_ZValues.Count );
			return nCount;
		}

		internal override object GetMinValue( DimensionType dimType, int nAxisId )
		{
			// The depth range comes from the Z values only while they are in use. Otherwise the
			// base class decides it.
			if ( dimType == DimensionType.ZDimension && m_bUseZValues )
				return m_ZValues.GetMinValueDbl();
			return base.GetMinValue( dimType, nAxisId );
		}

		internal override object GetMaxValue( DimensionType dimType, int nAxisId )
		{
			if ( dimType == DimensionType.ZDimension && m_bUseZValues )
				return m_ZValues.GetMaxValueDbl();
			return base.GetMaxValue( dimType, nAxisId );
		}

		/// <summary>
		/// Stacked lines span their piles, as stacked areas do.
		/// </summary>
		internal override bool GetVerticalRange( ref double dMin, ref double dMax )
		{
			StackGroup group = ( m_LineGroup != null ) ? m_LineGroup.m_StackGroup : null;
			// The base range is used when there is no group, the group does not stack, or the
			// group holds no series.
			if ( group == null || group.m_StackMode == StackMode.None || group.m_arrSeries.Count == 0 )
				return base.GetVerticalRange( ref dMin, ref dMax );
			return group.GetAbsStackRange( ref dMin, ref dMax );
		}

		internal override FillEffect GetSeriesFillEffect()
		{
			return m_LineFillEffect;
		}

		internal override LineProperties GetSeriesBorder()
		{
			return m_LineBorder;
		}

		internal override void PrepareForRender()
		{
			base.PrepareForRender();
			// The spare point is refreshed here too, because GetSegmentPath swaps it in as the
			// current point.
			m_PrevDataPoint.UpdateBackpointers( this );
			m_Segment.UpdateBackpointers( this );
			// The group is rebuilt only when the series belongs to a collection, and otherwise
			// keeps its last state.
			if ( m_SeriesCollection != null )
				m_LineGroup.Rebuild( this, m_SeriesCollection, ref m_nLineIndexInGroup );
		}

		/// <summary>
		/// The points themselves are drawn as markers only.
		/// </summary>
		internal override void RenderDataPoint( SceneGL scene )
		{
		}

		internal override void RenderDataPoint2D( SceneGDI scene )
		{
		}

		internal override void Render( SceneGL scene, RenderPass rp )
		{
			// In 3D, the base drawing comes before the lines.
			base.Render( scene, rp );
			if ( rp == RenderPass.LabelRendering || !BeforeRender( scene ) )
				return;

			// Segment i joins points i - 1 and i, so a series of zero or one point draws no line.
			for ( int i = 1; i < m_nCategoriesCount; i++ )
			{
				Vector[] path = GetSegmentPath( i );
				// A null path means one of the two points has no value, which breaks the line
				// there.
				if ( path == null || !m_Segment.m_LineProps.CanRender() )
					continue;

				// Hit-testing on a segment reports the index of its later point.
				scene.SetEventSink( m_Interactivity, i );
				scene.ActivateLineProperties( m_Segment.m_LineProps );
				for ( int n = 1; n < path.Length; n++ )
				{
					scene.Line.v1 = path[n - 1];
					scene.Line.v2 = path[n];
					scene.Line.RenderBorderOverlap();
				}
			}
		}

		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			if ( rp != RenderPass.LabelRendering && BeforeRender2D( scene ) )
			{
				ViewBase view = m_Chart.m_View;
				for ( int i = 1; i < m_nCategoriesCount; i++ )
				{
					Vector[] path = GetSegmentPath( i );
					if ( path == null || !m_Segment.m_LineProps.CanRender() )
						continue;

					scene.SetEventSink( m_Interactivity, i );
					scene.ActivateLineProperties( m_Segment.m_LineProps, 0 );
					Line line = scene.Line;
					for ( int n = 1; n < path.Length; n++ )
					{
						// The z of each corner is dropped in 2D.
						line.v1 = view.Project( path[n - 1].x, path[n - 1].y );
						line.v2 = view.Project( path[n].x, path[n].y );
						line.Render();
					}
				}
			}

			// markers and labels on top of the line
			base.Render2D( scene, rp );
		}

		/// <summary>
		/// The corners of the segment from the point before the index to the point at it (three
		/// for a step: along, then up or down), with the segment's appearance set; null when
		/// either point has no value.
		/// </summary>
		internal Vector[] GetSegmentPath( int nIndex )
		{
			// The earlier point is computed first into the current object.
			if ( !CalculateDataPoint( nIndex - 1 ) )
				return null;

			// The swap moves the earlier point into m_PrevDataPoint and frees the other object for
			// the later point, with no copying.
			DataPoint prev = m_CurDataPoint;
			m_CurDataPoint = m_PrevDataPoint;
			m_PrevDataPoint = prev;
			if ( !CalculateDataPoint( nIndex ) )
				return null;

			m_Segment.DetermineAppearance( m_PrevDataPoint, m_CurDataPoint );
			// When the segment's appearance gives no line properties, the series border is used.
			if ( m_Segment.m_LineProps == null )
				m_Segment.m_LineProps = m_LineBorder;

			// Each end sits at the top of its point's span (m_fYEnd), at the point's x and z
			// centres.
			Vector v1 = GetLinePoint( m_PrevDataPoint );
			Vector v2 = GetLinePoint( m_CurDataPoint );
			if ( m_LineStyle != LineSeriesStyle.Step )
				return new Vector[] { v1, v2 };

			// A step runs along first and then up or down. For v1 = (1, 5) and v2 = (2, 8), the
			// corner is (2, 5) at v1's depth.
			Vector vCorner = new Vector();
			vCorner.x = v2.x;
			vCorner.y = v1.y;
			vCorner.z = v1.z;
			return new Vector[] { v1, vCorner, v2 };
		}

		private static Vector GetLinePoint( DataPoint point )
		{
			Vector v = new Vector();
			v.x = point.GetXCenter();
			v.y = point.m_fYEnd;
			v.z = point.GetZCenter();
			return v;
		}
	}
}
