using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The PointSeries class provides a simple point based plot that can be used to convey individual values.
	/// It maps to a Point series in the ChartControl.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class PointSeries : XYScatterSeries
	{
		#region Protected Data Members
		/// <summary>The rendered point type.</summary>
		internal PointStyle m_PointStyle;
		/// <summary>The point size.</summary>
		internal float m_fSize;
		/// <summary>Level of sphere detail.</summary>
		internal LevelOfDetail m_SphereDetail;
		/// <summary>Control to use z values.</summary>
		internal bool m_bUseZValues;
		/// <summary>Array of point Z Values.</summary>
		internal DataSeries m_ZValues;
		/// <summary>The fill effect for the points.</summary>
		internal Xceed.Chart.Standard.FillEffect m_PointFillEffect;
		/// <summary>The border properties for the points.</summary>
		internal Xceed.Chart.Standard.LineProperties m_PointBorder;
		#endregion

		/// <summary>
		/// Initializes a new instance of the PointSeries class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public PointSeries()
			: base()
		{
			m_PointStyle = PointStyle.Bar;
			m_fSize = 4.0f;
			m_SphereDetail = LevelOfDetail.Highest;

            // The Z series always exists, even when UseZValues is false, so the AddPoint overloads
            // and GetDataSeries can use it without a null check.
            m_ZValues = new DataSeries( DataSeriesType.Double, "Z Value", DataSeriesMask.ZValues );

			m_PointBorder = new Xceed.Chart.Standard.LineProperties( );
			m_PointFillEffect = new Xceed.Chart.Standard.FillEffect( );
			// Red is the default solid fill for markers and for the legend entry.
			m_PointFillEffect.SetSolidColor( Color.Red );
		}

		#region Non-Serialized Properties
		/// <summary>This methods create all objects that are not serialized.</summary>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public override void CreateNonSerializedObjects( )
		{
			base.CreateNonSerializedObjects( );
			// Set only when missing, so a data point already created by the base class or an
			// earlier call is kept.
			if ( m_CurDataPoint == null )
				m_CurDataPoint = new Xceed.Chart.Core.PointDataPoint( );

		}
		#endregion

		#region Properties
		/// <summary>Controls the point style.</summary>
		[ Category( "Options" ), 
		DefaultValue( PointStyle.Bar ), 
		Description( "Controls the point style." ) ] 
		public Xceed.Chart.Core.PointStyle PointStyle
		{
			get
			{
				return m_PointStyle;
			}
			set
			{
				m_PointStyle = value;
			}
		}
		/// <summary>Controls the size of the value point marks.</summary>
		[ Description( "Controls the size of the value point marks." ),
		DefaultValue( 4.0f ), 
		Category( "Options" ) ]
		public float Size
		{
			get
			{
				return m_fSize;
			}
			set
			{
				m_fSize = value; 
			}
		}
		/// <summary>Controls the level of detail of spheres.</summary>
		[ Category( "Options" ),
		DefaultValue( LevelOfDetail.Highest ),
		Description( "Controls the level of detail of spheres." ) ]
		public LevelOfDetail SphereDetail
		{
			get
			{
				return m_SphereDetail;
			}
			set
			{
				m_SphereDetail = value;
			}
		}
		/// <summary>Specifies whether custom Z positions should be used.</summary>
		[ Category( "Options" ), 
		DefaultValue( false ), 
		Description( "Specifies whether custom Z positions should be used." ) ] 
		public bool UseZValues
		{
			get
			{
				return m_bUseZValues;
			}
			set
			{
				m_bUseZValues = value;
			}		
		}
		/// <summary>z values data series.</summary>
		[Category("Data Series")]
		[Description("z values data series.")]
		public Xceed.Chart.Core.DataSeries ZValues
		{
			get{ return m_ZValues; }
    		set
			{
				// Swapping the Z series leaves child objects pointing at the old owner, so back
				// pointers are updated after the replacement.
				DataSeries.ReplaceDataSeries( this, ref m_ZValues, value );

                Xceed.Chart.Utilities.ReflectorReplicator rep = new Xceed.Chart.Utilities.ReflectorReplicator();
                rep.UpdateBackpointers( this, this );
			}
		}
		/// <summary>Controls the fill effects applied on the points</summary>
		[ Category( "Series Appearance" ), 
		Description( "Controls the fill effects applied on the points" ) ]
		public Xceed.Chart.Standard.FillEffect PointFillEffect
		{
			get
			{
				return m_PointFillEffect;
			}
			set
			{
				m_PointFillEffect = value;
			}
		}
		/// <summary>Controls the line properties applied on the point borders</summary>
		[ Category( "Series Appearance" ), 
		Description( "Controls the line properties applied on the point borders" ) ]
		public Xceed.Chart.Standard.LineProperties PointBorder
		{
			get
			{
				return m_PointBorder;
			}
			set
			{
				m_PointBorder = value;
			}
		}
		#endregion

		#region Helper methods
        /// <summary>
        /// Adds a point to the series.
        /// </summary>
        /// <param name="y">The y value of the added point.</param>
        /// <param name="x">The x value of the added point.</param>
        /// <param name="z">The z value of the added point.</param>
        public void AddPoint( double y, double x, double z )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
            m_ZValues.Add(z);
		}

		/// <summary>
        /// Adds a point to the series.
        /// </summary>
		/// <param name="y">The y value of the added point.</param>
        /// <param name="x">The x value of the added point.</param>
        /// <param name="z">The z value of the added point.</param>
		/// <param name="label">The label value of the added point.</param>
		public void AddPoint( double y, double x, double z, string label )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
            m_ZValues.Add(z);
            m_Labels.Add(label);
		}

		/// <summary>
		/// Adds a point to the series and applies a point specific fill effect on the point.
		/// </summary>
		/// <param name="y">The y value of the added point.</param>
        /// <param name="x">The x value of the added point.</param>
        /// <param name="z">The z value of the added point.</param>
        /// <param name="label">The label value of the added point.</param>
        /// <param name="pointFE">The FillEffect to be applied to the point.</param>
		public void AddPoint( double y, double x, double z, string label, Xceed.Chart.Standard.FillEffect pointFE )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
            m_ZValues.Add(z);
            m_Labels.Add(label);

			// A null fill effect adds nothing, so the per-point fill list can fall out of step
			// with the point index.
			if ( pointFE != null )
				m_Appearance.FillEffects.Add( pointFE );
		}
        
		/// <summary>
		/// Adds a point to the series and applies a point specific fill effect and border line properties.
		/// </summary>
		/// <param name="y">The y value of the added point.</param>
        /// <param name="x">The x value of the added point.</param>
        /// <param name="z">The z value of the added point.</param>
        /// <param name="label">The label value of the added point.</param>
        /// <param name="pointFE">The FillEffect to be applied to the point.</param>
		/// <param name="pointBorder">The point specific border line properties.</param>
		public void AddPoint( double y, double x, double z, string label, Xceed.Chart.Standard.FillEffect pointFE, Xceed.Chart.Standard.LineProperties pointBorder )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
            m_ZValues.Add(z);
            m_Labels.Add(label);

			if ( pointFE != null )
				m_Appearance.FillEffects.Add( pointFE );
			// A null border adds nothing, so this list may end up shorter than the number of
			// points, as with the fill list.
			if ( pointBorder != null )
				m_Appearance.LineProperties.Add( pointBorder );
		}
        #endregion

		#region SeriesBase Methods Overrides
        /// <summary>
        /// Returns the data series of the series selected by the given masks.
        /// </summary>
        public override DataSeriesCollection GetDataSeries(DataSeriesMask included, DataSeriesMask excluded, bool forceAlign)
		{
            // The base collection is extended with Z values when the masks select them. Alignment
            // is checked only after the add, so the Z series is aligned too.
            DataSeriesCollection dataseries = base.GetDataSeries(included, excluded, forceAlign);

            if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.ZValues))
                dataseries.Add(ZValues);

            // auto-align data series if requested
			if ( !dataseries.IsAligned( ) )
				if ( forceAlign )
					dataseries.Align( );
			
			return dataseries;
		}
		#endregion

		#region Chart Components' Methods Overrides (VC++ compilable)
		internal override string GetSeriesTypeStr( )
		{
			return "Point";
		}

		internal override SeriesType GetSeriesType( )
		{
			return SeriesType.Point;
		}

		/// <summary>
		/// Expands &lt;zvalue&gt; before the base class handles the remaining format commands. A
		/// null format yields an empty string.
		/// </summary>
		internal override string GetFormattedString( int index, string sFormatString )
		{
			if ( sFormatString == null )
				return "";

			string retString = sFormatString;
			ReplaceFormatCommandSeries( "<zvalue>", m_ZValues, index, ref retString );
			retString = base.GetFormattedString( index, retString );
			return retString;
		}

        /// <summary>
        /// The Z range comes from the Z values only when UseZValues is set. Otherwise it is pinned
        /// to 0, so all markers sit in one depth plane.
        /// </summary>
        internal override object GetMinValue(Xceed.Chart.Core.DimensionType DimType, int nAxisId)
		{
			if ( DimType == DimensionType.ZDimension )
				return ( UseZValues ) ? (object)ZValues.GetMinValueDbl() : (object)0;

			return base.GetMinValue( DimType, nAxisId );
		}

		internal override object GetMaxValue( DimensionType DimType, int nAxisId)
		{
			if ( DimType == DimensionType.ZDimension )
				return ( UseZValues ) ? (object)ZValues.GetMaxValueDbl() : (object)0;

			return base.GetMaxValue( DimType, nAxisId );
		}

		/// <summary>
		/// Widens the axis range by the marker size in width, height and depth so that markers at
		/// the data extremes are not clipped. When m_bInflateMargins is false, info is left
		/// untouched.
		/// </summary>
		internal override void GetInflateMinMax( Xceed.Chart.Core.Axis axis, InflateInfo info )
		{
			if ( !m_bInflateMargins )
				return; 
		
			info.Reset( );

			info.InflateWithSizeWidth( axis, m_fSize );
			info.InflateWithSizeHeight( axis, m_fSize );
			info.InflateWithSizeDepth( axis, m_fSize );
		}

		/// <summary>
		/// When the minimum equals the maximum, the range is widened by one on each side so the
		/// axis has a nonzero span. For example, a single value of 5 gives a range of 4 to 6.
		/// </summary>
		internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
		{
			rMin = rMin - 1;
			rMax = rMax + 1;
		}

		/// <summary>
		/// The legend entry uses the series-wide border and fill, not the per-point ones, and its
		/// shape follows PointStyle.
		/// </summary>
		internal override void PopulateLegendSeries( )
		{
			Xceed.Chart.Core.LegendDataItem item = new LegendDataItem( m_sName, 
				GetLegendMarkShape( ), m_PointBorder, m_PointFillEffect );
			m_Chart.m_Legend.Data.Items.AddEx( item );
		}

		internal override Xceed.Chart.Core.LegendMarkShape GetLegendMarkShape( )
		{
			return SeriesBase.GetShapeFromPointStyle( m_PointStyle );
		}
		
		/// <summary>
		/// With Z values in use, only as many points are drawn as all data series can supply. For
		/// example, 10 Y/X values and 7 Z values give 7 categories.
		/// </summary>
		internal override int GetCategoriesCount( )
		{
			int commonCount = base.GetCategoriesCount( );
			if ( m_bUseZValues )
				commonCount = Math.Min( commonCount, ZValues.Count );

			return commonCount;
		}

		internal override void SetDataSeries(Xceed.Chart.Core.DataSeriesCollection col)
		{
			base.SetDataSeries(col);

			// Picks out the series tagged with the ZValues mask and routes it through the ZValues
			// setter so back pointers are refreshed. If several match, the last one wins.
			foreach(DataSeries ds in col)
			{
				if ( ds.m_DataSeriesMask == DataSeriesMask.ZValues )
					ZValues = ds;
			}

		}
		#endregion

		#region 3D Rendering Methods
		/// <summary>
		/// This metod is called before rendering on the given scene.
		/// </summary>
		internal override bool BeforeRender( SceneGL scene )
		{
			if ( !base.BeforeRender( scene ) )
				return false;

			// Fetch the appropriate primitive to be used as the "point mark"
			scene.m_CacheAxisParallelPrim = scene.GetPrimitiveFromPointStyle( m_PointStyle );
			// GetPrimitiveFromPointStyle picks the sphere first, and the switch below may replace
			// it with a lower-detail one. LevelOfDetail.Highest has no case here, so it keeps the
			// primitive that GetPrimitiveFromPointStyle returned.
			if ( m_PointStyle == PointStyle.Sphere )
			{
				switch ( m_SphereDetail )
				{
					case LevelOfDetail.Low:
						scene.m_CacheAxisParallelPrim = scene.Sphere1;
						break;
					case LevelOfDetail.Medium:
						scene.m_CacheAxisParallelPrim = scene.Sphere2;
						break;
					case LevelOfDetail.High:
						scene.m_CacheAxisParallelPrim = scene.Sphere3;
						break;
				}
			}

			return true;
		}

		/// <summary>
		/// Draws the current data point with the primitive picked in BeforeRender, so BeforeRender
		/// must run first on the same scene. The primitive is shared, and its center and dimensions
		/// are overwritten for every point.
		/// </summary>
		internal override void RenderDataPoint( SceneGL scene )
		{
			GLAxisParallelPrimitive pAxisPrim;
			pAxisPrim = scene.m_CacheAxisParallelPrim;
			
			m_CurDataPoint.GetCenter( ref pAxisPrim.Center );
			pAxisPrim.Dimensions.x = m_fSize;
			pAxisPrim.Dimensions.y = m_fSize;
			pAxisPrim.Dimensions.z = m_fSize;
		
			scene.RenderPrimitive( pAxisPrim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps );
		}
		#endregion
	}
}
