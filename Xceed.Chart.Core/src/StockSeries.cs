/*
 * Extends the scatter series with high, low and close series, while the inherited Values series
 * holds the open values under the name "Open". Each extra series carries its own DataSeriesMask.
 * GetOwnDataSeries appends them after the base series and TakeDataSeries routes incoming ones back
 * by that mask, so the two must match. GetCategoriesCount stops at the shortest of the four
 * series, and GetVerticalRange spans lows to highs. Rendering reads the current point as a
 * StockDataPoint and draws a high-low line first, then the open-close body: a GL bar primitive in
 * 3D, or a projected line and a rectangle in 2D.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A stock series: each point has an open (Values), high, low and close value and is drawn
	/// as a candle between open and close on a high-low line; rising candles take the up
	/// appearance, falling ones the down appearance.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class StockSeries : XYScatterSeries
	{
		internal DataSeries m_HighValues;
		internal DataSeries m_LowValues;
		internal DataSeries m_CloseValues;
		internal CandleStyle m_CandleStyle;
		internal float m_fCandleWidth;
		internal int m_nCandleDepthPercent;
		internal FillEffect m_UpFillEffect;
		internal FillEffect m_DownFillEffect;
		internal LineProperties m_UpLineProps;
		internal LineProperties m_DownLineProps;
		internal LineProperties m_HighLowLineProps;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public StockSeries()
		{
			// Renames the inherited series rather than adding one, so open values are the base
			// Values and are handled by the base class's data series methods.
			m_Values.Name = "Open";
			m_HighValues = new DataSeries( DataSeriesType.Double, "High", DataSeriesMask.HighValues );
			m_LowValues = new DataSeries( DataSeriesType.Double, "Low", DataSeriesMask.LowValues );
			m_CloseValues = new DataSeries( DataSeriesType.Double, "Close", DataSeriesMask.CloseValues );
			m_CandleStyle = CandleStyle.Bar;
			m_fCandleWidth = 2.5f;
			m_nCandleDepthPercent = 50;
			m_UpFillEffect = new FillEffect( Color.White );
			m_DownFillEffect = new FillEffect( Color.Black );
			m_UpLineProps = new LineProperties();
			m_DownLineProps = new LineProperties();
			m_HighLowLineProps = new LineProperties();
		}

		internal override DataPoint CreateDataPoint()
		{
			// Both render methods cast the current point to StockDataPoint, so the points of this
			// series must be of this type.
			return new StockDataPoint();
		}

		#region Properties

		[Category( "Data Series" ), Description( "The open values." )]
		public DataSeries OpenValues
		{
			// Alias of Values, so assignments go through the base property rather than through
			// ReplaceDataSeries here.
			get { return Values; }
			set { Values = value; }
		}

		[Category( "Data Series" ), Description( "The high values." )]
		public DataSeries HighValues
		{
			get { return m_HighValues; }
			set { DataSeries.ReplaceDataSeries( this, ref m_HighValues, value ); }
		}

		[Category( "Data Series" ), Description( "The low values." )]
		public DataSeries LowValues
		{
			get { return m_LowValues; }
			set { DataSeries.ReplaceDataSeries( this, ref m_LowValues, value ); }
		}

		[Category( "Data Series" ), Description( "The close values." )]
		public DataSeries CloseValues
		{
			get { return m_CloseValues; }
			set { DataSeries.ReplaceDataSeries( this, ref m_CloseValues, value ); }
		}

		[Category( "Options" ), DefaultValue( CandleStyle.Bar ), Description( "Draws the candles as boxes or as sticks." )]
		public CandleStyle CandleStyle
		{
			get { return m_CandleStyle; }
			set { m_CandleStyle = value; }
		}

		[Category( "Options" ), DefaultValue( 2.5f ), Description( "The width of the candles." )]
		public float CandleWidth
		{
			get { return m_fCandleWidth; }
			set { m_fCandleWidth = value; }
		}

		[Category( "Options" ), DefaultValue( 50 ), Description( "The depth of the candles in percent of their row." )]
		public int CandleDepthPercent
		{
			get { return m_nCandleDepthPercent; }
			set { m_nCandleDepthPercent = value; }
		}

		[Category( "Series Appearance" ), Description( "The fill of rising candles." )]
		public FillEffect UpFillEffect
		{
			get { return m_UpFillEffect; }
			set { m_UpFillEffect = value; }
		}

		[Category( "Series Appearance" ), Description( "The fill of falling candles." )]
		public FillEffect DownFillEffect
		{
			get { return m_DownFillEffect; }
			set { m_DownFillEffect = value; }
		}

		[Category( "Series Appearance" ), Description( "The border of rising candles." )]
		public LineProperties UpLineProperties
		{
			get { return m_UpLineProps; }
			set { m_UpLineProps = value; }
		}

		[Category( "Series Appearance" ), Description( "The border of falling candles." )]
		public LineProperties DownLineProperties
		{
			get { return m_DownLineProps; }
			set { m_DownLineProps = value; }
		}

		[Category( "Series Appearance" ), Description( "The line from the low to the high value." )]
		public LineProperties HighLowLineProperties
		{
			get { return m_HighLowLineProps; }
			set { m_HighLowLineProps = value; }
		}

		#endregion

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Stock;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Stock";
		}

		internal override FillEffect GetSeriesFillEffect()
		{
			// Series-level fill and border queries report the up appearance; the down appearance
			// is never returned here.
			return m_UpFillEffect;
		}

		internal override LineProperties GetSeriesBorder()
		{
			return m_UpLineProps;
		}

		internal override int GetCategoriesCount()
		{
			// Example: 20 opens, 20 highs, 18 lows and 19 closes give 18 points; any empty series
			// gives 0.
			int nCount = Math.Min( base.GetCategoriesCount(), m_HighValues.Count );
			return Math.Min( nCount, Math.Min( m_LowValues.Count, m_CloseValues.Count ) );
		}

		internal override ArrayList GetOwnDataSeries()
		{
			ArrayList arr = base.GetOwnDataSeries();
			arr.Add( m_HighValues );
			arr.Add( m_LowValues );
			arr.Add( m_CloseValues );
			return arr;
		}

		internal override void TakeDataSeries( DataSeries ds )
		{
			// Open values carry the base mask and reach the base class through the default branch.
			switch ( ds.m_DataSeriesMask )
			{
				case DataSeriesMask.HighValues:
					HighValues = ds;
					break;
				case DataSeriesMask.LowValues:
					LowValues = ds;
					break;
				case DataSeriesMask.CloseValues:
					CloseValues = ds;
					break;
				default:
					base.TakeDataSeries( ds );
					break;
			}
		}

		/// <summary>
		/// Vertically the series spans its lows to its highs.
		/// </summary>
		internal override bool GetVerticalRange( ref double dMin, ref double dMax )
		{
			// dUnused absorbs the unwanted end of each range: the minimum comes from the lows, the
			// maximum from the highs. Because of &&, a failed low range returns false without
			// touching dMax. Example: lows 10 to 15 and highs 18 to 25 give 10 to 25. Open and
			// close values are not consulted.
			double dUnused = 0;
			return GetRange( m_LowValues, ref dMin, ref dUnused ) && GetRange( m_HighValues, ref dUnused, ref dMax );
		}

		#region Rendering

		/// <summary>
		/// The high-low line, then the candle from open to close.
		/// </summary>
		internal override void RenderDataPoint( SceneGL scene )
		{
			StockDataPoint point = (StockDataPoint)m_CurDataPoint;
			float fX = point.GetXCenter();
			float fZ = point.GetZCenter();

			// The high-low line is drawn first, at the point's X and Z centre, and the body
			// afterwards.
			scene.ActivateLineProperties( m_HighLowLineProps );
			scene.Line.v1.SetXYZ( fX, point.m_fLowY, fZ );
			scene.Line.v2.SetXYZ( fX, point.m_fHighY, fZ );
			scene.Line.RenderBorderOverlap();

			GLAxisParallelPrimitive prim = scene.GetPrimitiveFromPointStyle( PointStyle.Bar );
			// The body is centred halfway between open and close, and Abs keeps its height
			// positive for falling points. Example: open 0.6 and close 0.4 give centre 0.5 and
			// height 0.2; equal open and close give zero height.
			prim.Center.SetXYZ( fX, ( point.m_fOpenY + point.m_fCloseY ) / 2, fZ );
			prim.Dimensions.SetXYZ( point.GetAbsXSize(), Math.Abs( point.m_fCloseY - point.m_fOpenY ), point.GetAbsZSize() );
			scene.RenderPrimitive( prim, point.m_FillEffect, point.m_LineProps );
		}

		internal override void RenderDataPoint2D( SceneGDI scene )
		{
			StockDataPoint point = (StockDataPoint)m_CurDataPoint;
			ViewBase view = m_Chart.m_View;
			float fX = point.GetXCenter();

			// In 2D, both line ends are projected through the chart view before drawing.
			scene.ActivateLineProperties( m_HighLowLineProps, 0 );
			Line line = scene.Line;
			line.v1 = view.Project( fX, point.m_fLowY );
			line.v2 = view.Project( fX, point.m_fHighY );
			line.Render();

			// The point's fill and border are activated before the rectangle is rendered with
			// them.
			scene.ActivateFillEffect( point.m_FillEffect );
			scene.ActivateLineProperties( point.m_LineProps, 0 );
			// Min and Max order the open and close edges, so the rectangle is built the same way
			// whether the point rises or falls; its X extent is m_fXBegin to m_fXEnd.
			scene.Rectangle.m_Rect = scene.MapNormRectPoints( point.m_fXBegin, Math.Min( point.m_fOpenY, point.m_fCloseY ),
				point.m_fXEnd, Math.Max( point.m_fOpenY, point.m_fCloseY ) );
			scene.Rectangle.Render();
		}

		#endregion
	}
}
