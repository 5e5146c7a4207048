using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Text;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Represents a stripe of colored background that can be displayed
  /// in any chart plane (Back, Left, Bot) and which represents a specified
  /// number range on the axis.
  /// </summary>
  [Serializable]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class AxisStripe : ICloneable, IInteractivityCallback, IRebindable, IRebindableParent, IUserControlSupport
  {
    // [VB2COM]
    // Miminal bound for the stripe
    protected double m_dFrom;
    // [VB2COM]
    // Maximal bound for the stripe
    protected double m_dTo;
    // [VB2COM]
    // Collection of chart walls where to show the stripe
    protected TypedArrayList m_arrWalls;
    // [VB2COM]
    // Gives access to the axis stripe interactivity parameters
    internal Interactivity m_Interactivity;
    // [VB2COM]
    // Determines the appearance of the surface
    internal FillEffect m_FillEffect;
    // Backpointer to the axis 
    [NonSerialized]
    internal Axis m_Axis;
    // Backpointer to the axis stripe collection
    [NonSerialized]
    internal AxisStripeCollection m_AxisStripeCollection;
    // Backpointer
    [NonSerialized]
    protected IRebindableParent m_Parent;

    /// <summary>
    /// A new stripe shows on no wall. The collection's Add selects a default wall.
    /// </summary>
    public AxisStripe()
    {
      m_arrWalls = new TypedArrayList( typeof( ChartWallType ) );
      m_Interactivity = new Interactivity();
      m_FillEffect = new FillEffect();
      m_FillEffect.SetSolidColor( Color.RoyalBlue );
      m_FillEffect.Specular = Color.Black;
      CreateNonSerializedObjects();
    }

    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      // Axis and collection are found by walking up the parent chain. Either is null if no
      // ancestor of that type exists.
      m_Axis = (Axis)m_Parent.ConvertTo( typeof( Axis ) );
      m_AxisStripeCollection = (AxisStripeCollection)m_Parent.ConvertTo( typeof( AxisStripeCollection ) );
      // Update the backpointers of all the sub-objects
      ReflectorReplicator p = new ReflectorReplicator();
      p.UpdateBackpointers( this, this );
    }

    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public void ClearBackpointers()
    {
      m_Parent = null;
      m_Axis = null;
      m_AxisStripeCollection = null;
      // Clear the backpointers of all the sub-objects
      ReflectorReplicator p = new ReflectorReplicator();
      p.ClearBackpointers( this );
    }

    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public void CreateNonSerializedObjects()
    {
      ReflectorReplicator p = new ReflectorReplicator();
      p.CreateNonSerializedObjects( this );
    }

    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public virtual IRebindableParent GetParent()
    {
      return ( m_Parent );
    }
    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }
    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public virtual bool CanConvertTo( Type parentType )
    {
      // The stripe answers for its own type first, then defers to its parent chain.
      if ( parentType.IsInstanceOfType( this ) )
      {
        return ( true );
      }
      if ( m_Parent != null )
      {
        if ( m_Parent.CanConvertTo( parentType ) )
        {
          return ( true );
        }
      }
      return ( false );
    }
    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public virtual object ConvertTo( Type parentType )
    {
      if ( parentType.IsInstanceOfType( this ) )
      {
        return ( this );
      }
      if ( m_Parent != null )
      {
        return ( m_Parent.ConvertTo( parentType ) );
      }
      return ( null );
    }


    /// <summary>
    /// Requires backpointers to be set; it dereferences m_Axis and m_AxisStripeCollection. The
    /// parameters are chart index, axis index and stripe index, in that order.
    /// </summary>
    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public string GetEventDescription( int nID )
    {
      StringBuilder sb = new StringBuilder();
      sb.Append( "<AxisStripe> <parameter value = \"" );
      sb.AppendFormat( "{0:}\"", m_Axis.m_Chart.m_ChartCollection.IndexOf( m_Axis.m_Chart ) );
      sb.Append( "/> <parameter value = \"" );
      sb.AppendFormat( "{0:}\"", m_Axis.m_AxisCollection.LastIndexOf( m_Axis ) );
      sb.AppendFormat( "/> <parameter value = \"{0:}\"", m_AxisStripeCollection.LastIndexOf( this ) );
      sb.Append( "/>  </AxisStripe>" );
      return ( sb.ToString() );
    }

    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public ChartElement GetChartElement()
    {
      return ( ChartElement.AxisStripes );
    }

    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
    {
      objectDescription.m_Object = this;
      objectDescription.m_nChartElement = ChartElement.AxisStripes;
      objectDescription.m_arrIndices = new int[3];
      objectDescription.m_arrIndices[0] = m_Axis.m_Chart.m_ChartCollection.IndexOf( m_Axis.m_Chart );
      objectDescription.m_arrIndices[1] = m_Axis.m_AxisCollection.LastIndexOf( m_Axis );
      objectDescription.m_arrIndices[2] = m_AxisStripeCollection.LastIndexOf( this );
    }

    // Clone the current object along with its children objects
    public object Clone()
    {
      ReflectorReplicator p = new ReflectorReplicator();
      // The copy is bound to this stripe's parent, so it resolves the same axis and collection
      // without being in that collection.
      AxisStripe axisStripe = (AxisStripe)p.Replicate( this );
      if ( m_Parent != null )
        axisStripe.UpdateBackpointers( m_Parent );
      return ( axisStripe );
    }

    // Gets the user control associated with this object that should be used in IDE programs
    public UserControlBase GetUserControl()
    {
      return ( new AxisStripeUserControl() );
    }

    // [VB2COM]
    // Determines the appearance of the background inside the axis stripe.
    [Category( "Appearance" )]
    [Description( "Fill effect of the stripe" )]
    public FillEffect FillEffect
    {
      get
      {
        return ( m_FillEffect );
      }
      set
      {
        m_FillEffect = value;
      }
    }

    // [VB2COM]
    // The minimal number of the range associated with the stripe.
    [Category( "General" )]
    [DefaultValue( 0.0 )]
    [Description( "Specifies the beginning value of the axis stripe" )]
    public double From
    {
      get
      {
        return ( m_dFrom );
      }
      set
      {
        m_dFrom = value;
      }
    }

    // [VB2COM]
    // The maximal number of the range associated with the stripe.
    [Category( "General" )]
    [Description( "Specifies the ending value of the axis stripe" )]
    [DefaultValue( 0.0 )]
    public double To
    {
      get
      {
        return ( m_dTo );
      }
      set
      {
        m_dTo = value;
      }
    }

    // [VB2COM]
    // Gives access to the interactivity parameters associated with the stripe.
    [Category( "General" )]
    [Description( "Gives you access to the Interactivity object associated with the stripe" )]
    public Interactivity Interactivity
    {
      get
      {
        return ( m_Interactivity );
      }
      set
      {
        m_Interactivity = value;
      }
    }

    // [VB2COM] [EXPERTS-ONLY]
    // Gets a flag indicating whether this stripe is displayed on the specified chatr wall.
    // Return			: Boolean			true if the stripe is displayed is the specified wall.
    // Param			wall				The wall for which we want the stripe visibility.
    public bool GetShowAtWall( ChartWallType wall )
    {
      // Wall list holds each wall at most once, because SetShowAtWall never adds a duplicate.
      for ( int i = 0; i < m_arrWalls.Count; i++ )
      {
        if ( (ChartWallType)m_arrWalls[ i ] == wall )
        {
          return ( true );
        }
      }
      return ( false );
    }

    // [VB2COM] [EXPERTS-ONLY]
    // Display or hide this stripe on the selected chart wall
    // Return			: void		
    // Param			wall		Specifies the chart wall for which to display or hide the stripe.
    // Param			bDisplay	true means the strip will be displayed on the specified chart wall, false
    //							otherwise.
    public void SetShowAtWall( ChartWallType wall, bool bDisplay )
    {
      // Check that the wall is allowed
      bool bFound = false;
      // Needs m_Axis set. A wall missing from the axis's allowed list throws even when hiding.
      for ( int i = 0; i < m_Axis.m_arrAllowedWalls.Count; i++ )
      {
        if ( (ChartWallType)m_Axis.m_arrAllowedWalls[ i ] == wall )
        {
          bFound = true;
          break;
        }
      }
      if ( !bFound )
      {
        throw new ArgumentException( "The specified chart wall is not allowed for this axis stripe", "wall" );
      }
      // Adding an already shown wall does nothing, which keeps the list free of duplicates.
      if ( bDisplay == true )
      {
        // Check if the face is already present in the collection
        for ( int i = 0; i < m_arrWalls.Count; i++ )
        {
          if ( (ChartWallType)m_arrWalls[ i ] == wall )
          {
            return;
          }
        }
        // Otherwise add the face to the collection
        m_arrWalls.Add( wall );
      }
      else // Remove the specified wall from the stripe
      {
        // Removing a wall that is not shown does nothing. Stopping at the first match is enough
        // because duplicates never occur.
        for ( int i = 0; i < m_arrWalls.Count; i++ )
        {
          if ( (ChartWallType)m_arrWalls[ i ] == wall )
          {
            m_arrWalls.RemoveAt( i );
            return;
          }
        }
      }
    }
  }
}
