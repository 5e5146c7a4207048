using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The walls of a chart, one of each ChartWallType in the enum's order: the left, right and
	/// front walls, and the radar and polar backgrounds, are plain vertical walls; the back wall
	/// and the floor have their own classes.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public class ChartWallCollection : RebindableArrayList
	{
		[NonSerialized]
		internal Chart m_Chart = null;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartWallCollection()
			: base( typeof( ChartWall ) )
		{
			AddNoRebind( CreateVerticalWall( ChartWallType.Left ) );
			AddNoRebind( new BackWall() );
			AddNoRebind( CreateVerticalWall( ChartWallType.Right ) );
			AddNoRebind( CreateVerticalWall( ChartWallType.Front ) );
			AddNoRebind( new ChartFloor() );
			AddNoRebind( CreateVerticalWall( ChartWallType.Radar ) );
			AddNoRebind( CreateVerticalWall( ChartWallType.Polar ) );

			InitFromChartStyle( PredefinedChartStyle.Vertical );
		}

		private static ChartWall CreateVerticalWall( ChartWallType type )
		{
			VerticalWall wall = new VerticalWall();
			wall.m_Type = type;
			return wall;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			// The walls resolve their chart through this list, so the list is bound first.
			base.UpdateBackpointers( parent );
			m_Chart = ( Chart )m_Parent.ConvertTo( typeof( Chart ) );
		}

		/// <summary>
		/// The wall of the given type, or null when the list holds none.
		/// </summary>
		public ChartWall GetWall( ChartWallType type )
		{
			foreach ( ChartWall wall in this )
			{
				if ( wall.m_Type == type )
					return wall;
			}
			return null;
		}

		internal ChartWall PolarWall
		{
			get
			{
				return GetWall( ChartWallType.Polar );
			}
		}

		internal ChartWall RadarWall
		{
			get
			{
				return GetWall( ChartWallType.Radar );
			}
		}

		/// <summary>
		/// The vertical axis draws its grid on the left wall, or on the right wall when the chart
		/// is horizontal with its values on the left (see AxisCollection.InitFromChartStyle), so
		/// that wall is shown and the opposite one hidden. Other styles change nothing.
		/// </summary>
		internal void InitFromChartStyle( PredefinedChartStyle style )
		{
			ChartWall left = GetWall( ChartWallType.Left );
			ChartWall right = GetWall( ChartWallType.Right );

			switch ( style )
			{
				case PredefinedChartStyle.Vertical:
				case PredefinedChartStyle.HorizontalRight:
					left.m_bVisible = true;
					right.m_bVisible = false;
					break;

				case PredefinedChartStyle.HorizontalLeft:
					left.m_bVisible = false;
					right.m_bVisible = true;
					break;

				default:
					return;
			}

			GetWall( ChartWallType.Front ).m_bVisible = false;
		}

		/// <summary>
		/// Draws the box walls (not the radar and polar backgrounds, which the chart draws with
		/// their axes): their bodies in the polygon pass, their borders and grid lines in the line
		/// pass.
		/// </summary>
		internal void Render( SceneGL scene, RenderPass rp )
		{
			if ( rp == RenderPass.PolygonRendering )
			{
				foreach ( ChartWall wall in this )
				{
					if ( !IsBackground( wall ) )
						wall.RenderPolygons( scene, rp );
				}
			}
			else if ( rp == RenderPass.LineRendering )
			{
				// x runs from the outer left to the outer right, y from the outer bottom to the
				// top, z from the outer back to the front.
				WallsRenderInfo w = new WallsRenderInfo();
				w.x1 = m_Chart.m_fOuterBeginX;
				w.x2 = m_Chart.m_fBeginX;
				w.x3 = m_Chart.m_fEndX;
				w.x4 = m_Chart.m_fOuterEndX;
				w.y1 = m_Chart.m_fOuterBeginY;
				w.y2 = m_Chart.m_fBeginY;
				w.y3 = m_Chart.m_fEndY;
				w.z1 = m_Chart.m_fOuterEndZ;
				w.z2 = m_Chart.m_fEndZ;
				w.z3 = m_Chart.m_fBeginZ;
				w.SetEdges();
				foreach ( ChartWall wall in this )
				{
					if ( !IsBackground( wall ) )
						wall.RenderLines( scene, ref w );
				}
			}
		}

		/// <summary>
		/// A flat chart shows only its back wall, shadow first.
		/// </summary>
		internal void Render2D( SceneGDI scene, RenderPass rp )
		{
			if ( rp != RenderPass.PolygonRendering )
				return;

			BackWall back = ( BackWall )GetWall( ChartWallType.Back );
			back.RenderShadow2D( scene );
			back.Render2D( scene );
		}

		private static bool IsBackground( ChartWall wall )
		{
			return wall.m_Type == ChartWallType.Radar || wall.m_Type == ChartWallType.Polar;
		}
	}

	/// <summary>
	/// Editor of a chart's walls. The walls are fixed, so there is no add or delete button.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class ChartWallCollectionForm : CollectionForm
	{
		public ChartWallCollectionForm( bool bTopLevel )
			: base( "Chart Wall Collection Editor", bTopLevel )
		{
			m_bHasAddButton = false;
			m_bHasDeleteButton = false;
		}

		/// <summary>
		/// The edited walls, once OK is pressed or UpdateOutCollection is called.
		/// </summary>
		public new ChartWallCollection m_CollectionOut
		{
			get
			{
				return ( ChartWallCollection )base.m_CollectionOut;
			}
		}

		protected override object CreateCollection()
		{
			return new ChartWallCollection();
		}

		protected override bool CanDeleteAtIndex( int nIndex )
		{
			return false;
		}

		protected override string GetObjectName( object obj, int index )
		{
			return ( ( ChartWall )obj ).GetName() + " Wall";
		}

		protected override int GetImageIndex( object obj, int index )
		{
			switch ( ( ( ChartWall )obj ).m_Type )
			{
				case ChartWallType.Back:
					return ( int )CollectionFormIcons.BackWall;
				case ChartWallType.Right:
					return ( int )CollectionFormIcons.RightWall;
				case ChartWallType.Front:
					return ( int )CollectionFormIcons.FrontWall;
				case ChartWallType.Floor:
					return ( int )CollectionFormIcons.FloorWall;
				case ChartWallType.Radar:
					return ( int )CollectionFormIcons.RadarWall;
				case ChartWallType.Polar:
					return ( int )CollectionFormIcons.PolarWall;
			}
			return ( int )CollectionFormIcons.LeftWall;
		}
	}
}
