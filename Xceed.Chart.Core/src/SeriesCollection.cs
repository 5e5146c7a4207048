using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The series of a chart. Series are added by type; the collection decides which of them the
	/// chart draws together (its tolerance) and gives each its depth slot.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class SeriesCollection : RebindableArrayList
	{
		[NonSerialized]
		internal SeriesTolerance m_SeriesTolerance;
		[NonSerialized]
		internal SeriesType m_ToleratedSeriesType;

		public SeriesCollection()
			: base( typeof( SeriesBase ) )
		{
			m_SeriesTolerance = SeriesTolerance.All;
			m_ToleratedSeriesType = SeriesType.Bar;
		}

		public new SeriesBase this[int nIndex]
		{
			get { return (SeriesBase)base[nIndex]; }
			set { base[nIndex] = value; }
		}

		/// <summary>
		/// Creates a series of the given type, adds it and returns it.
		/// </summary>
		public SeriesBase Add( SeriesType type )
		{
			SeriesBase series = CreateSeries( type );
			Add( series );
			return series;
		}

		internal static SeriesBase CreateSeries( SeriesType type )
		{
			SeriesBase series;
			switch ( type )
			{
				case SeriesType.Bar:
					series = new BarSeries();
					break;
				case SeriesType.Line:
					series = new LineSeries();
					break;
				case SeriesType.Area:
					series = new AreaSeries();
					break;
				case SeriesType.Pie:
					series = new PieSeries();
					break;
				case SeriesType.Point:
					series = new PointSeries();
					break;
				case SeriesType.Bubble:
					series = new BubbleSeries();
					break;
				case SeriesType.Stock:
					series = new StockSeries();
					break;
				case SeriesType.FloatBar:
					series = new FloatBarSeries();
					break;
				case SeriesType.Polar:
					series = new PolarSeries();
					break;
				case SeriesType.Shape:
					series = new ShapeSeries();
					break;
				case SeriesType.GridSurface:
					series = new GridSurfaceSeries();
					break;
				case SeriesType.MeshSurface:
					series = new MeshSurfaceSeries();
					break;
				case SeriesType.Radar:
					series = new RadarSeries();
					break;
				case SeriesType.HighLow:
					series = new HighLowSeries();
					break;
				default:
					throw new ArgumentException( "Series of type " + type.ToString() + " cannot be created", "type" );
			}
			series.CreateNonSerializedObjects();
			return series;
		}

		#region Finding series

		public int GetFirstFromType( SeriesType type )
		{
			return GetNextFromType( type, -1 );
		}

		public int GetNextFromType( SeriesType type, int nIndex )
		{
			for ( int i = nIndex + 1; i < Count; i++ )
			{
				if ( this[i].GetSeriesType() == type )
					return i;
			}
			return -1;
		}

		public int GetFirstDisplayed()
		{
			return GetNextDisplayed( -1 );
		}

		public int GetNextDisplayed( int nIndex )
		{
			for ( int i = nIndex + 1; i < Count; i++ )
			{
				if ( this[i].m_bVisible )
					return i;
			}
			return -1;
		}

		/// <summary>
		/// The number of depth slots the displayed series take.
		/// </summary>
		internal int GetSeriesCount()
		{
			int nSlots = 0;
			for ( int i = GetFirstDisplayed(); i != -1; i = GetNextDisplayed( i ) )
			{
				if ( nSlots == 0 || !SharesPreviousSlot( this[i] ) )
					nSlots++;
			}
			return nSlots;
		}

		/// <summary>
		/// The depth slot of a displayed series; series that stack or cluster with the previous
		/// one share its slot.
		/// </summary>
		internal int GetSeriesIndex( SeriesBase series )
		{
			int nSlot = -1;
			for ( int i = GetFirstDisplayed(); i != -1; i = GetNextDisplayed( i ) )
			{
				if ( nSlot == -1 || !SharesPreviousSlot( this[i] ) )
					nSlot++;
				if ( this[i] == series )
					return nSlot;
			}
			return Math.Max( nSlot, 0 );
		}

		private static bool SharesPreviousSlot( SeriesBase series )
		{
			Series s = series as Series;
			return s != null && s.SharesPreviousSlot();
		}

		#endregion

		#region Tolerance

		/// <summary>
		/// A pie is drawn alone, polar and radar series only with their own kind, and the other
		/// kinds together; the first displayed series decides.
		/// </summary>
		internal void DetermineTolerance()
		{
			m_SeriesTolerance = SeriesTolerance.All;
			int nFirst = GetFirstDisplayed();
			if ( nFirst == -1 )
				return;

			m_ToleratedSeriesType = this[nFirst].GetSeriesType();
			switch ( m_ToleratedSeriesType )
			{
				case SeriesType.Pie:
					m_SeriesTolerance = SeriesTolerance.None;
					break;
				case SeriesType.Polar:
				case SeriesType.Radar:
					m_SeriesTolerance = SeriesTolerance.SelfAlike;
					break;
			}
		}

		private static bool IsExclusiveType( SeriesType type )
		{
			return type == SeriesType.Pie || type == SeriesType.Polar || type == SeriesType.Radar;
		}

		internal SeriesBase GetToleratedSeries()
		{
			int nIndex = GetFirstDisplayed();
			while ( nIndex != -1 && this[nIndex].GetSeriesType() != m_ToleratedSeriesType )
				nIndex = GetNextDisplayed( nIndex );

			return ( nIndex == -1 ) ? null : this[nIndex];
		}

		#endregion

		#region Rendering

		internal void PrepareForRender()
		{
			for ( int i = 0; i < Count; i++ )
				this[i].PrepareForRender();
		}

		internal void Render( SceneGL scene, RenderPass rp )
		{
			for ( int i = GetFirstDisplayed(); i != -1; i = GetNextDisplayed( i ) )
			{
				if ( !IsExclusiveType( this[i].GetSeriesType() ) && this[i].CanRender() )
					this[i].Render( scene, rp );
			}
		}

		/// <summary>
		/// Draws the series of a cartesian chart; all but their data labels stay inside the plot area.
		/// </summary>
		internal void Render2D( SceneGDI scene, RenderPass rp )
		{
			if ( rp != RenderPass.LabelRendering )
			{
				Chart chart = (Chart)GetParent().ConvertTo( typeof( Chart ) );
				scene.SetClip( scene.MapNormRectPoints( chart.m_fBeginX, chart.m_fBeginY, chart.m_fEndX, chart.m_fEndY ) );
			}
			try
			{
				for ( int i = GetFirstDisplayed(); i != -1; i = GetNextDisplayed( i ) )
				{
					if ( !IsExclusiveType( this[i].GetSeriesType() ) && this[i].CanRender() )
						this[i].Render2D( scene, rp );
				}
			}
			finally
			{
				scene.ResetClip();
			}
		}

		/// <summary>
		/// Draws the one exclusive series (a pie); the chart does not prepare the series in this
		/// mode, so it is prepared here.
		/// </summary>
		internal void RenderExclusiveSeries( SceneGL scene, RenderPass rp )
		{
			SeriesBase series = GetToleratedSeries();
			if ( series == null || !series.CanRender() )
				return;
			series.PrepareForRender();
			series.Render( scene, rp );
		}

		internal void RenderExclusiveSeries2D( SceneGDI scene, RenderPass rp )
		{
			SeriesBase series = GetToleratedSeries();
			if ( series == null || !series.CanRender() )
				return;
			series.PrepareForRender();
			series.Render2D( scene, rp );
		}

		internal void RenderToleratedSeries( SceneGL scene, RenderPass rp )
		{
			for ( int i = GetFirstDisplayed(); i != -1; i = GetNextDisplayed( i ) )
			{
				if ( this[i].GetSeriesType() == m_ToleratedSeriesType && this[i].CanRender() )
					this[i].Render( scene, rp );
			}
		}

		internal void RenderToleratedSeries2D( SceneGDI scene, RenderPass rp )
		{
			for ( int i = GetFirstDisplayed(); i != -1; i = GetNextDisplayed( i ) )
			{
				if ( this[i].GetSeriesType() == m_ToleratedSeriesType && this[i].CanRender() )
					this[i].Render2D( scene, rp );
			}
		}

		#endregion
	}
}
