/*
 * Extends the scatter series so that each data point becomes a 3D solid. Besides the inherited
 * data, it owns a Z value series and three size series, each tagged with a DataSeriesMask.
 * GetOwnDataSeries lists them after the base series, and TakeDataSeries routes an incoming series
 * back to the matching property by its mask, so both must stay in step with the masks set in the
 * constructor. GetCategoriesCount caps the drawn points at the shortest series, and the Z axis
 * range comes from the Z values only while UseZValues is on. Rendering reads the centre and size
 * of the current data point and draws it with the style's primitive in 3D or its shape in 2D.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A shape series: each point is a solid of the series' style centred on its X, Y and Z
	/// position and sized from its X, Y and Z size values, in model or scale units.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class ShapeSeries : XYScatterSeries
	{
		/// <summary>
		/// Solid used for every point and, through GetShapeFromPointStyle, for the legend mark.
		/// </summary>
		internal PointStyle m_ShapeStyle;
		/// <summary>
		/// When false, the Z values are ignored both for the point count and for the Z axis range.
		/// </summary>
		internal bool m_bUseZValues;
		internal DataSeries m_ZValues;
		internal DataSeries m_XSizes;
		internal DataSeries m_YSizes;
		internal DataSeries m_ZSizes;
		/// <summary>
		/// One unit setting per size series; all three default to model units and are set
		/// independently.
		/// </summary>
		internal MeasurementUnits m_XSizesUnits;
		internal MeasurementUnits m_YSizesUnits;
		internal MeasurementUnits m_ZSizesUnits;
		internal FillEffect m_ShapeFillEffect;
		internal LineProperties m_ShapeBorder;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public ShapeSeries()
		{
			m_ShapeStyle = PointStyle.Bar;
			m_bUseZValues = false;
			// TakeDataSeries switches on the masks given here, so a series carrying any other mask
			// falls through to the base class.
			m_ZValues = new DataSeries( DataSeriesType.Double, "Z Values", DataSeriesMask.ZValues );
			m_XSizes = new DataSeries( DataSeriesType.Double, "X Sizes", DataSeriesMask.XSizes );
			m_YSizes = new DataSeries( DataSeriesType.Double, "Y Sizes", DataSeriesMask.YSizes );
			m_ZSizes = new DataSeries( DataSeriesType.Double, "Z Sizes", DataSeriesMask.ZSizes );
			m_XSizesUnits = MeasurementUnits.Model;
			m_YSizesUnits = MeasurementUnits.Model;
			m_ZSizesUnits = MeasurementUnits.Model;
			m_ShapeFillEffect = new FillEffect( Color.CornflowerBlue );
			m_ShapeBorder = new LineProperties();
		}

		internal override DataPoint CreateDataPoint()
		{
			// Supplies ShapeDataPoint as the point type this series works with.
			return new ShapeDataPoint();
		}

		#region Properties

		[Category( "Options" ), DefaultValue( PointStyle.Bar ), Description( "The solid the shapes are drawn with." )]
		public PointStyle Style
		{
			get { return m_ShapeStyle; }
			set { m_ShapeStyle = value; }
		}

		[Category( "Options" ), DefaultValue( false ), Description( "Specifies whether the Z values give the depth positions." )]
		public bool UseZValues
		{
			get { return m_bUseZValues; }
			set { m_bUseZValues = value; }
		}

		[Category( "Data Series" ), Description( "The Z values of the shapes." )]
		public DataSeries ZValues
		{
			get { return m_ZValues; }
			set
			{
				// Only this setter also calls RebindDataPoint after swapping the series; the size
				// setters just replace.
				DataSeries.ReplaceDataSeries( this, ref m_ZValues, value );
				RebindDataPoint();
			}
		}

		[Category( "Data Series" ), Description( "The widths of the shapes." )]
		public DataSeries XSizes
		{
			get { return m_XSizes; }
			set { DataSeries.ReplaceDataSeries( this, ref m_XSizes, value ); }
		}

		[Category( "Data Series" ), Description( "The heights of the shapes." )]
		public DataSeries YSizes
		{
			get { return m_YSizes; }
			set { DataSeries.ReplaceDataSeries( this, ref m_YSizes, value ); }
		}

		[Category( "Data Series" ), Description( "The depths of the shapes." )]
		public DataSeries ZSizes
		{
			get { return m_ZSizes; }
			set { DataSeries.ReplaceDataSeries( this, ref m_ZSizes, value ); }
		}

		[Category( "Options" ), Description( "Whether the widths are in model or in scale units." )]
		public MeasurementUnits XSizesUnits
		{
			get { return m_XSizesUnits; }
			set { m_XSizesUnits = value; }
		}

		[Category( "Options" ), Description( "Whether the heights are in model or in scale units." )]
		public MeasurementUnits YSizesUnits
		{
			get { return m_YSizesUnits; }
			set { m_YSizesUnits = value; }
		}

		[Category( "Options" ), Description( "Whether the depths are in model or in scale units." )]
		public MeasurementUnits ZSizesUnits
		{
			get { return m_ZSizesUnits; }
			set { m_ZSizesUnits = value; }
		}

		[Category( "Series Appearance" ), Description( "The fill of the shapes." )]
		public FillEffect ShapeFillEffect
		{
			get { return m_ShapeFillEffect; }
			set { m_ShapeFillEffect = value; }
		}

		[Category( "Series Appearance" ), Description( "The border of the shapes." )]
		public LineProperties ShapeBorder
		{
			get { return m_ShapeBorder; }
			set { m_ShapeBorder = value; }
		}

		#endregion

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Shape;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Shape";
		}

		internal override FillEffect GetSeriesFillEffect()
		{
			return m_ShapeFillEffect;
		}

		internal override LineProperties GetSeriesBorder()
		{
			return m_ShapeBorder;
		}

		internal override LegendMarkShape GetLegendMarkShape()
		{
			// The legend mark follows the chosen solid, so changing Style changes the legend too.
			return GetShapeFromPointStyle( m_ShapeStyle );
		}

		internal override int GetCategoriesCount()
		{
			// Example: 10 base points with 8 X sizes, 12 Y sizes and 9 Z sizes give 8; an empty
			// size series gives 0.
			int nCount = Math.Min( base.GetCategoriesCount(), Math.Min( m_XSizes.Count, Math.Min( m_YSizes.Count, m_ZSizes.Count ) ) );
			// Z values limit the count only while they are used; with UseZValues on and 5 Z
			// values, the 8 above drops to 5.
			if ( m_bUseZValues )
				nCount = Math.Min( nCount, m_ZValues.Count );
			return nCount;
		}

		internal override ArrayList GetOwnDataSeries()
		{
			// Base series come first, then Z values, X, Y and Z sizes in that order.
			ArrayList arr = base.GetOwnDataSeries();
			arr.Add( m_ZValues );
			arr.Add( m_XSizes );
			arr.Add( m_YSizes );
			arr.Add( m_ZSizes );
			return arr;
		}

		internal override void TakeDataSeries( DataSeries ds )
		{
			// Goes through the public setters, so ReplaceDataSeries (and RebindDataPoint for Z
			// values) runs as for a user assignment; unhandled masks go to the base class.
			switch ( ds.m_DataSeriesMask )
			{
				case DataSeriesMask.ZValues:
					ZValues = ds;
					break;
				case DataSeriesMask.XSizes:
					XSizes = ds;
					break;
				case DataSeriesMask.YSizes:
					YSizes = ds;
					break;
				case DataSeriesMask.ZSizes:
					ZSizes = ds;
					break;
				default:
					base.TakeDataSeries( ds );
					break;
			}
		}

		internal override object GetMinValue( DimensionType dimType, int nAxisId )
		{
			// The Z range comes from the Z values only when UseZValues is on, and the axis id is
			// not consulted in that case; otherwise the base class decides.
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

		internal override void RenderDataPoint( SceneGL scene )
		{
			// Center and Dimensions are written in place from the current point just before the
			// render call, so they always reflect this point.
			GLAxisParallelPrimitive prim = scene.GetPrimitiveFromPointStyle( m_ShapeStyle );
			m_CurDataPoint.GetCenter( ref prim.Center );
			m_CurDataPoint.GetDimensions( ref prim.Dimensions );
			// Drawn with the point's own fill and line properties, not directly with
			// ShapeFillEffect and ShapeBorder.
			scene.RenderPrimitive( prim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps );
		}

		internal override void RenderDataPoint2D( SceneGDI scene )
		{
			// The 2D path hands the same style to RenderShape2D.
			RenderShape2D( scene, m_ShapeStyle );
		}
	}
}
