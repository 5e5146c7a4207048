/*
 * A positioned text label for a chart: the margins are percentages of the camera surface, and the
 * text is drawn through a ChartText with its own backplane and font. A label knows its owning
 * parent only through m_Parent. That link is used to answer type conversion queries up the
 * ownership chain and to report the label's index inside its list for interactivity. Clone and
 * UpdateBackpointers restore that link after replication, because it is not serialized.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
  public class ChartLabel : ICloneable, IInteractivityCallback, IRebindable, IRebindableParent
  {
	  // protected data members.   
	  protected float m_fHorizontalMargin;
	  /// <summary>
	  /// Margins are percentages (0 to 100) of the camera surface size, not pixels; 50 and 50 place
	  /// the text origin in the centre.
	  /// </summary>
	  protected float m_fVerticalMargin;
	  protected string m_sText; 

	  protected ChartText m_TextProps;
	  protected Interactivity m_Interactivity;

	  /// <summary>
	  /// Not serialized, so a deserialized label has no parent until UpdateBackpointers or
	  /// SetParent is called.
	  /// </summary>
	  [NonSerialized]
	  protected IRebindableParent m_Parent = null;

	  #region Constructors
    public ChartLabel()
    { 
      // Init runs first so the text style and interactivity objects exist before the text is
      // stored.
      Init();
      m_sText = "";
    }

    public ChartLabel( string text )
    {
      Init();
      m_sText = text;
    }
	  #endregion

    #region Private / Internal / Protected Methods

	  [EditorBrowsable( EditorBrowsableState.Never )]
	  public void Init()
    {
      m_fHorizontalMargin = 50f;
      m_fVerticalMargin = 50f;
      m_TextProps = new ChartText();
      // Grows the visible backplane by 6 units around the text.
      m_TextProps.Backplane.Inflate = new SizeF( 6, 6 );
      m_TextProps.Backplane.Visible = true;
      m_TextProps.Font = new Font( "Arial", 12 );
      m_Interactivity = new Interactivity();
    }

    public object Clone()
    {
      
      // The replicated copy is given the same parent as this label, so it can report conversions
      // and indices as soon as it is placed.
      ReflectorReplicator rr = new ReflectorReplicator();

      ChartLabel clone = ( ChartLabel ) rr.Replicate( this );
      clone.UpdateBackpointers( m_Parent );
      return clone;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual bool CanConvertTo( Type parentType )
    {
      // Conversion succeeds if this label already is of the requested type or if some ancestor can
      // supply it. Example: a label owned by a ChartLabelCollection answers true for
      // typeof(ChartLabelCollection).
      if ( parentType.IsInstanceOfType( this ) )
        return true;
      
      if ( m_Parent != null )
      {
        if ( m_Parent.CanConvertTo( parentType ) )
          return true;
      }
      return false;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual object ConvertTo( Type parentType )
    {
      if ( parentType.IsInstanceOfType( this ) )
        return this;

      // Delegates up the chain and returns null if no ancestor supplies the type.
      if ( m_Parent != null )
      {
        if ( m_Parent.CanConvertTo( parentType ) )
          return m_Parent.ConvertTo( parentType );
      }
      return null; 
    }
  
    [EditorBrowsable( EditorBrowsableState.Never )]
    public void UpdateBackpointers( IRebindableParent parent )
    {
      // The parent is set before the replicator walks this label's members, passing this label as
      // both arguments.
      m_Parent = parent;

      ReflectorReplicator rr = new ReflectorReplicator();
      rr.UpdateBackpointers( this, this );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public void ClearBackpointers()
    {
      m_Parent = null;

      ReflectorReplicator rr = new ReflectorReplicator();
      rr.ClearBackpointers( this );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public void CreateNonSerializedObjects()
    {
      ReflectorReplicator rr = new ReflectorReplicator();
      rr.CreateNonSerializedObjects( this );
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

	  #region IInteractivityCallback Members
    [EditorBrowsable( EditorBrowsableState.Never )]
	  public string GetEventDescription( int nID )
	  {
      // Without a parent there is no index to describe, so the result is empty.
      if ( m_Parent == null )
        return "";
			RebindableArrayList labels = m_Parent as RebindableArrayList;
			StringBuilder strb = new StringBuilder();
			strb.Append("<Label> <parameter value = \"");
			// Writes the label's position in its parent list; LastIndexOf means a label added
			// twice reports its later position.
			strb.AppendFormat("{0:}\"", labels.LastIndexOf(this));
			strb.Append("/>  </Label>");
			return strb.ToString();
	  }

	  /// <summary>
	  /// Retrieve the type of this chart Element.
	  /// </summary>
	  /// <returns>The value of the ChartElement enumerator that corresponds to this chart
	  /// element (ChartElement.CHART_ELEMENT_CHART_LABEL).</returns>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public ChartElement GetChartElement()
	  {
		  return ChartElement.CHART_ELEMENT_CHART_LABEL;
	  }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
	  {
			// When the parent is not a list (or is null) the description is cleared so callers see
			// no element at all.
			RebindableArrayList labels = m_Parent as RebindableArrayList;
	    if ( labels == null )
	    {
	      objectDescription.m_Object = null;
	      objectDescription.m_nChartElement = 0;
	      objectDescription.m_arrIndices = null;
	      return;
	    }			
			
      objectDescription.m_Object = this;
      objectDescription.m_nChartElement = ChartElement.CHART_ELEMENT_CHART_LABEL;
      objectDescription.m_arrIndices = new int[ 1 ];
      // The single index is the label's position in its list, found by LastIndexOf.
      objectDescription.m_arrIndices[ 0 ] = labels.LastIndexOf( this );
	  }

	  #endregion

    #region Public Properties

    [Description( "The text displayed by the label" )]
    [Category( "Text" )]
    public string Text
    {
      get
      {
        return m_sText;
      }
      set
      {
        m_sText = value;
      }
    }

    [Description( "The horizontal position (or origin point) of the label object" )]
    [DefaultValue( 50.0F )]
    [Category( "Position" )]
    public float HorizontalMargin
    {
      get
      {
        return m_fHorizontalMargin;
      }
      set
      {
        m_fHorizontalMargin = value;
      }
    }

    [Description( "The vertical position (or origin point) of the label object" )]
    [DefaultValue( 50.0F )]
    [Category( "Position" )]
    public float VerticalMargin
    {
      get
      {
        return m_fVerticalMargin;
      }
      set
      {
        m_fVerticalMargin = value;
      }
    }

    [Description( "Gives you access to the ChartText applied on the label's text" )]
    [Category( "Text" )]
    public ChartText TextProps
    {
      get
      {
        return m_TextProps;
      }
      set
      {
        m_TextProps = value;
      }
    }

    [Description( "Gives you access to the Interactivity object associated with the label" )]
    [Category( "Attributes" )]
    public Interactivity Interactivity
    {
      get
      {
        return m_Interactivity;
      }
      set
      {
        m_Interactivity = value;
      }
    }
    #endregion

    #region Rendering Methods
    [EditorBrowsable( EditorBrowsableState.Never )]
    public void Render2D( GraphicsDeviceBase device )
    {
      Size szCameraDim = device.CameraSurfaceDimensions;
    
      // Margins map onto 0 to Width-1 and 0 to Height-1. Example: on a 401x201 surface, 50 and 50
      // give the point (200, 100).
      PointF ptLoc = new PointF( m_fHorizontalMargin* (float)(szCameraDim.Width-1)/100.0f,
       m_fVerticalMargin *(float)(szCameraDim.Height-1)/100.0f );

      // set the event sink...
      device.SetEventSink( m_Interactivity, 0 );

      m_TextProps.Render2D( device, ptLoc, m_sText );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public void Render( GraphicsDeviceBase device )
    {
      Vector ptLoc = new Vector();

      Size szCameraDim = device.CameraSurfaceDimensions;
      ptLoc.x = m_fHorizontalMargin* (float)(szCameraDim.Width-1)/100.0f;
      ptLoc.y = m_fVerticalMargin *(float)(szCameraDim.Height-1)/100.0f;
      // Same percentage mapping as Render2D, at a fixed small depth of 0.001.
      ptLoc.z = 0.001f;

      // set the event sink...
      device.SetEventSink( m_Interactivity, 0 );
      m_TextProps.Render( device, null, ptLoc, m_sText );
    }
    #endregion

    #region Methods pertaining to Labels as collection
    
    /// <summary>
    /// Top aligned at 6 percent of the height and centred horizontally, so the text hangs below a
    /// point near the top edge.
    /// </summary>
    internal void InitAsHeader()
    {
      m_TextProps.VertAlign = VertAlign.VERT_ALIGN_TOP;
      m_fVerticalMargin = 6;

      m_TextProps.HorzAlign = HorzAlign.HORZ_ALIGN_CENTER;
      m_fHorizontalMargin = 50;

      m_TextProps.Font = new Font( "Arial", 12, FontStyle.Bold );
    }

    internal void InitAsFooter()
    {
      m_TextProps.VertAlign = VertAlign.VERT_ALIGN_BOTTOM;
      // Bottom aligned at 94 percent of the height, so the text sits above a point near the bottom
      // edge.
      m_fVerticalMargin = 94;

      m_TextProps.HorzAlign = HorzAlign.HORZ_ALIGN_CENTER;
      m_fHorizontalMargin = 50;

      m_TextProps.Font = new Font( "Arial", 12, FontStyle.Bold );
    }

    #endregion
  }
}
