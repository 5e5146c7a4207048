using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Base class of every chart series: its name, visibility, legend and interactivity, the axes
	/// it is displayed on, and the range, legend and render hooks that the chart, its axes and the
	/// legend call.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public abstract class SeriesBase : ICloneable, IRebindable, IRebindableParent
	{
		#region Fields

		internal string m_sName;
		internal bool m_bVisible;
		internal bool m_bInflateMargins;
		internal SeriesLegend m_Legend;
		internal SeriesInteractivity m_Interactivity;
		/// <summary>Ids of the axes the series is displayed on, in the order they were added.</summary>
		internal TypedArrayList m_arrDisplayOnAxes;

		[NonSerialized]
		internal IRebindableParent m_Parent;
		[NonSerialized]
		internal SeriesCollection m_SeriesCollection;
		[NonSerialized]
		internal Chart m_Chart;
		[NonSerialized]
		internal ChartControlBase m_ChartControl;
		[NonSerialized]
		internal Axis m_HorizontalAxis;
		[NonSerialized]
		internal Axis m_VerticalAxis;
		[NonSerialized]
		internal DepthAxis m_DepthAxis;

		#endregion

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected SeriesBase()
		{
			m_sName = "";
			m_bVisible = true;
			m_bInflateMargins = false;
			m_Legend = new SeriesLegend();
			m_Interactivity = new SeriesInteractivity();

			// A new series shows on the primary Y and X axes and on the depth axis.
			m_arrDisplayOnAxes = new TypedArrayList( typeof( int ) );
			m_arrDisplayOnAxes.Add( (int)StandardAxis.PrimaryY );
			m_arrDisplayOnAxes.Add( (int)StandardAxis.PrimaryX );
			m_arrDisplayOnAxes.Add( (int)StandardAxis.Depth );
		}

		#region ICloneable, IRebindable, IRebindableParent

		public object Clone()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			SeriesBase clone = (SeriesBase)replicator.Replicate( this );
			clone.CreateNonSerializedObjects();
			if ( m_Parent != null )
				clone.UpdateBackpointers( m_Parent );
			return clone;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			m_SeriesCollection = (SeriesCollection)parent.ConvertTo( typeof( SeriesCollection ) );
			m_Chart = (Chart)parent.ConvertTo( typeof( Chart ) );
			m_ChartControl = (ChartControlBase)parent.ConvertTo( typeof( ChartControlBase ) );

			// The nested objects (data series, legend, interactivity, labels) find this series
			// through ConvertTo.
			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.UpdateBackpointers( this, this );

			UpdateAxes();
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			m_Parent = null;
			m_SeriesCollection = null;
			m_Chart = null;
			m_ChartControl = null;
			m_HorizontalAxis = null;
			m_VerticalAxis = null;
			m_DepthAxis = null;

			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.ClearBackpointers( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.CreateNonSerializedObjects( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool CanConvertTo( Type parentType )
		{
			if ( parentType.IsInstanceOfType( this ) )
				return true;

			return m_Parent != null && m_Parent.CanConvertTo( parentType );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual object ConvertTo( Type parentType )
		{
			if ( parentType.IsInstanceOfType( this ) )
				return this;

			if ( m_Parent != null && m_Parent.CanConvertTo( parentType ) )
				return m_Parent.ConvertTo( parentType );

			return null;
		}

		#endregion

		#region Properties

		[Category( "General" ), Description( "The name of the series, shown in the legend." )]
		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		[Category( "General" ), DefaultValue( true ), Description( "Shows or hides the series." )]
		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		[Category( "General" ), DefaultValue( false ),
		Description( "Widens the axis ranges so that the marks at the data extremes are not clipped." )]
		public bool InflateMargins
		{
			get { return m_bInflateMargins; }
			set { m_bInflateMargins = value; }
		}

		[Category( "Legend" ), Description( "Controls how the series is shown in the legend." )]
		public SeriesLegend Legend
		{
			get { return m_Legend; }
		}

		#endregion

		#region Axes

		/// <summary>
		/// Shows the series on the given axis or takes it off. A vertical or horizontal axis the
		/// series is displayed on gives its values their coordinates.
		/// </summary>
		public void DisplayOnAxis( int nAxisId, bool bDisplay )
		{
			int nIndex = m_arrDisplayOnAxes.IndexOf( nAxisId );

			if ( bDisplay && nIndex == -1 )
				m_arrDisplayOnAxes.Add( nAxisId );
			else if ( !bDisplay && nIndex != -1 )
				m_arrDisplayOnAxes.RemoveAt( nIndex );

			UpdateAxes();
		}

		public void DisplayOnAxis( StandardAxis axis, bool bDisplay )
		{
			DisplayOnAxis( (int)axis, bDisplay );
		}

		public bool GetDisplayOnAxis( int nAxisId )
		{
			return m_arrDisplayOnAxes.Contains( nAxisId );
		}

		/// <summary>
		/// Picks the axes that map the values: the first vertical and the first horizontal axis the
		/// series is displayed on (the primary ones when it is on none), and the depth axis.
		/// </summary>
		internal void UpdateAxes()
		{
			if ( m_Chart == null || m_Chart.m_Axes == null )
				return;

			AxisCollection axes = m_Chart.m_Axes;
			m_VerticalAxis = null;
			m_HorizontalAxis = null;

			foreach ( int nAxisId in m_arrDisplayOnAxes )
			{
				Axis axis = axes.GetAxis( nAxisId );
				if ( axis == null )
					continue;

				if ( axis.m_AxisOrientation == AxisOrientation.Vertical && m_VerticalAxis == null )
					m_VerticalAxis = axis;
				else if ( axis.m_AxisOrientation == AxisOrientation.Horizontal && m_HorizontalAxis == null )
					m_HorizontalAxis = axis;
			}

			if ( m_VerticalAxis == null )
				m_VerticalAxis = axes.GetAxis( (int)StandardAxis.PrimaryY );
			if ( m_HorizontalAxis == null )
				m_HorizontalAxis = axes.GetAxis( (int)StandardAxis.PrimaryX );
			m_DepthAxis = (DepthAxis)axes.GetAxis( (int)StandardAxis.Depth );
		}

		#endregion

		#region Data series

		/// <summary>
		/// Returns the data series of the series whose masks are in included and not in excluded.
		/// </summary>
		public virtual DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
		{
			return new DataSeriesCollection();
		}

		/// <summary>
		/// Takes the data series of the collection in place of its own, by their masks.
		/// </summary>
		internal virtual void SetDataSeries( DataSeriesCollection col )
		{
		}

		internal static bool IsDataSeriesIncluded( DataSeriesMask included, DataSeriesMask excluded, DataSeriesMask mask )
		{
			return ( included & mask ) != 0 && ( excluded & mask ) == 0;
		}

		#endregion

		#region Range

		internal virtual int GetCategoriesCount()
		{
			return 0;
		}

		internal virtual int GetLevelsCount()
		{
			return 0;
		}

		internal virtual object GetMinValue( DimensionType dimType, int nAxisId )
		{
			return DBNull.Value;
		}

		internal virtual object GetMaxValue( DimensionType dimType, int nAxisId )
		{
			return DBNull.Value;
		}

		/// <summary>
		/// Gives the range of the series in one dimension; false when the series has no value there.
		/// </summary>
		internal bool GetMinMaxValueDbl( DimensionType dimType, int nAxisId, ref double dMin, ref double dMax )
		{
			object oMin = GetMinValue( dimType, nAxisId );
			object oMax = GetMaxValue( dimType, nAxisId );

			if ( oMin == DBNull.Value || oMax == DBNull.Value )
				return false;

			dMin = CommonFunctions.ToDouble( oMin );
			dMax = CommonFunctions.ToDouble( oMax );
			return true;
		}

		/// <summary>
		/// Called when an axis range has no width; a series may widen it.
		/// </summary>
		internal virtual void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
		{
		}

		/// <summary>
		/// Called for each axis the series is on; a series with InflateMargins widens the range by
		/// the size of its marks.
		/// </summary>
		internal virtual void GetInflateMinMax( Axis axis, InflateInfo info )
		{
		}

		#endregion

		#region Type and formatting

		internal abstract SeriesType GetSeriesType();

		internal abstract string GetSeriesTypeStr();

		/// <summary>
		/// Replaces the format commands (&lt;value&gt;, &lt;label&gt; and those of each series type)
		/// by the values at the index. A null format gives an empty string.
		/// </summary>
		internal virtual string GetFormattedString( int nIndex, string sFormat )
		{
			if ( sFormat == null )
				return "";
			return sFormat;
		}

		internal void ReplaceFormatCommandValue( string sCommand, double dValue, ValueFormatting format, ref string sText )
		{
			if ( sText.IndexOf( sCommand ) != -1 )
				sText = sText.Replace( sCommand, format.FormatValue( dValue ) );
		}

		#endregion

		#region Legend

		internal virtual LegendMarkShape GetLegendMarkShape()
		{
			return LegendMarkShape.Rectangle;
		}

		/// <summary>
		/// The legend mark of a point style is its 2D shape, as markers draw it in 2D.
		/// </summary>
		internal static LegendMarkShape GetShapeFromPointStyle( PointStyle style )
		{
			switch ( style )
			{
				case PointStyle.Cylinder:
				case PointStyle.Sphere:
				case PointStyle.Ellipse:
					return LegendMarkShape.Ellipse;
				case PointStyle.Cone:
				case PointStyle.Pyramid:
					return LegendMarkShape.Triangle;
				case PointStyle.InvertedCone:
				case PointStyle.InvertedPyramid:
					return LegendMarkShape.InvertedTriangle;
				case PointStyle.Cross:
					return LegendMarkShape.Cross;
				case PointStyle.DiagonalCross:
					return LegendMarkShape.DiagonalCross;
				case PointStyle.Star:
					return LegendMarkShape.Pentagram;
				default:
					return LegendMarkShape.Rectangle;
			}
		}

		/// <summary>
		/// Adds the legend items of the series in its legend mode.
		/// </summary>
		internal void PopulateLegend()
		{
			switch ( m_Legend.m_Mode )
			{
				case SeriesLegendMode.Series:
					PopulateLegendSeries();
					break;
				case SeriesLegendMode.DataPoints:
					PopulateLegendDataPoints();
					break;
				case SeriesLegendMode.SeriesCustom:
					PopulateLegendSeriesCustom();
					break;
			}
		}

		internal virtual void PopulateLegendSeries()
		{
		}

		internal virtual void PopulateLegendDataPoints()
		{
		}

		internal virtual void PopulateLegendSeriesCustom()
		{
		}

		#endregion

		#region Rendering

		internal virtual bool CanRender()
		{
			return m_bVisible;
		}

		/// <summary>
		/// Brings the cached axes and counts up to date before the chart renders.
		/// </summary>
		internal virtual void PrepareForRender()
		{
			UpdateAxes();
		}

		internal virtual void Render( SceneGL scene, RenderPass rp )
		{
		}

		internal virtual void Render2D( SceneGDI scene, RenderPass rp )
		{
		}

		#endregion
	}
}
