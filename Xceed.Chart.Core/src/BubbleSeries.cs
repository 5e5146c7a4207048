/*
 * A scatter series that draws each point as a bubble whose size comes from a third data series
 * kept in step with the Y and X values. Before each 3D or 2D render, CalculateBubbleScale sets a
 * factor that maps the range of the size data onto the range between MinSize and MaxSize, and
 * stores it in non-serialized fields. The 3D path gives the cached primitive for the bubble style
 * equal dimensions from the current BubbleDataPoint. Compare orders point indexes by size, largest
 * first. Axis margins are widened by the larger configured size.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.ComponentModel;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
#pragma warning disable 1591

	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	[Serializable]
	public class BubbleSeries : XYScatterSeries, System.Collections.IComparer
	{

	#region Properties & Collections

		// public
		internal PointStyle m_BubbleStyle;
		/// <summary>
		/// Configured bubble size bounds; either may be the larger, since every use takes the max
		/// and min of the two.
		/// </summary>
		internal float m_fMinSize;
		internal float m_fMaxSize;
		internal FillEffect m_BubbleFillEffect;
		internal LineProperties m_BubbleBorder;
		internal DataSeries m_Sizes;

		// local data
		[NonSerialized]
		internal double m_dBubbleScale;
		/// <summary>
		/// MinSize and MaxSize put in order so that max &gt;= min; CalculateBubbleScale sets them
		/// again before each render, so they are not serialized.
		/// </summary>
		[NonSerialized]
		internal float m_fRealMaxSize;
		[NonSerialized]
		internal float m_fRealMinSize;
		/// <summary>
		/// Smallest and largest values found in Sizes; both stay zero when the series has no
		/// minimum or maximum value.
		/// </summary>
		[NonSerialized]
		internal double m_dVirtMinSize;
		[NonSerialized]
		internal double m_dVirtMaxSize;

	#endregion

	#region Constructor

		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public BubbleSeries() : base()
		{
			m_BubbleStyle = PointStyle.Ellipse;
			m_fMinSize = 2.5f;
			m_fMaxSize = 12.5f;
			// The BubbleSizes mask is what GetDataSeries and SetDataSeries use to pick this series
			// out of a collection.
			m_Sizes = new DataSeries(DataSeriesType.Double, "Bubble Size", DataSeriesMask.BubbleSizes );
			m_BubbleBorder = new LineProperties();
			m_BubbleFillEffect = new FillEffect();
			m_BubbleFillEffect.SetSolidColor( Color.Red );
		}

	#endregion

	#region Events

		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();

			if( m_CurDataPoint == null )
			{
				// RenderDataPoint casts m_CurDataPoint to BubbleDataPoint.
				m_CurDataPoint = new BubbleDataPoint();
			}
		}

		/// <summary>
		/// Arguments are point indexes boxed as int. The order is descending by size, with DBNull
		/// sizes after all real values: sizes 3 and 7 give Compare(i3, i7) = 1, so the 7 bubble
		/// sorts first.
		/// </summary>
		public int Compare(object objA, object objB)
		{
			object valueA = m_Sizes.GetValueForIndex((int) objA );
			object valueB = m_Sizes.GetValueForIndex((int) objB );

			if( valueA == System.DBNull.Value )
			{
				if( valueB == System.DBNull.Value )
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}
			else
			{
				if( valueB == System.DBNull.Value )
				{
					return -1;
				}
				double dValA = CommonFunctions.ToDouble( valueA );
				double dValB = CommonFunctions.ToDouble( valueB );
				if( dValA < dValB )
				{
					return 1;
				}
				if( dValA > dValB )
				{
					return -1;
				}
				return 0;
			}
		}

	#endregion

	#region Xml Properties

		[DescriptionAttribute("Controls the bubble style."),
		CategoryAttribute("Options"),
		DefaultValueAttribute(PointStyle.Ellipse)]
		public PointStyle BubbleStyle
		{
			get
			{
				return m_BubbleStyle;
			}
			set
			{
				m_BubbleStyle = value;
			}
		}

		[DescriptionAttribute("Controls the minimal bubble size."),
		CategoryAttribute("Options"),
		DefaultValueAttribute(2.5f)]
		public System.Single MinSize
		{
			get
			{
				return m_fMinSize;
			}
			set
			{
				m_fMinSize = value;
			}
		}

		[DescriptionAttribute("Controls the maximal bubble size."),
		CategoryAttribute("Options"),
		DefaultValueAttribute(12.5f)]
		public System.Single MaxSize
		{
			get
			{
				return m_fMaxSize;
			}
			set
			{
				m_fMaxSize = value;
			}
		}

		[DescriptionAttribute("Controls the fill effects applied on the bubbles."),
		CategoryAttribute("Series Appearance")]
		public FillEffect BubbleFillEffect
		{
			get
			{
				return m_BubbleFillEffect;
			}
			set
			{
				m_BubbleFillEffect = value;
			}
		}

		[DescriptionAttribute("Controls the line properties applied on the bubble borders."),
		CategoryAttribute("Series Appearance")]
		public LineProperties BubbleBorder
		{
			get
			{
				return m_BubbleBorder;
			}
			set
			{
				m_BubbleBorder = value;
			}
		}

		[DescriptionAttribute("Gives you access to the data series containing the bubble sizes"),
		CategoryAttribute("Data Series")]
		public DataSeries Sizes
		{
			get
			{
				return m_Sizes;
			}
			set
			{
				DataSeries.ReplaceDataSeries( this, ref m_Sizes, value );

				ReflectorReplicator rep = new ReflectorReplicator();
				rep.UpdateBackpointers( this, this );
			}
		}

	#endregion

	#region Methods

		public void AddBubble( double y, double x, double size )
		{
			// Each overload appends to the parallel series, so index i refers to the same point in
			// Values, XValues and Sizes.
			m_Values.Add( y );
			m_XValues.Add( x );
			m_Sizes.Add( size );
		}

		public void AddBubble(double y, double x, double size, System.String label)
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_Sizes.Add( size );
			m_Labels.Add( label );
		}

		public void AddBubble(double y, double x, double size, System.String label, FillEffect bubbleFE )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_Sizes.Add( size );
			m_Labels.Add( label );

			// A null fill effect adds no entry to the per-point appearance list.
			if((object)bubbleFE != null)
			{
				m_Appearance.FillEffects.Add( bubbleFE );
			}
		}

		public void AddBubble(double y, double x, double size, System.String label, FillEffect bubbleFE, LineProperties bubbleBorder)
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_Sizes.Add( size );
			m_Labels.Add( label );

			if((object)bubbleFE != null)
			{
				m_Appearance.FillEffects.Add( bubbleFE );
			}

			if((object)bubbleBorder != null)
			{
				m_Appearance.LineProperties.Add( bubbleBorder );
			}
		}

		public override DataSeriesCollection GetDataSeries(DataSeriesMask included, DataSeriesMask excluded, bool forceAlign)
		{
			DataSeriesCollection dsc = base.GetDataSeries( included, excluded, forceAlign );

			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.BubbleSizes ) )
			{
				dsc.Add( Sizes );
			}
			// Alignment happens only when the caller forces it and the collection is not already
			// aligned.
			if( !dsc.IsAligned() )
			{
				if( forceAlign )
					dsc.Align();
			}

			return dsc;
		}

		internal override String GetSeriesTypeStr()
		{
			return "Bubble";
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Bubble;
		}

		internal override String GetFormattedString(int index, String sFormatString)
		{
			if (sFormatString == null)
				return "";

			String s = sFormatString;
			// The <size> token is replaced first, and then the base class handles the remaining
			// tokens in the partly formatted string.
			ReplaceFormatCommandSeries( "<size>", m_Sizes, index, ref s );
			s = base.GetFormattedString( index, s );
			return s;
		}

		internal override void GetInflateMinMax(Axis axis, InflateInfo info)
		{
			if( !m_bInflateMargins )
			{
				return;
			}
			info.Reset();
			// Uses the larger configured size, so margins fit the biggest bubble even when MinSize
			// exceeds MaxSize.
			float fMax = ( m_fMaxSize > m_fMinSize ) ? m_fMaxSize : m_fMinSize;
			info.InflateWithSizeWidth( axis, fMax );
			info.InflateWithSizeHeight( axis, fMax );
			info.InflateWithSizeDepth( axis, fMax );
		}

		internal override void GetEqualMinMaxInflate(ref double rMin, ref double rMax)
		{
			// When an axis range collapses to one value, it is widened by one each way; for
			// example, 5..5 becomes 4..6.
			rMin = rMin-1;
			rMax = rMax+1;
		}

	#endregion

	#region 3D Render Methods

		internal override void PopulateLegendSeries()
		{
			LegendDataItem di = new LegendDataItem( this.m_sName, this.GetLegendMarkShape(), this.m_BubbleBorder, this.m_BubbleFillEffect );
			m_Chart.m_Legend.Data.Items.AddEx( di );
		}

		internal override LegendMarkShape GetLegendMarkShape()
		{
			return XYScatterSeries.GetShapeFromPointStyle( m_BubbleStyle );
		}

		internal override void SetDataSeries(DataSeriesCollection col)
		{
			base.SetDataSeries (col);

			foreach( DataSeries ds in col )
			{
				switch( ds.m_DataSeriesMask  )
				{
					case DataSeriesMask.BubbleSizes:
						// Assigning through the Sizes property runs its replacement logic instead
						// of setting the field directly.
						Sizes = ds;
						break;
				}
			}
		}

		internal override bool BeforeRender(SceneGL scene)
		{
			if( !base.BeforeRender (scene) )
				return false;

			// The scale fields are not serialized, so they are rebuilt here from the current size
			// data before every 3D render.
			CalculateBubbleScale();

			// The primitive is looked up once per render and reused for each point by
			// RenderDataPoint.
			scene.m_CacheAxisParallelPrim = scene.GetPrimitiveFromPointStyle( m_BubbleStyle );
			return true;
		}

		internal override void RenderDataPoint(SceneGL scene)
		{
			GLAxisParallelPrimitive prim = scene.m_CacheAxisParallelPrim;
			m_CurDataPoint.GetCenter( ref prim.Center );
			float fBubbleSize = ((BubbleDataPoint)m_CurDataPoint).GetBubbleSize();
			// The same size on all three axes keeps the bubble uniform in every dimension.
			prim.Dimensions.x = fBubbleSize;
			prim.Dimensions.y = fBubbleSize;
			prim.Dimensions.z = fBubbleSize;
			scene.RenderPrimitive( prim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps );
		}

	#endregion

	#region 2D Render Methods

		internal override bool BeforeRender2D(SceneGDI scene)
		{
			if( !base.BeforeRender2D( scene ) )
				return false;
			// The 2D path needs the same scale, so it is computed here as well.
			CalculateBubbleScale();
			return true;
		}

		internal override void Render2D(SceneGDI scene, RenderPass rp)
		{
			RenderDataPointsSorted2D( scene, rp );
		}

	#endregion

	#region Local Functions

		/// <summary>
		/// Maps data sizes to drawn sizes. For example, MinSize 2.5 and MaxSize 12.5 with sizes
		/// from 10 to 30 give a scale of (12.5-2.5)/(30-10) = 0.5. Abs keeps the factor positive.
		/// </summary>
		internal void CalculateBubbleScale()
		{
			m_fRealMaxSize = ( m_fMaxSize > m_fMinSize ) ? m_fMaxSize : m_fMinSize;
			m_fRealMinSize = ( m_fMaxSize < m_fMinSize ) ? m_fMaxSize : m_fMinSize;

			// Reset first so a series with no size data leaves zeros instead of values from a
			// previous render.
			m_dVirtMinSize = (double) 0;
			m_dVirtMaxSize = (double) 0;
			m_dBubbleScale = (double) 0;

			object oData = m_Sizes.GetMinValueDbl();
			// If there is no minimum or no maximum, the method returns with the scale still zero.
			if( (object)oData == System.DBNull.Value )
			{
				return;
			}
			object oBaseData = m_Sizes.GetMaxValueDbl();
			if( (object)oBaseData == System.DBNull.Value )
			{
				return;
			}
			
			m_dVirtMinSize = CommonFunctions.ToDouble( oData );
			m_dVirtMaxSize = CommonFunctions.ToDouble( oBaseData );

			// All sizes equal would divide by zero, so the scale is left at zero in that case.
			if( m_dVirtMaxSize == m_dVirtMinSize )
			{
				m_dBubbleScale = (double) 0;
			}
			else
			{
				m_dBubbleScale = Math.Abs( (m_fRealMaxSize-m_fRealMinSize)/(m_dVirtMaxSize - m_dVirtMinSize) );
			}
		}

	#endregion

	};

#pragma warning restore 1591
}
