/*
 * Picks and holds the fill and line appearance for the span between two consecutive data points of
 * a series. The appearance comes either from the current point or from the series' empty-point
 * appearance. UpdateBackpointers must run before DetermineAppearance, because that method reads
 * m_Series to get the empty-point mode. CanRender then tells a GL scene whether the chosen fill or
 * line can be drawn in a given render pass. HighLowSegment keeps separate appearances for both end
 * points and reports every pass as renderable.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.IO;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;

using Drawing2D = System.Drawing.Drawing2D;

using HatchStyle = System.Drawing.Drawing2D.HatchStyle;
using ArrayList = System.Collections.ArrayList;
using String = System.String;
using MemoryStream = System.IO.MemoryStream;


namespace Xceed.Chart.Core
{
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class Segment : IRebindable
	{
		#region Non public fields

		internal FillEffect		m_FillEffect;
		internal LineProperties	m_LineProps;
		
		internal Series			m_Series;
		internal IRebindableParent m_Parent;

		#endregion

		#region IRebindable interface

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			// The parent is converted to the owning Series, which DetermineAppearance later reads
			// for the empty-point mode.
			m_Series = (Series)parent.ConvertTo( typeof( Series ) );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ClearBackpointers()
		{
			m_Series = null;
			m_Parent = null;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void CreateNonSerializedObjects()
		{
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

		#endregion

		public virtual void DetermineAppearance( DataPoint cur, DataPoint next )
		{
			// When either end point is empty, the series mode decides. Marker mode and unlisted
			// modes leave both fields unchanged, so they keep the values from an earlier call, or
			// null on first use.
			if( cur.m_bIsEmptyDP || next.m_bIsEmptyDP )
			{
				switch( m_Series.EmptyDataPointsAppearance.Mode )
				{
					case EmptyDataPointsAppearanceMode.Marker:
						break;
					case EmptyDataPointsAppearanceMode.DifferentAppearance:
						m_FillEffect = m_Series.EmptyDataPointsAppearance.m_FillEffect;
						m_LineProps = m_Series.EmptyDataPointsAppearance.m_LineProps;
						break;
					case EmptyDataPointsAppearanceMode.Normal:
						// Normal mode takes the current point's appearance even when the current
						// point is the empty one.
						m_FillEffect = cur.m_FillEffect;
						m_LineProps = cur.m_LineProps;
						break;
					default:
						break;
				}
			}
			else
			{
				m_FillEffect = cur.m_FillEffect;
				m_LineProps = cur.m_LineProps;
			}
		}

		/// <summary>
		/// Smooth face passes ask the scene about the fill, and the Lines pass asks the line
		/// properties. Any other pass returns false. m_LineProps is dereferenced, so a prior call
		/// must have set it.
		/// </summary>
		public virtual bool CanRender( SceneGL scene, RenderPass rp )
		{
			RenderPass pass = rp;
			switch( pass )
			{
				case RenderPass.FrontFacesSmooth:
				case RenderPass.BackFacesSmooth:
					return scene.CanRenderFE( m_FillEffect );
				case RenderPass.Lines:
					return m_LineProps.CanRender();
				default:
					return false;
			}
		}
	}

	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class HighLowSegment : Segment
	{
		#region Non public fields

		internal FillEffect		m_NextDataPointFE;
		internal LineProperties	m_NextDataPointLP;
		
		internal FillEffect		m_CurDataPointFE;
		internal LineProperties	m_CurDataPointLP;

		#endregion

		public override void DetermineAppearance( DataPoint cur, DataPoint next )
		{
			// The flag starts true, so Marker and unlisted modes fall through to each end point's
			// own appearance. The base class instead leaves its fields unchanged in those modes.
			bool bUseDataPoints = true;

			if( cur.m_bIsEmptyDP || next.m_bIsEmptyDP )
			{
				switch( m_Series.EmptyDataPointsAppearance.Mode )
				{
					case EmptyDataPointsAppearanceMode.Marker:
						break;
					case EmptyDataPointsAppearanceMode.DifferentAppearance:
						bUseDataPoints = false;
						break;
					case EmptyDataPointsAppearanceMode.Normal:
						bUseDataPoints = true;
						break;
					default:
						break;
				}
			}

			if( bUseDataPoints == true )
			{
				m_CurDataPointFE = cur.m_FillEffect;
				m_CurDataPointLP = cur.m_LineProps;

				m_NextDataPointFE = next.m_FillEffect;
				m_NextDataPointLP = next.m_LineProps;
			}
			else
			{
				// In DifferentAppearance mode, both ends get the same empty-point appearance from
				// the series.
				m_NextDataPointFE = m_Series.EmptyDataPointsAppearance.m_FillEffect;
				m_NextDataPointLP = m_Series.EmptyDataPointsAppearance.m_LineProps;

				m_CurDataPointFE = m_Series.EmptyDataPointsAppearance.m_FillEffect;
				m_CurDataPointLP = m_Series.EmptyDataPointsAppearance.m_LineProps;
			}
		}

		public override bool CanRender( SceneGL scene, RenderPass rp )
		{
			// Returns true for every pass without checking the stored fill or line.
			return true;
		}
	}
}
