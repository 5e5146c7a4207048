using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A series whose points may take their horizontal position from X values instead of their
	/// category index. Point, bubble, line, area, stock and shape series build on it.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public abstract class XYScatterSeries : Series
	{
		internal DataSeries m_XValues;
		internal bool m_bUseXValues;
		[NonSerialized]
		private Markers m_PointMarks;

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected XYScatterSeries()
		{
			m_XValues = new DataSeries( DataSeriesType.Double, "X Values", DataSeriesMask.XValues );
			m_bUseXValues = false;
		}

		#region Properties

		[Category( "Options" ), DefaultValue( false ),
		Description( "Specifies whether the X values give the horizontal positions of the points." )]
		public bool UseXValues
		{
			get { return m_bUseXValues; }
			set { m_bUseXValues = value; }
		}

		[Category( "Data Series" ), Description( "The X values of the data points." )]
		public DataSeries XValues
		{
			get { return m_XValues; }
			set
			{
				DataSeries.ReplaceDataSeries( this, ref m_XValues, value );
				RebindDataPoint();
			}
		}

		#endregion

		#region Data series

		internal override ArrayList GetOwnDataSeries()
		{
			ArrayList arr = base.GetOwnDataSeries();
			arr.Add( m_XValues );
			return arr;
		}

		internal override void TakeDataSeries( DataSeries ds )
		{
			switch ( ds.m_DataSeriesMask )
			{
				case DataSeriesMask.XValues:
					XValues = ds;
					break;
				default:
					base.TakeDataSeries( ds );
					break;
			}
		}

		#endregion

		#region Range and formatting

		/// <summary>
		/// With X values in use, only as many points are drawn as both series can supply.
		/// </summary>
		internal override int GetCategoriesCount()
		{
			int nCount = base.GetCategoriesCount();
			if ( m_bUseXValues )
				nCount = Math.Min( nCount, m_XValues.Count );
			return nCount;
		}

		internal override object GetMinValue( DimensionType dimType, int nAxisId )
		{
			if ( dimType == DimensionType.XDimension && m_bUseXValues )
				return m_XValues.GetMinValueDbl();
			return base.GetMinValue( dimType, nAxisId );
		}

		internal override object GetMaxValue( DimensionType dimType, int nAxisId )
		{
			if ( dimType == DimensionType.XDimension && m_bUseXValues )
				return m_XValues.GetMaxValueDbl();
			return base.GetMaxValue( dimType, nAxisId );
		}

		internal override string GetFormattedString( int nIndex, string sFormat )
		{
			if ( sFormat == null )
				return "";

			string s = sFormat;
			ReplaceFormatCommandSeries( "<xvalue>", m_XValues, nIndex, ref s );
			return base.GetFormattedString( nIndex, s );
		}

		#endregion

		#region Rendering

		/// <summary>
		/// Draws the points in the order the series compares their indices (bubbles: the largest
		/// first), or in index order when it does not compare them.
		/// </summary>
		internal void RenderDataPointsSorted2D( SceneGDI scene, RenderPass rp )
		{
			if ( !BeforeRender2D( scene ) )
				return;

			ArrayList arrIndices = new ArrayList();
			for ( int i = 0; i < m_nCategoriesCount; i++ )
				arrIndices.Add( i );

			IComparer comparer = this as IComparer;
			if ( comparer != null )
				arrIndices.Sort( comparer );

			foreach ( int nIndex in arrIndices )
			{
				if ( CalculateDataPoint( nIndex ) )
					RenderCurrentDataPoint2D( scene, rp );
			}
		}

		/// <summary>
		/// Point and bubble marks are drawn with the 2D shape of their point style, within the
		/// extent that their data point gives them.
		/// </summary>
		internal override void RenderDataPoint2D( SceneGDI scene )
		{
			if ( this is BubbleSeries )
				RenderShape2D( scene, ( (BubbleSeries)this ).m_BubbleStyle );
			else if ( this is PointSeries )
				RenderShape2D( scene, ( (PointSeries)this ).m_PointStyle );
			else
				base.RenderDataPoint2D( scene );
		}

		/// <summary>
		/// Draws the 2D shape of the style over the extent of the current data point.
		/// </summary>
		internal void RenderShape2D( SceneGDI scene, PointStyle style )
		{
			ShapeBase shape = GetShape2D( scene, style );
			scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
			scene.ActivateLineProperties( m_CurDataPoint.m_LineProps, 0 );
			shape.m_Rect = scene.MapNormRectPoints( m_CurDataPoint.m_fXBegin, m_CurDataPoint.m_fYBegin,
				m_CurDataPoint.m_fXEnd, m_CurDataPoint.m_fYEnd );
			shape.Render();
		}

		/// <summary>
		/// The 2D shape of a point style is the one a marker of that style is drawn with.
		/// </summary>
		internal ShapeBase GetShape2D( SceneGDI scene, PointStyle style )
		{
			if ( m_PointMarks == null )
				m_PointMarks = new Markers();
			m_PointMarks.m_Style = style;
			return m_PointMarks.GetMarkerPrimitive2D( scene );
		}

		#endregion
	}
}
