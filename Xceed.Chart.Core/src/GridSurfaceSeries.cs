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
	/// A grid surface: the elevations of its Data stand on a regular grid, a cell's column being
	/// its X position and its row its Z position. Each cell is split into two triangles that are
	/// filled by palette zones (or uniformly) and framed.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class GridSurfaceSeries : SurfaceSeriesBase
	{
		internal MeshSurfaceData m_Data;

		/// <summary>The model points of the grid, [row, column]; null where the elevation is empty.</summary>
		[NonSerialized]
		internal SurfacePoint[,] m_arrPoints;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public GridSurfaceSeries()
		{
			m_Data = new MeshSurfaceData();
		}

		[Category( "Data" ), Description( "The elevations of the surface, one per grid cell." )]
		public MeshSurfaceData Data
		{
			get { return m_Data; }
			set { m_Data = value; }
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.GridSurface;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Grid Surface";
		}

		/// <summary>
		/// The X and Z positions of a cell: its column and row.
		/// </summary>
		internal virtual double GetPositionX( int nX, int nZ )
		{
			return nX;
		}

		internal virtual double GetPositionZ( int nX, int nZ )
		{
			return nZ;
		}

		internal override object GetMinValue( DimensionType dimType, int nAxisId )
		{
			if ( m_Data.GridSizeX == 0 || m_Data.GridSizeZ == 0 )
				return DBNull.Value;
			switch ( dimType )
			{
				case DimensionType.YDimension: return m_Data.GetMinY();
				case DimensionType.XDimension: return 0.0;
				default: return 0.0;
			}
		}

		internal override object GetMaxValue( DimensionType dimType, int nAxisId )
		{
			if ( m_Data.GridSizeX == 0 || m_Data.GridSizeZ == 0 )
				return DBNull.Value;
			switch ( dimType )
			{
				case DimensionType.YDimension: return m_Data.GetMaxY();
				case DimensionType.XDimension: return (double)( m_Data.GridSizeX - 1 );
				default: return (double)( m_Data.GridSizeZ - 1 );
			}
		}

		/// <summary>
		/// On a category axis the columns of the grid are its categories.
		/// </summary>
		internal override int GetCategoriesCount()
		{
			return m_Data.GridSizeX;
		}

		internal override bool HasNoSegments()
		{
			return m_Data.HasNoSegments();
		}

		internal override int GetCellCountX()
		{
			return Math.Max( 0, m_Data.GridSizeX - 1 );
		}

		internal override void PrepareForRender()
		{
			base.PrepareForRender();
			m_dDataMinY = m_Data.GetMinY();
			m_dDataMaxY = m_Data.GetMaxY();
		}

		internal override void InitRenderCache( SceneGL scene )
		{
			base.InitRenderCache( scene );
			CalculatePoints();
		}

		/// <summary>
		/// Maps each cell on the axes; in flat mode all lie at the flat elevation.
		/// </summary>
		internal void CalculatePoints()
		{
			int nSizeX = m_Data.GridSizeX, nSizeZ = m_Data.GridSizeZ;
			m_arrPoints = new SurfacePoint[nSizeZ, nSizeX];
			for ( int z = 0; z < nSizeZ; z++ )
				for ( int x = 0; x < nSizeX; x++ )
				{
					object oY = m_Data.GetValueY( x, z );
					if ( oY == null || oY == DBNull.Value )
						continue;

					SurfacePoint p = new SurfacePoint();
					p.m_vec.x = m_HorizontalAxis.GetValueCoordinate( GetPositionX( x, z ) );
					p.m_vec.y = m_bDrawFlat ? m_fFlatElevation : m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oY ) );
					p.m_vec.z = m_DepthAxis.GetValueCoordinate( GetPositionZ( x, z ) );
					m_arrPoints[z, x] = p;
				}
		}

		/// <summary>
		/// The corners of a cell counter-clockwise from its first one, or null when one is empty.
		/// </summary>
		internal SurfacePoint[] GetCell( int x, int z )
		{
			SurfacePoint[] cell = { m_arrPoints[z, x], m_arrPoints[z, x + 1], m_arrPoints[z + 1, x + 1], m_arrPoints[z + 1, x] };
			foreach ( SurfacePoint p in cell )
				if ( p == null )
					return null;
			return cell;
		}

		/// <summary>
		/// The cells that have all their corners, as [x, z] pairs, in the current render order.
		/// </summary>
		internal ArrayList GetCells()
		{
			ArrayList arrCells = new ArrayList();
			int nCellsX = GetCellCountX(), nCellsZ = Math.Max( 0, m_Data.GridSizeZ - 1 );
			bool bBackFirst = ( m_RenderOrder == RenderOrder.BackLeft2FrontRight );
			for ( int i = 0; i < nCellsZ; i++ )
				for ( int j = 0; j < nCellsX; j++ )
				{
					int z = bBackFirst ? nCellsZ - 1 - i : i;
					int x = bBackFirst ? j : nCellsX - 1 - j;
					if ( GetCell( x, z ) != null )
						arrCells.Add( new int[] { x, z } );
				}
			return arrCells;
		}

		internal override void RenderZoneFilling()
		{
			foreach ( int[] c in GetCells() )
			{
				SurfacePoint[] cell = GetCell( c[0], c[1] );
				m_ZoneTriangle.SetVertices( cell[0], cell[1], cell[2] );
				RenderZoneFilledTriangle();
				m_ZoneTriangle.SetVertices( cell[0], cell[2], cell[3] );
				RenderZoneFilledTriangle();
			}
		}

		internal override void RenderUniformFilling()
		{
			foreach ( int[] c in GetCells() )
				foreach ( SurfacePoint p in GetCell( c[0], c[1] ) )
					GLSurfacePolygon.Vertex( ref p.m_vec );
		}

		/// <summary>
		/// The edges of each cell, then the zone isolines across its triangles.
		/// </summary>
		internal override void RenderFrameMeshContour( SceneGL scene )
		{
			foreach ( int[] c in GetCells() )
			{
				SurfacePoint[] cell = GetCell( c[0], c[1] );
				for ( int n = 0; n < 4; n++ )
					RenderMeshLine( cell[n], cell[( n + 1 ) % 4] );
				m_ZoneTriangle.SetVertices( cell[0], cell[1], cell[2] );
				RenderZoneFramedTriangle();
				m_ZoneTriangle.SetVertices( cell[0], cell[2], cell[3] );
				RenderZoneFramedTriangle();
			}
		}

		internal override void RenderFrameDots( SceneGL scene )
		{
			foreach ( SurfacePoint p in m_arrPoints )
				if ( p != null )
					GLSurfacePolygon.Vertex( ref p.m_vec );
		}

		/// <summary>
		/// Each cell is picked as its index: row times the cells in a row plus column.
		/// </summary>
		internal override void RenderSelectionPolygons( SceneGL scene )
		{
			foreach ( int[] c in GetCells() )
			{
				scene.SetEventSink( m_Interactivity, c[1] * GetCellCountX() + c[0] );
				foreach ( SurfacePoint p in GetCell( c[0], c[1] ) )
					GLSurfacePolygon.Vertex( ref p.m_vec );
			}
		}

		/// <summary>
		/// The scenes of the stand-in hold no texture, so there is no plane to set.
		/// </summary>
		internal override void SetTexturePlane( SceneGL scene )
		{
		}

		/// <summary>
		/// The colour of the palette zone a value lies in: the entry at or below it, the first
		/// entry below the palette.
		/// </summary>
		internal Color GetZoneColor( double dValue )
		{
			int n = 0;
			while ( n + 1 < m_Palette.Count && m_Palette.ValueByIndex( n + 1 ) <= dValue )
				n++;
			return m_Palette.ColorByIndex( n );
		}

		/// <summary>
		/// In 2D the cells are drawn from the back row to the front one as seen from the front,
		/// each filled in the zone of its mean elevation, in the fill effect or not at all, and
		/// framed in the frame line.
		/// </summary>
		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			if ( rp == RenderPass.LabelRendering || HasNoSegments() )
				return;

			InitRenderCache( null );
			BuildAutoPalette();
			m_RenderOrder = RenderOrder.BackLeft2FrontRight;
			ViewBase view = m_Chart.m_View;
			foreach ( int[] c in GetCells() )
			{
				SurfacePoint[] cell = GetCell( c[0], c[1] );
				PointF[] points = new PointF[4];
				double dSum = 0;
				for ( int n = 0; n < 4; n++ )
				{
					points[n] = view.Project( cell[n].m_vec.x, cell[n].m_vec.y );
					dSum += CommonFunctions.ToDouble( m_Data.GetValueY( c[0] + ( n == 1 || n == 2 ? 1 : 0 ), c[1] + ( n >= 2 ? 1 : 0 ) ) );
				}

				scene.SetEventSink( m_Interactivity, c[1] * GetCellCountX() + c[0] );
				if ( m_FillStyle == SurfaceFillStyle.Zone && m_Palette.Count > 0 )
					scene.FillPolygon( points, new FillEffect( GetZoneColor( dSum / 4 ) ) );
				else if ( m_FillStyle == SurfaceFillStyle.Uniform )
					scene.FillPolygon( points, m_FillEffect );
				if ( m_FrameStyle != SurfaceFrameStyle.None )
					scene.DrawPolygon( points, m_FrameLine );
			}
		}
	}

	/// <summary>
	/// A mesh surface: a grid surface whose cells stand at the X and Z positions their Data gives.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class MeshSurfaceSeries : GridSurfaceSeries
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public MeshSurfaceSeries()
		{
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.MeshSurface;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Mesh Surface";
		}

		internal override double GetPositionX( int nX, int nZ )
		{
			return CommonFunctions.ToDouble( m_Data.GetValueX( nX, nZ ) );
		}

		internal override double GetPositionZ( int nX, int nZ )
		{
			return CommonFunctions.ToDouble( m_Data.GetValueZ( nX, nZ ) );
		}

		internal override object GetMinValue( DimensionType dimType, int nAxisId )
		{
			object o = base.GetMinValue( dimType, nAxisId );
			if ( o == DBNull.Value || dimType == DimensionType.YDimension )
				return o;
			return ( dimType == DimensionType.XDimension ) ? m_Data.GetMinX() : m_Data.GetMinZ();
		}

		internal override object GetMaxValue( DimensionType dimType, int nAxisId )
		{
			object o = base.GetMaxValue( dimType, nAxisId );
			if ( o == DBNull.Value || dimType == DimensionType.YDimension )
				return o;
			return ( dimType == DimensionType.XDimension ) ? m_Data.GetMaxX() : m_Data.GetMaxZ();
		}
	}
}
