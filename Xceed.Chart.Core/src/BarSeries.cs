/*
 * Bar series: holds the bar options and appearance and rebuilds its BarGroup before each render,
 * which sets the cluster the series falls in and its index within that cluster. GetVerticalRange
 * uses that cluster. A stacking cluster supplies the stacked minimum and maximum, and otherwise
 * the series' own values, widened by the origin, give the range. CreateNonSerializedObjects has to
 * run before PrepareForRender so that the group exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A bar series. Bars of several series stand side by side, cluster or stack according to
	/// their MultiBarMode; each bar rises from the origin (or from the smallest value).
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class BarSeries : Series
	{
		internal MultiBarMode m_MultiBarMode;
		internal int m_nWidthPercent;
		internal int m_nDepthPercent;
		internal int m_nGapPercent;
		internal bool m_bUseOrigin;
		internal double m_dOrigin;
		internal FillEffect m_BarFillEffect;
		internal LineProperties m_BarBorder;

		/// <summary>
		/// Not serialized; CreateNonSerializedObjects recreates it and PrepareForRender rebuilds it
		/// each time.
		/// </summary>
		[NonSerialized]
		internal BarGroup m_BarGroup;
		/// <summary>
		/// An index into m_BarGroup.m_arrClusters written by Rebuild; GetStackGroup checks its
		/// range before using it.
		/// </summary>
		[NonSerialized]
		internal int m_nBarCluster;
		/// <summary>
		/// The series' position inside its cluster, also written by Rebuild.
		/// </summary>
		[NonSerialized]
		internal int m_nBarIndexInCluster;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public BarSeries()
		{
			// These defaults match the DefaultValue attributes on the properties.
			m_MultiBarMode = MultiBarMode.Series;
			m_nWidthPercent = 70;
			m_nDepthPercent = 50;
			m_nGapPercent = 25;
			m_bUseOrigin = true;
			m_dOrigin = 0;
			m_BarFillEffect = new FillEffect( Color.DarkOrange );
			m_BarBorder = new LineProperties();
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			if ( m_BarGroup == null )
				m_BarGroup = new BarGroup();
		}

		internal override DataPoint CreateDataPoint()
		{
			return new BarDataPoint();
		}

		#region Properties

		[Category( "Options" ), DefaultValue( MultiBarMode.Series ),
		Description( "Whether the bars stand in their own row, cluster or stack with the bar series before." )]
		public MultiBarMode MultiBarMode
		{
			get { return m_MultiBarMode; }
			set { m_MultiBarMode = value; }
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

		[Category( "Options" ), DefaultValue( 25 ), Description( "The gap between clustered bars in percent of their width." )]
		public int GapPercent
		{
			get { return m_nGapPercent; }
			set { m_nGapPercent = value; }
		}

		[Category( "Options" ), DefaultValue( true ), Description( "Whether the bars rise from the origin value." )]
		public bool UseOrigin
		{
			get { return m_bUseOrigin; }
			set { m_bUseOrigin = value; }
		}

		[Category( "Options" ), DefaultValue( 0.0 ), Description( "The value the bars rise from." )]
		public double Origin
		{
			get { return m_dOrigin; }
			set { m_dOrigin = value; }
		}

		[Category( "Series Appearance" ), Description( "The fill of the bars." )]
		public FillEffect BarFillEffect
		{
			get { return m_BarFillEffect; }
			set { m_BarFillEffect = value; }
		}

		[Category( "Series Appearance" ), Description( "The border of the bars." )]
		public LineProperties BarBorder
		{
			get { return m_BarBorder; }
			set { m_BarBorder = value; }
		}

		#endregion

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Bar;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Bar";
		}

		internal override bool SharesPreviousSlot()
		{
			// Any mode other than Series places the bars in the slot of the bar series before.
			return m_MultiBarMode != MultiBarMode.Series;
		}

		internal override FillEffect GetSeriesFillEffect()
		{
			return m_BarFillEffect;
		}

		internal override LineProperties GetSeriesBorder()
		{
			return m_BarBorder;
		}

		internal override void PrepareForRender()
		{
			base.PrepareForRender();
			// Without a series collection the group is not rebuilt, and the cluster indices keep
			// their last values.
			if ( m_SeriesCollection != null )
				m_BarGroup.Rebuild( this, m_SeriesCollection, ref m_nBarCluster, ref m_nBarIndexInCluster );
		}

		/// <summary>
		/// The stack of the bar's cluster, or null when the bar does not stack.
		/// </summary>
		private StackGroup GetStackGroup()
		{
			// A missing group, or a cluster index that is negative or past the last cluster, gives
			// null, so the series' own range is used.
			if ( m_BarGroup == null || m_nBarCluster < 0 || m_nBarCluster >= m_BarGroup.GetClusterCount() )
				return null;

			// Clusters are stored as StackGroup objects in an untyped list, which is why the cast
			// is needed.
			StackGroup group = (StackGroup)m_BarGroup.m_arrClusters[m_nBarCluster];
			// A cluster whose stack mode is None counts as not stacking.
			return ( group.m_StackMode == StackMode.None ) ? null : group;
		}

		/// <summary>
		/// Vertically, stacked bars span their piles (0 to 1 when stacked in percent) and other
		/// bars their values together with the origin.
		/// </summary>
		internal override bool GetVerticalRange( ref double dMin, ref double dMax )
		{
			StackGroup group = GetStackGroup();
			if ( group != null )
				return group.GetStackedMinMax( ref dMin, ref dMax );

			return GetRangeWithOrigin( m_bUseOrigin, m_dOrigin, ref dMin, ref dMax );
		}
	}
}
