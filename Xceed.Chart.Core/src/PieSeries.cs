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
	/// A pie series, drawn alone in its chart: each value is a wedge whose sweep is its share of
	/// the sum of the absolute values, pulled out from the centre by its detachment. The Ring
	/// style leaves the inner half of the radius empty.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class PieSeries : Series
	{
		/// <summary>The sweep, in degrees, of one straight piece of a wedge's arc.</summary>
		private const double ArcStep = 5;

		internal DataSeries m_Detachments;
		internal PieStyle m_PieStyle;
		internal PieLabelMode m_LabelMode;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public PieSeries()
		{
			m_Detachments = new DataSeries( DataSeriesType.Double, "Detachments", DataSeriesMask.Detachments );
			m_PieStyle = PieStyle.Pie;
			m_LabelMode = PieLabelMode.Rim;
		}

		internal override DataPoint CreateDataPoint()
		{
			return new DataPoint();
		}

		#region Properties

		[Category( "Data Series" ), Description( "How far each wedge is pulled out from the centre." )]
		public DataSeries Detachments
		{
			get { return m_Detachments; }
			set { DataSeries.ReplaceDataSeries( this, ref m_Detachments, value ); }
		}

		[Category( "Options" ), DefaultValue( PieStyle.Pie ), Description( "Draws full wedges or a ring." )]
		public PieStyle PieStyle
		{
			get { return m_PieStyle; }
			set { m_PieStyle = value; }
		}

		[Category( "Labels" ), DefaultValue( PieLabelMode.Rim ),
		Description( "Places the labels inside the rim, or outside on a line from the wedge." )]
		public PieLabelMode LabelMode
		{
			get { return m_LabelMode; }
			set { m_LabelMode = value; }
		}

		#endregion

		public void AddPie( double dValue, double dDetachment, string sLabel, FillEffect fillEffect, LineProperties border )
		{
			Add( dValue, sLabel, fillEffect, border );
			m_Detachments.Add( dDetachment );
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Pie;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Pie";
		}

		internal override ArrayList GetOwnDataSeries()
		{
			ArrayList arr = base.GetOwnDataSeries();
			arr.Add( m_Detachments );
			return arr;
		}

		internal override void TakeDataSeries( DataSeries ds )
		{
			switch ( ds.m_DataSeriesMask )
			{
				case DataSeriesMask.Detachments:
					Detachments = ds;
					break;
				default:
					base.TakeDataSeries( ds );
					break;
			}
		}

		#region Geometry

		/// <summary>
		/// The begin and sweep angles of the wedge at the index, in degrees counter-clockwise
		/// from the right; false when the value is empty or the values sum to 0.
		/// </summary>
		internal bool GetWedgeAngles( int nIndex, out double dBegin, out double dSweep )
		{
			dBegin = 0;
			dSweep = 0;
			double dTotal = GetAbsTotal();
			if ( dTotal == 0 || m_Values.GetValueForIndex( nIndex ) == DBNull.Value )
				return false;

			double dBefore = 0;
			for ( int i = 0; i < nIndex; i++ )
				dBefore += GetAbsValue( i );

			dBegin = dBefore / dTotal * 360;
			dSweep = GetAbsValue( nIndex ) / dTotal * 360;
			return dSweep > 0;
		}

		internal float GetRadius()
		{
			return Math.Min( m_Chart.m_fWidth, m_Chart.m_fHeight ) / 2;
		}

		internal float GetInnerRadius()
		{
			return ( m_PieStyle == PieStyle.Ring ) ? GetRadius() / 2 : 0;
		}

		/// <summary>
		/// The centre of the wedge: the pie's centre moved out along the wedge's middle by its
		/// detachment.
		/// </summary>
		internal PointF GetWedgeCenter( int nIndex, double dMiddle )
		{
			double dDetachment = 0;
			if ( nIndex < m_Detachments.Count && m_Detachments.GetValueForIndex( nIndex ) != DBNull.Value )
				dDetachment = CommonFunctions.ToDouble( m_Detachments.GetValueForIndex( nIndex ) );

			return GetArcPoint( new PointF( 0, 0 ), (float)dDetachment, dMiddle );
		}

		internal static PointF GetArcPoint( PointF center, float fRadius, double dAngle )
		{
			double dRadians = dAngle * Math.PI / 180;
			return new PointF( center.X + (float)( fRadius * Math.Cos( dRadians ) ), center.Y + (float)( fRadius * Math.Sin( dRadians ) ) );
		}

		/// <summary>
		/// The number of straight pieces the arc of a wedge is drawn with.
		/// </summary>
		internal static int GetArcPieces( double dSweep )
		{
			return Math.Max( 1, (int)Math.Ceiling( dSweep / ArcStep ) );
		}

		/// <summary>
		/// Sets up the appearance and interactivity of the wedge at the index.
		/// </summary>
		private void DetermineWedgeAppearance( int nIndex )
		{
			m_CurDataPoint.m_nIndex = nIndex;
			m_CurDataPoint.CheckForEmptyDP();
			m_CurDataPoint.DetermineAppearance();
			if ( m_CurDataPoint.m_FillEffect == null )
				m_CurDataPoint.m_FillEffect = GetSeriesFillEffect();
			if ( m_CurDataPoint.m_LineProps == null )
				m_CurDataPoint.m_LineProps = GetSeriesBorder();
		}

		#endregion

		#region Rendering

		internal override void Render( SceneGL scene, RenderPass rp )
		{
			if ( m_nCategoriesCount == 0 )
				return;

			float fOuter = GetRadius();
			float fInner = GetInnerRadius();
			GLQuad quad = scene.Quad2S;

			for ( int i = 0; i < m_nCategoriesCount; i++ )
			{
				double dBegin, dSweep;
				if ( !GetWedgeAngles( i, out dBegin, out dSweep ) )
					continue;

				DetermineWedgeAppearance( i );
				scene.SetEventSink( m_Interactivity, i );
				PointF center = GetWedgeCenter( i, dBegin + dSweep / 2 );

				if ( rp == RenderPass.LabelRendering )
				{
					RenderWedgeLabel( scene, i, center, dBegin + dSweep / 2 );
					continue;
				}

				scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
				scene.ActivateLineProperties( m_CurDataPoint.m_LineProps );
				int nPieces = GetArcPieces( dSweep );
				for ( int n = 0; n < nPieces; n++ )
				{
					double a1 = dBegin + dSweep * n / nPieces;
					double a2 = dBegin + dSweep * ( n + 1 ) / nPieces;
					PointF o1 = GetArcPoint( center, fOuter, a1 );
					PointF o2 = GetArcPoint( center, fOuter, a2 );
					PointF i1 = GetArcPoint( center, fInner, a1 );
					PointF i2 = GetArcPoint( center, fInner, a2 );
					quad.v1.SetXYZ( i1.X, i1.Y, 0 );
					quad.v2.SetXYZ( o1.X, o1.Y, 0 );
					quad.v3.SetXYZ( o2.X, o2.Y, 0 );
					quad.v4.SetXYZ( i2.X, i2.Y, 0 );
					if ( rp == RenderPass.LineRendering )
						quad.RenderBorder();
					else
						quad.Render();
				}
			}
		}

		private void RenderWedgeLabel( SceneGL scene, int nIndex, PointF center, double dMiddle )
		{
			if ( !m_DataLabels.MustDrawAtIndex( nIndex ) )
				return;

			PointF begin, end;
			GetLabelPoints( center, dMiddle, out begin, out end );
			Vector vEnd = new Vector();
			vEnd.SetXYZ( end.X, end.Y, 0 );
			if ( m_LabelMode == PieLabelMode.Spider && m_DataLabels.m_ArrowLine.CanRender() )
			{
				scene.ActivateLineProperties( m_DataLabels.m_ArrowLine );
				scene.Line.v1.SetXYZ( begin.X, begin.Y, 0 );
				scene.Line.v2 = vEnd;
				scene.Line.RenderBorderOverlap();
			}
			m_DataLabels.m_Text.Render( scene, m_Chart.m_View, vEnd, GetFormattedString( nIndex, m_DataLabels.m_sFormat ) );
		}

		/// <summary>
		/// Rim labels sit inside the rim; spider labels sit outside, at the end of a line of the
		/// data labels' arrow length from the rim.
		/// </summary>
		private void GetLabelPoints( PointF center, double dMiddle, out PointF begin, out PointF end )
		{
			float fOuter = GetRadius();
			if ( m_LabelMode == PieLabelMode.Spider )
			{
				begin = GetArcPoint( center, fOuter, dMiddle );
				end = GetArcPoint( center, fOuter + m_DataLabels.m_fArrowLength, dMiddle );
			}
			else
			{
				begin = end = GetArcPoint( center, ( fOuter + GetInnerRadius() ) / 2, dMiddle );
			}
		}

		/// <summary>
		/// In 2D each wedge is filled with its fill effect, then its border is drawn.
		/// </summary>
		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			if ( m_nCategoriesCount == 0 )
				return;

			ViewBase view = m_Chart.m_View;
			Line line = scene.Line;
			float fOuter = GetRadius();
			float fInner = GetInnerRadius();

			for ( int i = 0; i < m_nCategoriesCount; i++ )
			{
				double dBegin, dSweep;
				if ( !GetWedgeAngles( i, out dBegin, out dSweep ) )
					continue;

				DetermineWedgeAppearance( i );
				scene.SetEventSink( m_Interactivity, i );
				PointF center = GetWedgeCenter( i, dBegin + dSweep / 2 );

				if ( rp == RenderPass.LabelRendering )
				{
					if ( !m_DataLabels.MustDrawAtIndex( i ) )
						continue;

					PointF begin, end;
					GetLabelPoints( center, dBegin + dSweep / 2, out begin, out end );
					if ( m_LabelMode == PieLabelMode.Spider && m_DataLabels.m_ArrowLine.CanRender() )
					{
						scene.ActivateLineProperties( m_DataLabels.m_ArrowLine, 0 );
						line.v1 = view.Project( begin.X, begin.Y );
						line.v2 = view.Project( end.X, end.Y );
						line.Render();
					}
					m_DataLabels.m_Text.Render2D( scene, view.Project( end.X, end.Y ), GetFormattedString( i, m_DataLabels.m_sFormat ) );
					continue;
				}

				// the outer arc, then the inner arc back or the centre
				int nPieces = GetArcPieces( dSweep );
				int nInner = ( fInner > 0 ) ? nPieces + 1 : 1;
				PointF[] points = new PointF[nPieces + 1 + nInner];
				for ( int n = 0; n <= nPieces; n++ )
				{
					PointF outer = GetArcPoint( center, fOuter, dBegin + dSweep * n / nPieces );
					points[n] = view.Project( outer.X, outer.Y );
				}
				for ( int n = 0; n < nInner; n++ )
				{
					PointF inner = GetArcPoint( center, fInner, dBegin + dSweep * ( nInner - 1 - n ) / nPieces );
					points[nPieces + 1 + n] = view.Project( inner.X, inner.Y );
				}
				scene.FillPolygon( points, m_CurDataPoint.m_FillEffect );
				scene.DrawPolygon( points, m_CurDataPoint.m_LineProps );
			}
		}

		#endregion
	}
}
