using System;
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xceed.Chart.UIControls;

namespace Xceed.Chart.Core
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
    public abstract class ChartWall : ICloneable, IRebindable, IRebindableParent, IInteractivityCallback
    {
		/// -------------------------------------------------------------------------------
		/// ChartWall( constructor
		/// -------------------------------------------------------------------------------
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public ChartWall( ) : base( )
		{
			m_FillEffect = new FillEffect( );
			m_Border = new LineProperties( );
			m_Interactivity = new Interactivity( );
			m_Shadow = new Shadow( );

			// A black specular color gives walls no specular highlight by default.
			m_FillEffect.Specular = System.Drawing.Color.Black;
			m_Border.Color = System.Drawing.Color.DarkGray;
			// This matches DefaultValueAttribute(3.0f) on Width; the designer treats 3 as the
			// default only while these two agree.
			m_fWidth = 3.0f;
			m_bVisible = true;

			// This runs last so the objects it creates find the fill, border, interactivity and
			// shadow members already assigned.
			CreateNonSerializedObjects( );
		}
		
		/// -------------------------------------------------------------------------------
		/// Clone
		/// -------------------------------------------------------------------------------
		public object Clone( )
		{
			ReflectorReplicator replicator;
		
			replicator = new ReflectorReplicator( );
			// The replica carries no parent, chart or collection because those fields are marked
			// NonSerialized; the clone is bound to the source's parent, so it reports the same
			// chart and collection until rebound elsewhere.
			ChartWall newChartWall = ( ChartWall ) replicator.Replicate( this );

			// Update the back pointers...
			if ( this.m_Parent != null )
				newChartWall.UpdateBackpointers( this.m_Parent );

			// Return the new clone...
			return newChartWall;
		}
		
  		/// -------------------------------------------------------------------------------
		/// UpdateBackpointers
		/// -------------------------------------------------------------------------------
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void UpdateBackpointers( IRebindableParent parent )
		{
			// Set parents...
			this.m_Parent = parent;
			// Back pointers are not serialized, so after cloning or deserializing they must be
			// rebuilt here; ConvertTo walks up the parent chain and yields null when no ancestor
			// is a Chart or a ChartWallCollection, which later breaks GetEventDescription and
			// GetObjectDescription.
			this.m_Chart = ( Chart ) m_Parent.ConvertTo( typeof( Chart ) );
			this.m_ChartWallCollection = ( ChartWallCollection ) m_Parent.ConvertTo( typeof( ChartWallCollection ) );

			// Replicate, setting parents...
			ReflectorReplicator replicator = new ReflectorReplicator( );
			// The wall's own fields are rebound only after m_Parent, m_Chart and
			// m_ChartWallCollection are set, so that children resolving their ancestors through
			// this wall find the new owners.
			replicator.UpdateBackpointers( this, this );
		}

		/// -------------------------------------------------------------------------------
		/// ClearBackpointers
		/// -------------------------------------------------------------------------------
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ClearBackpointers( )
		{
			// All three links are cleared together so that CanConvertTo and ConvertTo stop
			// resolving through a stale owner.
			this.m_Parent = null;
			this.m_Chart = null;
			this.m_ChartWallCollection = null;

			// Replicate, clearing parents...
			ReflectorReplicator replicator = new ReflectorReplicator( );
			replicator.ClearBackpointers( this );
		}

		/// -------------------------------------------------------------------------------
		/// CreateNonSerializedObjects
		/// -------------------------------------------------------------------------------
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void CreateNonSerializedObjects( )
		{
			// Replicate, creating objects...
			ReflectorReplicator replicator = new ReflectorReplicator( );
			replicator.CreateNonSerializedObjects( this );
		}

		/// -------------------------------------------------------------------------------
		/// GetParent
		/// -------------------------------------------------------------------------------
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual IRebindableParent GetParent( )
		{
			return this.m_Parent;
		}

		/// -------------------------------------------------------------------------------
		/// SetParent
		/// -------------------------------------------------------------------------------
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void SetParent( IRebindableParent parent )
		{
			this.m_Parent = parent;
		}

		/// -------------------------------------------------------------------------------
		/// CanConvertTo
		/// -------------------------------------------------------------------------------
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool CanConvertTo( Type parentType )
		{
			// Check conversions for the parents of the chart wall...
			if ( parentType.IsInstanceOfType( this ) )
				return true;
			else if ( m_Parent != null && m_Parent.CanConvertTo( parentType ) )
				return true;

			// No conversions found, return false...
			return false;
		}

		/// -------------------------------------------------------------------------------
		/// ConvertTo
		/// -------------------------------------------------------------------------------
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual object ConvertTo( Type parentType )
		{
			// Check conversions for the parents of the chart wall...
			if ( parentType.IsInstanceOfType( this ) )
				return this;
			else if ( m_Parent != null && m_Parent.CanConvertTo( parentType ) )
				return m_Parent.ConvertTo( parentType );

			// No conversions found, return null...
			return null;
		}
		
		/// -------------------------------------------------------------------------------
		/// GetEventDescription
		/// -------------------------------------------------------------------------------
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public string GetEventDescription( int nID )
		{
			int i;
			StringBuilder sb = new StringBuilder( );
			
			// m_Chart and m_ChartWallCollection must be bound first; both are null after
			// construction, deserialization or ClearBackpointers. IndexOf or LastIndexOf yields -1
			// when the item is absent from its collection.
			i = m_Chart.m_ChartCollection.IndexOf( m_Chart );
			// LastIndexOf picks the later position if the same wall instance is stored twice in
			// the collection; GetObjectDescription uses the same rule, so both descriptions agree.
			int j = m_ChartWallCollection.LastIndexOf( this );
			sb.Append( "<Wall> <parameter value = \"" );
			// The empty format spec prints the plain integer, so chart 0 with wall 2 produces two
			// parameter values "0" and "2" inside the Wall element.
			sb.AppendFormat( "{0:}\"", i );
			sb.Append( "/> <parameter value = \"" );
			sb.AppendFormat( "{0:}\"", j );
			sb.Append( "/>  </Wall>" );
			
			return sb.ToString( );
		}
		
		/// -------------------------------------------------------------------------------
		/// GetChartElement
		/// -------------------------------------------------------------------------------
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public ChartElement GetChartElement( )
		{
			return ChartElement.Wall;
		}

		/// -------------------------------------------------------------------------------
		/// GetObjectDescription
		/// -------------------------------------------------------------------------------
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
		{
			objectDescription.m_Object = this;
			objectDescription.m_nChartElement = ChartElement.Wall;
			// The indices match GetEventDescription: [0] is the chart's position in its chart
			// collection and [1] is the wall's position in its wall collection.
			objectDescription.m_arrIndices = new int[2];
			objectDescription.m_arrIndices[0] = m_Chart.m_ChartCollection.IndexOf( m_Chart );
			objectDescription.m_arrIndices[1] = m_ChartWallCollection.LastIndexOf( this );
		}

		/// <summary>
		/// Controls the visibility of the chat wall
		/// </summary>
		[CategoryAttribute( "General" )]
		[DescriptionAttribute( "Controls the visibility of the chat wall" )]
		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		/// <summary>
		/// Specifies the width of the chart wall
		/// </summary>
		[DefaultValueAttribute( 3.0f )]
		[CategoryAttribute( "General" )]
		[DescriptionAttribute( "Specifies the width of the chart wall" )]
		public float Width
		{
			get  { return m_fWidth; }
			set
			{
				// Negative widths clamp to zero, so m_fWidth is never below zero; for example -2.5
				// stores 0 and 4 stores 4.
				if( value < 0.0f )
				{
					m_fWidth = 0;
				}
				else
				{
					m_fWidth = value;
				}
			}
		}

		/// <summary>
		/// Gives access to the FillEffect object controlling the fill 
		/// effect applied on the chart wall
		/// </summary>
		[CategoryAttribute( "Appearance" )]
		[DescriptionAttribute( "Gives access to the FillEffect object controlling the fill effect applied on the chart wall" )]
		public FillEffect FillEffect
		{
			get { return m_FillEffect; }
			set { m_FillEffect = value; }
		}

		/// <summary>
		/// Gives access to the LineProperties object controlling the line 
		/// properties applied on the chart wall border
		/// </summary>
		[CategoryAttribute( "Appearance" )]
		[DescriptionAttribute( "Gives access to the LineProperties object controlling the line properties applied on the chart wall border" )]
		public LineProperties Border
		{
			get { return m_Border; }
			set { m_Border = value; }
		}

		/// <summary>
		/// Controls the shadow of the wall.
		/// </summary>
		[CategoryAttribute( "Appearance" )]
		[DescriptionAttribute( "Controls the shadow of the wall." )]
		public Shadow Shadow
		{
			get { return m_Shadow; }
			set { m_Shadow = value; }
		}

		/// <summary>
		/// Gives access to the Interactivity object controlling the interactivity 
		/// features of the chart wall
		/// </summary>
		[CategoryAttribute( "General" )]
		[DescriptionAttribute( "Gives access to the Interactivity object controlling the interactivity features of the chart wall" )]
		public Interactivity Interactivity
		{
			get { return m_Interactivity; }
			set { m_Interactivity = value; }
		}

		internal float GetVisibleWidth( )
		{
			// A hidden wall takes up no space, so layout can add this value without checking
			// Visible.
			if( !m_bVisible )
				return 0.0f;
			else
				return m_fWidth;
		}

		internal string GetName( )
		{
			// An unlisted wall type returns an empty name rather than throwing.
			switch( m_Type )
			{
				case ChartWallType.Left :
					return "Left";

				case ChartWallType.Back :
					return "Back";

				case ChartWallType.Right :
					return "Right";

				case ChartWallType.Front :
					return "Front";

				case ChartWallType.Floor :
					return "Floor";

				case ChartWallType.Radar:
					return "Radar";
				case ChartWallType.Polar:
					return "Polar";
			}

			return "";
		}
		
		/// -------------------------------------------------------------------------------
		/// PrepareForRender
		/// -------------------------------------------------------------------------------
		internal virtual void PrepareForRender( )
		{
		}

		/// -------------------------------------------------------------------------------
		/// RenderPolygons
		/// -------------------------------------------------------------------------------
		internal virtual void RenderPolygons( SceneGL scene, RenderPass rm )
		{
		}

		/// -------------------------------------------------------------------------------
		/// RenderLines
		/// -------------------------------------------------------------------------------
		internal virtual void RenderLines( SceneGL scene, ref WallsRenderInfo w )
		{
		}

		/// <summary>
		/// Draws a wall on its own, as the chart does for the radar and polar backgrounds: its
		/// body in the polygon pass.
		/// </summary>
		internal void Render( SceneGL scene, RenderPass rp )
		{
			if ( rp == RenderPass.PolygonRendering )
				RenderPolygons( scene, rp );
		}

		/// <summary>
		/// The flat chart draws only the back wall (see ChartWallCollection.Render2D); a wall drawn
		/// on its own leaves the 2D picture to its axis.
		/// </summary>
		internal void Render2D( SceneGDI scene, RenderPass rp )
		{
		}

		/// <summary>
		/// These polygon-offset factor and unit pairs are compile-time constants, so NonSerialized
		/// has no effect on them. Walls use the largest pair and stripes use smaller ones, keeping
		/// the layers at distinct depth offsets so they do not z-fight.
		/// </summary>
		[NonSerialized]
		protected const float fWallsPOFactor = 1.0f;

		[NonSerialized]
		protected const float fWallsPOUnits = 2.0f;

		[NonSerialized]
		protected const float fStripesPOFactor1 = 0.7f;

		[NonSerialized]
		protected const float fStripesPOUnits1 = 1.5f;

		[NonSerialized]
		protected const float fStripesPOFactor2 = 0.50f;

		[NonSerialized]
		protected const float fStripesPOUnits2 = 1.0f;

		/// <summary>
		/// The type (an enumeration) of the wall (Left, Right, Floor, Back, Front)
		/// </summary>
		internal ChartWallType m_Type;

		/// <summary>
		/// The visibility of the wall
		/// </summary>
		internal bool m_bVisible;

		/// <summary>
		/// The width of the wall on the screen
		/// </summary>
		internal float m_fWidth;

		/// <summary>
		/// The FillEffect object defining the base drawing effect of the chart wall
		/// </summary>
		internal FillEffect m_FillEffect;

		/// <summary>
		/// Defines the border line properties (color, width, dash style) of the chart wall
		/// </summary>
		internal LineProperties m_Border;

		/// <summary>
		/// Defines the interactivity of the chart wall
		/// </summary>
		internal Interactivity m_Interactivity;

		/// <summary>
		/// The ChartWallCollection object by which this chart wall is referenced
		/// </summary>
		[NonSerialized]
		internal ChartWallCollection m_ChartWallCollection;

		/// <summary>
		/// Shadow Properties
		/// </summary>
		internal Shadow m_Shadow;

		/// <summary>
		/// The chart object by which this chart wall is referenced
		/// </summary>
		[NonSerialized]
		internal Chart m_Chart;

		/// <summary>
		/// The parent object of this chart wall
		/// </summary>
		[NonSerialized]
		protected IRebindableParent m_Parent;

		/// -------------------------------------------------------------------------------
		/// SetLeftRightTextureFace
		/// -------------------------------------------------------------------------------
		protected void SetLeftRightTextureFace( SceneGL scene )
		{
			// Texture planes are set only when a texture is bound; otherwise nothing is changed.
			if( scene.CurrentTexture == null )
				return;

			// The three points lie in the plane x = 0 and span Y from the outer begin to m_fEndY
			// and Z from the outer begin to the outer end, so the texture maps across the Y-Z
			// extent of the side walls.
			Vector p0 = new Vector( 0.0f, m_Chart.m_fOuterBeginY, m_Chart.m_fOuterBeginZ );
			Vector p1 = new Vector( 0.0f, m_Chart.m_fEndY, m_Chart.m_fOuterBeginZ );
			Vector p2 = new Vector( 0.0f, m_Chart.m_fOuterBeginY, m_Chart.m_fOuterEndZ );

            scene.CurrentTexture.SetTextureGenerationPlanes( ref p0, ref p1, ref p2 );
		}

		/// -------------------------------------------------------------------------------
		/// SetTopBottomTextureFace
		/// -------------------------------------------------------------------------------
		protected void SetTopBottomTextureFace( SceneGL scene )
		{
			if( scene.CurrentTexture == null )
				return;

			// The three points lie in the plane y = 0, so the texture maps across the X-Z extent
			// of the floor.
			Vector p0 = new Vector( m_Chart.m_fOuterBeginX, 0.0f, m_Chart.m_fOuterBeginZ );
			Vector p1 = new Vector( m_Chart.m_fOuterBeginX, 0.0f, m_Chart.m_fOuterEndZ );
			Vector p2 = new Vector( m_Chart.m_fOuterEndX, 0.0f, m_Chart.m_fOuterBeginZ );

            scene.CurrentTexture.SetTextureGenerationPlanes( ref p0, ref p1, ref p2 );
		}

		/// -------------------------------------------------------------------------------
		/// SetFrontBackTextureFace
		/// -------------------------------------------------------------------------------
		protected void SetFrontBackTextureFace( SceneGL scene )
		{
			if( scene.CurrentTexture == null )
				return;

			// The three points lie in the plane z = 0, so the texture maps across the X-Y extent.
			// Y ends at m_fEndY rather than an outer end value, as in the left and right faces.
			Vector p0 = new Vector( m_Chart.m_fOuterBeginX, m_Chart.m_fOuterBeginY, 0.0f );
			Vector p1 = new Vector( m_Chart.m_fOuterBeginX, m_Chart.m_fEndY, 0.0f );
			Vector p2 = new Vector( m_Chart.m_fOuterEndX, m_Chart.m_fOuterBeginY, 0.0f );

            scene.CurrentTexture.SetTextureGenerationPlanes( ref p0, ref p1, ref p2 );
		}
	}
}
