/*
 * Area series: holds the area options and appearance, joins an AreaGroup before each render, and
 * draws every pair of neighbouring categories as a filled band. Render and Render2D step i from 1
 * up to the category count, and CalculateBand loads point i-1 into m_PrevDataPoint and point i
 * into m_CurDataPoint by swapping the two objects. The 3D path then draws a front quad and a top
 * quad from them, and the 2D path draws a projected polygon. CreateNonSerializedObjects has to run
 * before PrepareForRender, which uses m_PrevDataPoint and m_AreaGroup without checking for null.
 */
using System;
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
	/// An area series: the band between consecutive points and the origin (or the stack below,
	/// according to its MultiAreaMode) is filled.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class AreaSeries : XYScatterSeries
	{
		internal MultiAreaMode m_MultiAreaMode;
		internal int m_nDepthPercent;
		internal bool m_bUseOrigin;
		internal double m_dOrigin;
		internal FillEffect m_AreaFillEffect;
		internal LineProperties m_AreaBorder;

		/// <summary>
		/// Not serialized; CreateNonSerializedObjects recreates it and PrepareForRender rebuilds it
		/// each time.
		/// </summary>
		[NonSerialized]
		internal AreaGroup m_AreaGroup;
		/// <summary>
		/// Written by m_AreaGroup.Rebuild through its ref argument.
		/// </summary>
		[NonSerialized]
		internal int m_nAreaIndexInGroup;
		/// <summary>
		/// The second point object, which CalculateBand swaps with m_CurDataPoint.
		/// </summary>
		[NonSerialized]
		internal DataPoint m_PrevDataPoint;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public AreaSeries()
		{
			// These defaults match the DefaultValue attributes on the properties, so the designer
			// sees them as unchanged.
			m_MultiAreaMode = MultiAreaMode.Series;
			m_nDepthPercent = 50;
			m_bUseOrigin = true;
			m_dOrigin = 0;
			m_AreaFillEffect = new FillEffect( Color.MediumSeaGreen );
			m_AreaBorder = new LineProperties();
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			// The null checks keep objects that already exist when this method runs again.
			if ( m_AreaGroup == null )
				m_AreaGroup = new AreaGroup();
			if ( m_PrevDataPoint == null )
				m_PrevDataPoint = CreateDataPoint();
		}

		internal override DataPoint CreateDataPoint()
		{
			return new AreaDataPoint();
		}

		#region Properties

		[Category( "Options" ), DefaultValue( MultiAreaMode.Series ),
		Description( "Whether the area stands in its own row or stacks on the area series before." )]
		public MultiAreaMode MultiAreaMode
		{
			get { return m_MultiAreaMode; }
			set { m_MultiAreaMode = value; }
		}

		[Category( "Options" ), DefaultValue( 50 ), Description( "The depth of the area in percent of its row." )]
		public int DepthPercent
		{
			get { return m_nDepthPercent; }
			set { m_nDepthPercent = value; }
		}

		[Category( "Options" ), DefaultValue( true ), Description( "Whether the area reaches down to the origin value." )]
		public bool UseOrigin
		{
			get { return m_bUseOrigin; }
			set { m_bUseOrigin = value; }
		}

		[Category( "Options" ), DefaultValue( 0.0 ), Description( "The value the area reaches down to." )]
		public double Origin
		{
			get { return m_dOrigin; }
			set { m_dOrigin = value; }
		}

		[Category( "Series Appearance" ), Description( "The fill of the area." )]
		public FillEffect AreaFillEffect
		{
			get { return m_AreaFillEffect; }
			set { m_AreaFillEffect = value; }
		}

		[Category( "Series Appearance" ), Description( "The border of the area." )]
		public LineProperties AreaBorder
		{
			get { return m_AreaBorder; }
			set { m_AreaBorder = value; }
		}

		#endregion

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Area;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Area";
		}

		internal override bool SharesPreviousSlot()
		{
			// Any mode other than Series puts the area in the slot of the series before it.
			return m_MultiAreaMode != MultiAreaMode.Series;
		}

		internal override FillEffect GetSeriesFillEffect()
		{
			return m_AreaFillEffect;
		}

		internal override LineProperties GetSeriesBorder()
		{
			return m_AreaBorder;
		}

		internal override void PrepareForRender()
		{
			base.PrepareForRender();
			// The second point object is bound to this series before CalculateBand swaps it into
			// use.
			m_PrevDataPoint.UpdateBackpointers( this );
			// Without a series collection the group is not rebuilt and keeps whatever state it
			// had.
			if ( m_SeriesCollection != null )
				m_AreaGroup.Rebuild( this, m_SeriesCollection, ref m_nAreaIndexInGroup );
		}

		/// <summary>
		/// Vertically, a stacked area spans 0 to the highest pile of absolute values (0 to 1 in
		/// percent mode); an area alone spans its values and the origin.
		/// </summary>
		internal override bool GetVerticalRange( ref double dMin, ref double dMax )
		{
			// The series' own range, widened by the origin, is used when there is no group, the
			// group does not stack, or its series list is empty.
			StackGroup group = ( m_AreaGroup != null ) ? m_AreaGroup.m_StackGroup : null;
			if ( group == null || group.m_StackMode == StackMode.None || group.m_arrSeries.Count == 0 )
				return GetRangeWithOrigin( m_bUseOrigin, m_dOrigin, ref dMin, ref dMax );

			return group.GetAbsStackRange( ref dMin, ref dMax );
		}

		#region Rendering

		/// <summary>
		/// The band between two points is drawn as its front face and its top face.
		/// </summary>
		internal override void RenderDataPoint( SceneGL scene )
		{
		}

		internal override void RenderDataPoint2D( SceneGDI scene )
		{
		}

		internal override void Render( SceneGL scene, RenderPass rp )
		{
			base.Render( scene, rp );
			// The base series renders first on every pass; the bands are skipped on the label pass
			// or when BeforeRender fails.
			if ( rp == RenderPass.LabelRendering || !BeforeRender( scene ) )
				return;

			GLQuad quad = scene.Quad2S;
			// Starts at 1 because each band needs the point before it; 4 categories give bands
			// 0–1, 1–2 and 2–3, and fewer than 2 categories draw nothing.
			for ( int i = 1; i < m_nCategoriesCount; i++ )
			{
				// A band with no value at either end is skipped, which leaves a gap.
				if ( !CalculateBand( i ) )
					continue;

				DataPoint p1 = m_PrevDataPoint;
				DataPoint p2 = m_CurDataPoint;
				scene.SetEventSink( m_Interactivity, i );
				// The fill and line of the band come from its left point, p1.
				scene.ActivateFillEffect( p1.m_FillEffect );
				scene.ActivateLineProperties( p1.m_LineProps );

				// front face
				quad.v1.SetXYZ( p1.GetXCenter(), p1.m_fYBegin, p1.m_fZBegin );
				// The front face lies in the plane of ZBegin and runs from YBegin up to YEnd at
				// both x centers.
				quad.v2.SetXYZ( p2.GetXCenter(), p2.m_fYBegin, p2.m_fZBegin );
				quad.v3.SetXYZ( p2.GetXCenter(), p2.m_fYEnd, p2.m_fZBegin );
				quad.v4.SetXYZ( p1.GetXCenter(), p1.m_fYEnd, p1.m_fZBegin );
				RenderQuad( quad, rp );

				// top face
				quad.v1.SetXYZ( p1.GetXCenter(), p1.m_fYEnd, p1.m_fZBegin );
				// The top face lies at the height of YEnd and runs in depth from ZBegin to ZEnd.
				quad.v2.SetXYZ( p2.GetXCenter(), p2.m_fYEnd, p2.m_fZBegin );
				quad.v3.SetXYZ( p2.GetXCenter(), p2.m_fYEnd, p2.m_fZEnd );
				quad.v4.SetXYZ( p1.GetXCenter(), p1.m_fYEnd, p1.m_fZEnd );
				RenderQuad( quad, rp );
			}
		}

		private static void RenderQuad( GLQuad quad, RenderPass rp )
		{
			// The line pass draws only the quad's border, and every other pass fills it.
			if ( rp == RenderPass.LineRendering )
				quad.RenderBorder();
			else
				quad.Render();
		}

		/// <summary>
		/// In 2D the band between two points, from their values down to their base, is filled,
		/// then its border is drawn.
		/// </summary>
		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			// The bands are drawn before base.Render2D, so whatever the base series draws lands on
			// top of them.
			if ( rp != RenderPass.LabelRendering && BeforeRender2D( scene ) )
			{
				ViewBase view = m_Chart.m_View;
				for ( int i = 1; i < m_nCategoriesCount; i++ )
				{
					if ( !CalculateBand( i ) )
						continue;

					DataPoint p1 = m_PrevDataPoint;
					DataPoint p2 = m_CurDataPoint;
					// The outline runs along the top of p1 to p2, then back along their bases,
					// which closes the polygon.
					PointF[] points = new PointF[] { view.Project( p1.GetXCenter(), p1.m_fYEnd ), view.Project( p2.GetXCenter(), p2.m_fYEnd ),
						view.Project( p2.GetXCenter(), p2.m_fYBegin ), view.Project( p1.GetXCenter(), p1.m_fYBegin ) };
					scene.SetEventSink( m_Interactivity, i );
					scene.FillPolygon( points, p1.m_FillEffect );
					scene.DrawPolygon( points, p1.m_LineProps );
				}
			}

			base.Render2D( scene, rp );
		}

		/// <summary>
		/// Calculates the points before and at the index into m_PrevDataPoint and
		/// m_CurDataPoint; false when either has no value.
		/// </summary>
		private bool CalculateBand( int nIndex )
		{
			// CalculateDataPoint writes into m_CurDataPoint, so point nIndex-1 is computed there
			// first and then swapped into m_PrevDataPoint.
			if ( !CalculateDataPoint( nIndex - 1 ) )
				return false;

			// The area point's Calculate leaves the depth out; the band needs it.
			m_CurDataPoint.CalculateZDimCoordinates();
			// For nIndex 3, point 2 goes into one object and is swapped to prev, then point 3 is
			// computed into the other; every band recomputes both of its points.
			DataPoint prev = m_CurDataPoint;
			m_CurDataPoint = m_PrevDataPoint;
			m_PrevDataPoint = prev;
			// When this fails the objects remain swapped, which does no harm because the next band
			// recalculates both.
			if ( !CalculateDataPoint( nIndex ) )
				return false;

			m_CurDataPoint.CalculateZDimCoordinates();
			return true;
		}

		#endregion
	}
}
