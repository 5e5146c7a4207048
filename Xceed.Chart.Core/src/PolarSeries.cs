/*
 * Places each value at an angle around the polar axis and joins the points into a contour that can
 * be closed and filled toward the centre. Values and Angles are paired by index, appended together
 * by AddPolar and counted together by GetCategoriesCount. For drawing, GetContour collects the
 * positions of the points that have values, and GetSideCount turns their number into a number of
 * sides. Render and Render2D draw each side with the index, fill and line properties of its first
 * point. Markers and labels come from the base class.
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
	/// A polar series: each point lies at its angle (Angles, in degrees) and at the distance of
	/// its value from the centre of the polar axis. The points are joined by a contour, closed
	/// when CloseContour is set, and filled from the centre in the Fill style.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class PolarSeries : Series
	{
		internal DataSeries m_Angles;
		internal PolarStyle m_PolarStyle;
		internal bool m_bCloseContour;
		internal FillEffect m_PolarFillEffect;
		internal LineProperties m_PolarBorder;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public PolarSeries()
		{
			m_Angles = new DataSeries( DataSeriesType.Double, "Angles", DataSeriesMask.Angles );
			m_PolarStyle = PolarStyle.Line;
			m_bCloseContour = false;
			m_PolarFillEffect = new FillEffect( Color.LightSkyBlue );
			m_PolarBorder = new LineProperties();
			// The series is displayed on the standard polar axis.
			DisplayOnAxis( StandardAxis.Polar, true );
		}

		internal override DataPoint CreateDataPoint()
		{
			return new PolarDataPoint();
		}

		#region Properties

		[Category( "Data Series" ), Description( "The angles of the points in degrees." )]
		public DataSeries Angles
		{
			get { return m_Angles; }
			set
			{
				DataSeries.ReplaceDataSeries( this, ref m_Angles, value );
				RebindDataPoint();
			}
		}

		[Category( "Options" ), DefaultValue( PolarStyle.Line ), Description( "Draws the contour as a line or fills it." )]
		public PolarStyle Style
		{
			get { return m_PolarStyle; }
			set { m_PolarStyle = value; }
		}

		[Category( "Options" ), DefaultValue( false ), Description( "Joins the last point back to the first." )]
		public bool CloseContour
		{
			get { return m_bCloseContour; }
			set { m_bCloseContour = value; }
		}

		[Category( "Series Appearance" ), Description( "The fill of the contour." )]
		public FillEffect PolarFillEffect
		{
			get { return m_PolarFillEffect; }
			set { m_PolarFillEffect = value; }
		}

		[Category( "Series Appearance" ), Description( "The line of the contour." )]
		public LineProperties PolarBorder
		{
			get { return m_PolarBorder; }
			set { m_PolarBorder = value; }
		}

		#endregion

		public void AddPolar( double dValue, double dAngle )
		{
			m_Values.Add( dValue );
			// Both series grow together, so a value and its angle share one index.
			m_Angles.Add( dAngle );
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Polar;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Polar";
		}

		internal override FillEffect GetSeriesFillEffect()
		{
			return m_PolarFillEffect;
		}

		internal override LineProperties GetSeriesBorder()
		{
			return m_PolarBorder;
		}

		internal override int GetCategoriesCount()
		{
			// Only indices that have both a value and an angle count. With 8 values and 6 angles,
			// the series has 6 categories.
			return Math.Min( m_Values.Count, m_Angles.Count );
		}

		internal override ArrayList GetOwnDataSeries()
		{
			ArrayList arr = base.GetOwnDataSeries();
			// The angle series is listed after the base series' own ones.
			arr.Add( m_Angles );
			return arr;
		}

		internal override void TakeDataSeries( DataSeries ds )
		{
			switch ( ds.m_DataSeriesMask )
			{
				case DataSeriesMask.Angles:
					Angles = ds;
					break;
				default:
					base.TakeDataSeries( ds );
					break;
			}
		}

		internal override string GetFormattedString( int nIndex, string sFormat )
		{
			if ( sFormat == null )
				return "";

			string s = sFormat;
			// Degrees are replaced directly from the angle series, while radians must be computed
			// below.
			ReplaceFormatCommandSeries( "<angle_in_degrees>", m_Angles, nIndex, ref s );
			if ( s.IndexOf( "<angle_in_radians>" ) != -1 )
			{
				// An index past the angles, or an angle of DBNull, puts an empty string where the
				// tag was.
				object oAngle = ( nIndex < m_Angles.Count ) ? m_Angles.GetValueForIndex( nIndex ) : DBNull.Value;
				// The angle in degrees times π / 180 goes through the angle series' own
				// formatting, so 90 prints as about 1.5708.
				string sRadians = ( oAngle == DBNull.Value ) ? ""
					: m_Angles.ValueFormatting.FormatValue( CommonFunctions.ToDouble( oAngle ) * Math.PI / 180 );
				s = s.Replace( "<angle_in_radians>", sRadians );
			}
			return base.GetFormattedString( nIndex, s );
		}

		/// <summary>
		/// Each displayed polar series lies a little in front of the one before, so that their
		/// contours do not mix.
		/// </summary>
		internal float GetPolarSeriesZOffset()
		{
			int nOrder = 0;
			if ( m_SeriesCollection != null )
			{
				// The loop walks the series of the same type in collection order and stops at this
				// one.
				for ( int i = m_SeriesCollection.GetFirstFromType( GetSeriesType() ); i != -1; i = m_SeriesCollection.GetNextFromType( GetSeriesType(), i ) )
				{
					if ( m_SeriesCollection[i] == this )
						break;
					// Only visible series before this one count. For the third polar series with
					// the first one hidden, nOrder is 1 and the offset is 0.1.
					if ( m_SeriesCollection[i].m_bVisible )
						nOrder++;
				}
			}
			return nOrder * 0.1f;
		}

		#region Rendering

		internal override void RenderDataPoint( SceneGL scene )
		{
		}

		internal override void RenderDataPoint2D( SceneGDI scene )
		{
		}

		/// <summary>
		/// The positions of the points that have values, with their index and appearance.
		/// </summary>
		private ArrayList GetContour()
		{
			ArrayList arrPoints = new ArrayList();
			// Points without a value are left out, so the contour joins the points on either side
			// of them.
			for ( int i = 0; i < m_nCategoriesCount; i++ )
			{
				if ( !CalculateDataPoint( i ) )
					continue;

				Vector v = new Vector();
				v.SetXYZ( m_CurDataPoint.GetXCenter(), m_CurDataPoint.GetYCenter(), m_CurDataPoint.GetZCenter() );
				// Each entry is {index, position, fill, line properties}.
				arrPoints.Add( new object[] { i, v, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps } );
			}
			return arrPoints;
		}

		/// <summary>
		/// The number of contour sides: between consecutive points, and back to the first when
		/// the contour is closed.
		/// </summary>
		private int GetSideCount( int nPoints )
		{
			// Fewer than two points give no side. Five points give 5 sides when the contour is
			// closed and 4 when it is open.
			if ( nPoints < 2 )
				return 0;
			return m_bCloseContour ? nPoints : nPoints - 1;
		}

		internal override void Render( SceneGL scene, RenderPass rp )
		{
			base.Render( scene, rp );
			if ( rp == RenderPass.LabelRendering || !BeforeRender( scene ) )
				return;

			ArrayList arrPoints = GetContour();
			int nSides = GetSideCount( arrPoints.Count );
			GLQuad quad = scene.Quad2S;
			for ( int n = 0; n < nSides; n++ )
			{
				object[] p1 = (object[])arrPoints[n];
				// The modulo wraps the closing side back to the first point. An open contour never
				// reaches that index.
				object[] p2 = (object[])arrPoints[( n + 1 ) % arrPoints.Count];
				Vector v1 = (Vector)p1[1];
				Vector v2 = (Vector)p2[1];
				scene.SetEventSink( m_Interactivity, (int)p1[0] );

				// The fill is drawn in every pass except the line pass, and the side's line is
				// drawn in every non-label pass.
				if ( m_PolarStyle == PolarStyle.Fill && rp != RenderPass.LineRendering )
				{
					// a side and the centre make a triangle: a quad with two equal corners
					scene.ActivateFillEffect( (FillEffect)p1[2] );
					// The centre is the origin, placed at the depth of the side's first point.
					quad.v1.SetXYZ( 0, 0, v1.z );
					quad.v2 = v1;
					quad.v3 = v2;
					quad.v4 = v2;
					quad.Render();
				}

				scene.ActivateLineProperties( (LineProperties)p1[3] );
				scene.Line.v1 = v1;
				scene.Line.v2 = v2;
				scene.Line.RenderBorderOverlap();
			}
		}

		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			if ( rp != RenderPass.LabelRendering && BeforeRender2D( scene ) )
			{
				ArrayList arrPoints = GetContour();
				int nSides = GetSideCount( arrPoints.Count );
				ViewBase view = m_Chart.m_View;
				Line line = scene.Line;
				for ( int n = 0; n < nSides; n++ )
				{
					object[] p1 = (object[])arrPoints[n];
					object[] p2 = (object[])arrPoints[( n + 1 ) % arrPoints.Count];
					Vector v1 = (Vector)p1[1];
					Vector v2 = (Vector)p2[1];
					scene.SetEventSink( m_Interactivity, (int)p1[0] );
					// Only x and y are projected in 2D.
					line.v1 = view.Project( v1.x, v1.y );
					line.v2 = view.Project( v2.x, v2.y );
					// as in 3D, the Fill style fills the triangle of the side and the centre
					if ( m_PolarStyle == PolarStyle.Fill )
						scene.FillPolygon( new PointF[] { view.Project( 0, 0 ), line.v1, line.v2 }, (FillEffect)p1[2] );
					scene.ActivateLineProperties( (LineProperties)p1[3], 0 );
					line.Render();
				}
			}

			// The base drawing comes after the contour.
			base.Render2D( scene, rp );
		}

		#endregion
	}
}
