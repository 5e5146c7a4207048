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
	/// A series of data points: values, labels, per-point appearance and interactivity, data
	/// labels, markers and empty points. Each point is calculated and drawn through the series'
	/// data point object.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public abstract class Series : SeriesBase
	{
		#region Fields

		internal DataSeries m_Values;
		internal DataSeries m_Labels;
		internal Appearance m_Appearance;
		internal DataLabels m_DataLabels;
		internal Markers m_Markers;
		internal EmptyDataPointsAppearance m_EDPAppearance;

		/// <summary>The point object that is calculated and drawn for each index in turn.</summary>
		[NonSerialized]
		internal DataPoint m_CurDataPoint;
		[NonSerialized]
		internal int m_nCategoriesCount;

		#endregion

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected Series()
		{
			m_Values = new DataSeries( DataSeriesType.Double, "Values", DataSeriesMask.Values );
			m_Labels = new DataSeries( DataSeriesType.String, "Labels", DataSeriesMask.Labels );
			m_Appearance = new Appearance();
			m_DataLabels = new DataLabels();
			m_DataLabels.m_sFormat = "<value>";
			m_Markers = new Markers();
			m_EDPAppearance = new EmptyDataPointsAppearance();
			m_Legend.m_sFormat = "<label>";
		}

		#region IRebindable

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers( parent );
			if ( m_CurDataPoint != null )
				m_CurDataPoint.UpdateBackpointers( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			if ( m_CurDataPoint == null )
				m_CurDataPoint = CreateDataPoint();
		}

		/// <summary>
		/// The data point object of the series type; null for the types (point, bubble) that set
		/// their own in CreateNonSerializedObjects.
		/// </summary>
		internal virtual DataPoint CreateDataPoint()
		{
			return null;
		}

		#endregion

		#region Properties

		[Category( "Data Series" ), Description( "The values of the data points." )]
		public DataSeries Values
		{
			get { return m_Values; }
			set
			{
				DataSeries.ReplaceDataSeries( this, ref m_Values, value );
				RebindDataPoint();
			}
		}

		[Category( "Data Series" ), Description( "The labels of the data points." )]
		public DataSeries Labels
		{
			get { return m_Labels; }
			set { DataSeries.ReplaceDataSeries( this, ref m_Labels, value ); }
		}

		[Category( "Series Appearance" ), Description( "Controls where the data points take their fill and border from." )]
		public Appearance Appearance
		{
			get { return m_Appearance; }
		}

		[Category( "Labels" ), Description( "Controls the labels of the data points." )]
		public DataLabels DataLabels
		{
			get { return m_DataLabels; }
		}

		[Category( "Series Appearance" ), Description( "Controls the markers shown at the data points." )]
		public Markers Markers
		{
			get { return m_Markers; }
		}

		[Category( "Empty Data Points" ), Description( "Controls how empty data points are displayed." )]
		public EmptyDataPointsAppearance EmptyDataPointsAppearance
		{
			get { return m_EDPAppearance; }
		}

		[Category( "Interactivity" ), Description( "Controls the tooltips, cursors and links of the data points." )]
		public SeriesInteractivity Interactivity
		{
			get { return m_Interactivity; }
		}

		#endregion

		#region Adding data points

		public void Add( double value )
		{
			m_Values.Add( value );
		}

		public void Add( double value, string label )
		{
			m_Values.Add( value );
			m_Labels.Add( label );
		}

		public void Add( double value, string label, FillEffect fillEffect )
		{
			Add( value, label );
			if ( fillEffect != null )
				m_Appearance.FillEffects.Add( fillEffect );
		}

		public void Add( double value, string label, FillEffect fillEffect, LineProperties border )
		{
			Add( value, label, fillEffect );
			if ( border != null )
				m_Appearance.LineProperties.Add( border );
		}

		#endregion

		#region Data series

		public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
		{
			DataSeriesCollection col = base.GetDataSeries( included, excluded, forceAlign );

			// Added without binding them to the collection, so they stay bound to this series.
			foreach ( DataSeries ds in GetOwnDataSeries() )
			{
				if ( IsDataSeriesIncluded( included, excluded, ds.m_DataSeriesMask ) )
					col.AddNoRebind( ds );
			}

			if ( forceAlign && !col.IsAligned() )
				col.Align();

			return col;
		}

		/// <summary>
		/// The data series of the series; each series type adds its own to these.
		/// </summary>
		internal virtual ArrayList GetOwnDataSeries()
		{
			return new ArrayList( new DataSeries[] { m_Values, m_Labels, m_Appearance.m_FillEffects, m_Appearance.m_LineProperties,
				m_Interactivity.m_Tooltips, m_Interactivity.m_Cursors, m_Interactivity.m_URLs,
				m_Interactivity.m_OpenInNewWindow, m_Interactivity.m_CustomMapAreaAttributes } );
		}

		internal override void SetDataSeries( DataSeriesCollection col )
		{
			foreach ( DataSeries ds in col )
				TakeDataSeries( ds );
		}

		/// <summary>
		/// Takes the data series in place of the series' own one of the same mask.
		/// </summary>
		internal virtual void TakeDataSeries( DataSeries ds )
		{
			switch ( ds.m_DataSeriesMask )
			{
				case DataSeriesMask.Values:
					Values = ds;
					break;
				case DataSeriesMask.Labels:
					Labels = ds;
					break;
				case DataSeriesMask.FillEffects:
					m_Appearance.FillEffects = ds;
					break;
				case DataSeriesMask.LineProperties:
					m_Appearance.LineProperties = ds;
					break;
				case DataSeriesMask.Tooltips:
					m_Interactivity.Tooltips = ds;
					break;
				case DataSeriesMask.Cursors:
					m_Interactivity.Cursors = ds;
					break;
				case DataSeriesMask.URLs:
					m_Interactivity.URLs = ds;
					break;
				case DataSeriesMask.OpenInNewWindow:
					m_Interactivity.OpenInNewWindow = ds;
					break;
				case DataSeriesMask.CustomMapAreaAttributes:
					m_Interactivity.CustomMapAreaAttributes = ds;
					break;
			}
		}

		/// <summary>
		/// The data point caches data series of its series; after one is replaced it binds again.
		/// </summary>
		internal void RebindDataPoint()
		{
			if ( m_CurDataPoint != null && m_Parent != null )
				m_CurDataPoint.UpdateBackpointers( this );
		}

		#endregion

		#region Range

		internal override int GetCategoriesCount()
		{
			return m_Values.Count;
		}

		/// <summary>
		/// The depth slot of the series: series that stack or cluster with the one before share
		/// its slot.
		/// </summary>
		internal int GetSeriesIndex()
		{
			if ( m_SeriesCollection == null )
				return 0;
			return m_SeriesCollection.GetSeriesIndex( this );
		}

		/// <summary>
		/// True when the series shares the depth slot of the previous displayed series.
		/// </summary>
		internal virtual bool SharesPreviousSlot()
		{
			return false;
		}

		/// <summary>
		/// Vertically the series spans its vertical range; without X values the points sit on
		/// the categories 0 to Count-1 horizontally; in depth the series sits on its slot.
		/// </summary>
		internal override object GetMinValue( DimensionType dimType, int nAxisId )
		{
			switch ( dimType )
			{
				case DimensionType.YDimension:
					double dMin = 0, dMax = 0;
					return GetVerticalRange( ref dMin, ref dMax ) ? (object)dMin : DBNull.Value;
				case DimensionType.XDimension:
					return ( GetCategoriesCount() > 0 ) ? (object)0.0 : DBNull.Value;
				default:
					return (double)GetSeriesIndex();
			}
		}

		internal override object GetMaxValue( DimensionType dimType, int nAxisId )
		{
			switch ( dimType )
			{
				case DimensionType.YDimension:
					double dMin = 0, dMax = 0;
					return GetVerticalRange( ref dMin, ref dMax ) ? (object)dMax : DBNull.Value;
				case DimensionType.XDimension:
					return ( GetCategoriesCount() > 0 ) ? (object)(double)( GetCategoriesCount() - 1 ) : DBNull.Value;
				default:
					return (double)GetSeriesIndex();
			}
		}

		/// <summary>
		/// The range of the values; false when they have none. Series types that span more (end
		/// values, highs and lows, stacks, the origin) widen it.
		/// </summary>
		internal virtual bool GetVerticalRange( ref double dMin, ref double dMax )
		{
			return GetRange( m_Values, ref dMin, ref dMax );
		}

		internal static bool GetRange( DataSeries ds, ref double dMin, ref double dMax )
		{
			object oMin = ds.GetMinValueDbl();
			object oMax = ds.GetMaxValueDbl();
			if ( oMin == DBNull.Value || oMax == DBNull.Value )
				return false;

			dMin = CommonFunctions.ToDouble( oMin );
			dMax = CommonFunctions.ToDouble( oMax );
			return true;
		}

		/// <summary>
		/// The range of the values taken together with the origin the series rises from.
		/// </summary>
		internal bool GetRangeWithOrigin( bool bUseOrigin, double dOrigin, ref double dMin, ref double dMax )
		{
			if ( !GetRange( m_Values, ref dMin, ref dMax ) )
				return false;

			if ( bUseOrigin )
			{
				dMin = Math.Min( dMin, dOrigin );
				dMax = Math.Max( dMax, dOrigin );
			}
			return true;
		}

		#endregion

		#region Formatting

		/// <summary>
		/// Replaces &lt;value&gt;, &lt;label&gt; and &lt;percent&gt; (of the sum of the absolute
		/// values); the series types add their own commands before calling this.
		/// </summary>
		internal override string GetFormattedString( int nIndex, string sFormat )
		{
			if ( sFormat == null )
				return "";

			string s = sFormat;
			ReplaceFormatCommandSeries( "<value>", m_Values, nIndex, ref s );
			ReplaceFormatCommandSeries( "<label>", m_Labels, nIndex, ref s );

			if ( s.IndexOf( "<percent>" ) != -1 )
			{
				double dTotal = GetAbsTotal();
				double dValue = ( nIndex < m_Values.Count ) ? GetAbsValue( nIndex ) : 0;
				double dPercent = ( dTotal == 0 ) ? 0 : dValue / dTotal;
				s = s.Replace( "<percent>", dPercent.ToString( "P" ) );
			}

			return s;
		}

		/// <summary>
		/// Replaces the command by the formatted value of the data series at the index, or by an
		/// empty string when the data series is shorter.
		/// </summary>
		internal void ReplaceFormatCommandSeries( string sCommand, DataSeries ds, int nIndex, ref string sText )
		{
			if ( sText.IndexOf( sCommand ) == -1 )
				return;

			string sValue = ( nIndex >= 0 && nIndex < ds.Count ) ? ds.GetFormattedValue( nIndex ) : "";
			sText = sText.Replace( sCommand, sValue );
		}

		internal double GetAbsValue( int nIndex )
		{
			object o = m_Values.GetValueForIndex( nIndex );
			return ( o == DBNull.Value ) ? 0 : Math.Abs( CommonFunctions.ToDouble( o ) );
		}

		internal double GetAbsTotal()
		{
			double dTotal = 0;
			for ( int i = 0; i < m_Values.Count; i++ )
				dTotal += GetAbsValue( i );
			return dTotal;
		}

		#endregion

		#region Legend

		/// <summary>
		/// The fill and border that stand for the whole series, in the legend and for points in
		/// the series appearance mode.
		/// </summary>
		internal virtual FillEffect GetSeriesFillEffect()
		{
			return m_Appearance.m_DefaultFillEffect;
		}

		internal virtual LineProperties GetSeriesBorder()
		{
			return m_Appearance.m_DefaultLineProps;
		}

		internal override void PopulateLegendSeries()
		{
			LegendDataItem item = new LegendDataItem( m_sName, GetLegendMarkShape(), GetSeriesBorder(), GetSeriesFillEffect() );
			m_Chart.m_Legend.Data.Items.AddEx( item );
		}

		/// <summary>
		/// One legend item per data point, its text the legend format at that point, its mark
		/// the fill and border the point is drawn with.
		/// </summary>
		internal override void PopulateLegendDataPoints()
		{
			if ( m_CurDataPoint == null )
				CreateNonSerializedObjects();
			m_CurDataPoint.UpdateBackpointers( this );

			int nCount = GetCategoriesCount();
			for ( int i = 0; i < nCount; i++ )
			{
				m_CurDataPoint.m_nIndex = i;
				m_CurDataPoint.CheckForEmptyDP();
				m_CurDataPoint.DetermineAppearance();
				LineProperties border = ( m_CurDataPoint.m_LineProps != null ) ? m_CurDataPoint.m_LineProps : GetSeriesBorder();
				FillEffect fill = ( m_CurDataPoint.m_FillEffect != null ) ? m_CurDataPoint.m_FillEffect : GetSeriesFillEffect();
				LegendDataItem item = new LegendDataItem( GetFormattedString( i, m_Legend.m_sFormat ), GetLegendMarkShape(), border, fill );
				m_Chart.m_Legend.Data.Items.AddEx( item );
			}
		}

		#endregion

		#region Rendering

		internal override void PrepareForRender()
		{
			base.PrepareForRender();
			if ( m_CurDataPoint == null )
				CreateNonSerializedObjects();
			m_CurDataPoint.UpdateBackpointers( this );
			m_nCategoriesCount = GetCategoriesCount();
		}

		/// <summary>
		/// Called once before the points are drawn; false skips the series.
		/// </summary>
		internal virtual bool BeforeRender( SceneGL scene )
		{
			return m_nCategoriesCount > 0;
		}

		internal virtual bool BeforeRender2D( SceneGDI scene )
		{
			return m_nCategoriesCount > 0;
		}

		/// <summary>
		/// Sets up the data point at the index; false when it has no value to draw.
		/// </summary>
		internal bool CalculateDataPoint( int nIndex )
		{
			m_CurDataPoint.m_nIndex = nIndex;
			m_CurDataPoint.CheckForEmptyDP();
			if ( !m_CurDataPoint.CanProduceValidValues() )
				return false;

			m_CurDataPoint.Calculate();
			m_CurDataPoint.DetermineAppearance();
			if ( m_CurDataPoint.m_FillEffect == null )
				m_CurDataPoint.m_FillEffect = GetSeriesFillEffect();
			if ( m_CurDataPoint.m_LineProps == null )
				m_CurDataPoint.m_LineProps = GetSeriesBorder();
			return true;
		}

		internal override void Render( SceneGL scene, RenderPass rp )
		{
			if ( !BeforeRender( scene ) )
				return;

			for ( int i = 0; i < m_nCategoriesCount; i++ )
			{
				if ( !CalculateDataPoint( i ) )
					continue;

				scene.SetEventSink( m_Interactivity, i );
				if ( rp == RenderPass.LabelRendering )
				{
					RenderDataLabel( scene );
				}
				else
				{
					RenderDataPoint( scene );
					RenderMarker( scene );
				}
			}
		}

		/// <summary>
		/// Draws the current data point as a box spanning its begin and end coordinates.
		/// </summary>
		internal virtual void RenderDataPoint( SceneGL scene )
		{
			GLAxisParallelPrimitive prim = scene.GetPrimitiveFromPointStyle( PointStyle.Bar );
			m_CurDataPoint.GetCenter( ref prim.Center );
			m_CurDataPoint.GetDimensions( ref prim.Dimensions );
			scene.RenderPrimitive( prim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps );
		}

		internal void RenderMarker( SceneGL scene )
		{
			Markers markers = ( m_CurDataPoint.m_bIsEmptyDP && m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker )
				? m_EDPAppearance.m_Markers : m_Markers;
			if ( !markers.m_bVisible )
				return;

			Vector vecCenter = new Vector();
			vecCenter.x = m_CurDataPoint.GetXCenter();
			vecCenter.y = m_CurDataPoint.m_fYEnd;
			vecCenter.z = m_CurDataPoint.GetZCenter();
			GLAxisParallelPrimitive prim = (GLAxisParallelPrimitive)markers.GetMarkerPrimitive( scene, vecCenter, m_CurDataPoint.GetMarkerDepth() );
			scene.RenderPrimitive( prim, markers.m_FillEffect, markers.m_Border );
		}

		/// <summary>
		/// Draws the label of the current data point, with its arrow, where the label mode asks for one.
		/// </summary>
		internal void RenderDataLabel( SceneGL scene )
		{
			int nIndex = m_CurDataPoint.m_nIndex;
			if ( !m_DataLabels.MustDrawAtIndex( nIndex ) || !m_CurDataPoint.CanRenderDataLabel() )
				return;

			Vector vBegin = m_CurDataPoint.GetLabelBeginVector();
			Vector vEnd = m_CurDataPoint.GetLabelEndVector();
			if ( m_DataLabels.m_fArrowLength > 0 && m_DataLabels.m_ArrowLine.CanRender() )
			{
				scene.ActivateLineProperties( m_DataLabels.m_ArrowLine );
				scene.Line.v1 = vBegin;
				scene.Line.v2 = vEnd;
				scene.Line.RenderBorderOverlap();
			}

			m_DataLabels.m_Text.Render( scene, m_Chart.m_View, vEnd, GetFormattedString( nIndex, m_DataLabels.m_sFormat ) );
		}

		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			if ( !BeforeRender2D( scene ) )
				return;

			for ( int i = 0; i < m_nCategoriesCount; i++ )
			{
				if ( !CalculateDataPoint( i ) )
					continue;
				RenderCurrentDataPoint2D( scene, rp );
			}
		}

		internal void RenderCurrentDataPoint2D( SceneGDI scene, RenderPass rp )
		{
			scene.SetEventSink( m_Interactivity, m_CurDataPoint.m_nIndex );
			if ( rp == RenderPass.LabelRendering )
			{
				RenderDataLabel2D( scene );
				return;
			}

			RenderDataPoint2D( scene );

			if ( m_Markers.m_bVisible )
			{
				ShapeBase marker = m_Markers.GetMarkerPrimitive2D( scene );
				marker.m_Rect = GetRect2D( scene, m_CurDataPoint.GetXCenter(), m_CurDataPoint.m_fYEnd, m_Markers.m_fWidth, m_Markers.m_fHeight );
				scene.ActivateFillEffect( m_Markers.m_FillEffect );
				scene.ActivateLineProperties( m_Markers.m_Border, 0 );
				marker.Render();
			}
		}

		/// <summary>
		/// Draws the current data point as the rectangle of its begin and end coordinates.
		/// </summary>
		internal virtual void RenderDataPoint2D( SceneGDI scene )
		{
			scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
			scene.ActivateLineProperties( m_CurDataPoint.m_LineProps, 0 );
			scene.Rectangle.m_Rect = scene.MapNormRectPoints( m_CurDataPoint.m_fXBegin, m_CurDataPoint.m_fYBegin,
				m_CurDataPoint.m_fXEnd, m_CurDataPoint.m_fYEnd );
			scene.Rectangle.Render();
		}

		internal void RenderDataLabel2D( SceneGDI scene )
		{
			int nIndex = m_CurDataPoint.m_nIndex;
			if ( !m_DataLabels.MustDrawAtIndex( nIndex ) || !m_CurDataPoint.CanRenderDataLabel() )
				return;

			Vector vBegin = m_CurDataPoint.GetLabelBeginVector();
			Vector vEnd = m_CurDataPoint.GetLabelEndVector();
			ViewBase view = m_Chart.m_View;
			if ( m_DataLabels.m_fArrowLength > 0 && m_DataLabels.m_ArrowLine.CanRender() )
			{
				scene.ActivateLineProperties( m_DataLabels.m_ArrowLine, 0 );
				Line line = scene.Line;
				line.v1 = view.Project( vBegin.x, vBegin.y );
				line.v2 = view.Project( vEnd.x, vEnd.y );
				line.Render();
			}

			m_DataLabels.m_Text.Render2D( scene, view.Project( vEnd.x, vEnd.y ), GetFormattedString( nIndex, m_DataLabels.m_sFormat ) );
		}

		/// <summary>
		/// The device rectangle of a mark of the given model size centred on a model point.
		/// </summary>
		internal static RectangleF GetRect2D( SceneGDI scene, float fX, float fY, float fWidth, float fHeight )
		{
			return scene.MapNormRectPoints( fX - fWidth / 2, fY - fHeight / 2, fX + fWidth / 2, fY + fHeight / 2 );
		}

		#endregion
	}
}
