/*
 * A serializable watermark: a backplane carrying fill and frame, placed by alignment and
 * percentage margins and optionally sized as a percentage of the surface. Render measures it,
 * computes its origin, registers its Interactivity with the device and draws the backplane.
 * AlwaysOnTop decides in which collection pass it is drawn. The parent link is not serialized and
 * is restored through UpdateBackpointers. Type conversion and the event and object descriptions
 * all go through that parent, which is expected to be the list holding the watermark.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
  [Serializable]
	public class Watermark : ICloneable, IInteractivityCallback, IRebindable, IRebindableParent
	{
		#region Protected Members
		protected HorzAlign m_nHorzAlign;
		protected VertAlign m_nVertAlign;
		/// <summary>
		/// Margins are percentages of the surface width and height at which the alignment point is
		/// placed, not pixel offsets.
		/// </summary>
		protected float m_fHorizontalMargin;
		protected float m_fVerticalMargin;
		protected bool m_bAlwaysOnTop;
		/// <summary>
		/// When set, m_CustomSize is read as percentages of the surface size instead of asking the
		/// device for the image's best size.
		/// </summary>
		protected bool m_bUseCustomSize;
		protected SizeF m_CustomSize;
		
		protected Interactivity m_Interactivity;
    protected Backplane m_Backplane;
    
    /// <summary>
    /// Excluded from serialization, so after deserializing it is null until UpdateBackpointers or
    /// SetParent restores it.
    /// </summary>
    [NonSerialized]
    protected IRebindableParent m_Parent;
		#endregion
		
    
    #region Public Members
		/// <summary>
		/// Center alignment with 50 percent margins puts the watermark's middle at the middle of
		/// the surface.
		/// </summary>
		public Watermark()
		{
			m_nHorzAlign = HorzAlign.haCenter;
			m_nVertAlign = VertAlign.vaCenter;
			m_fHorizontalMargin = 50f;
			m_fVerticalMargin = 50f;
			m_bAlwaysOnTop = true;
			m_Backplane = new Backplane();
			m_Backplane.Visible = true;
			m_Interactivity = new Interactivity();
		}

		public object Clone()
		{
			Xceed.Chart.Utilities.ReflectorReplicator replicator = new Xceed.Chart.Utilities.ReflectorReplicator();
			Watermark clone = (Watermark)replicator.Replicate(this);
			return clone;
		}
		#endregion

    #region Members inherited from IRebindable

    [EditorBrowsable( EditorBrowsableState.Never )]
    public void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      Xceed.Chart.Utilities.ReflectorReplicator replicator = new Xceed.Chart.Utilities.ReflectorReplicator();
      replicator.UpdateBackpointers( this, this );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public void ClearBackpointers()
    {
      m_Parent = null;
      Xceed.Chart.Utilities.ReflectorReplicator replicator = new Xceed.Chart.Utilities.ReflectorReplicator();
      replicator.ClearBackpointers( this );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public void CreateNonSerializedObjects()
    {
    }

    #endregion
    
    #region IRebindableParent Members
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

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual bool CanConvertTo( Type parentType )
    {
      if( parentType.IsInstanceOfType( this ) )
        return true;
      if( m_Parent != null && m_Parent.CanConvertTo( parentType ) )
        return true;
      return false;
    }
    
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual object ConvertTo( Type parentType )
    {
      if( parentType.IsInstanceOfType( this ) )
      {
        return this;
      }
      else if( m_Parent != null && m_Parent.CanConvertTo( parentType ) )
      {
        return m_Parent.ConvertTo( parentType );
      }
      else
      {
        return null;
      }
    }

    #endregion
    
    #region IInteractivityCallback Members

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string GetEventDescription(int nID)
    {
    	if (m_Parent == null)
				return "";
			RebindableArrayList array = (RebindableArrayList)m_Parent;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("<Watermark> <parameter value = \"");
			sb.AppendFormat("{0:}\"", array.LastIndexOf(this));
			sb.Append("/>  </Watermark>");
    	return sb.ToString();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ChartElement GetChartElement()
    {
    	return ChartElement.ceWatermark;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void GetObjectDescription(int nID, ref ObjectDescription objectDescription)
    {
    	RebindableArrayList array = m_Parent as RebindableArrayList;
			objectDescription.m_Object = this;
			objectDescription.m_nChartElement = ChartElement.ceWatermark;
			objectDescription.m_arrIndices = new int[1];
			objectDescription.m_arrIndices[0] = array.LastIndexOf(this);
    }

    #endregion

    #region Properties
    [DefaultValue(HorzAlign.haCenter)]
		[Category("Position"), Description( "The HorzAlign of the watermark" )]
		public HorzAlign HorzAlign
		{
			get{ return m_nHorzAlign; }
			set{ m_nHorzAlign = value; }
		}

	  [Category("Position"), Description( "The VertAlign of the watermark" )]
		[DefaultValue(VertAlign.vaCenter)]
		public VertAlign VertAlign
		{
			get{ return m_nVertAlign; }
			set{ m_nVertAlign = value; }
		}

	  /// <summary>
	  /// For example, 25 on an 800-pixel-wide surface anchors the watermark at x = 200, with
	  /// HorzAlign deciding which of its points sits there.
	  /// </summary>
	  [DefaultValue(50f), Category("Position")]
		[Description( "The horizontal position of the watermark")]
		public float HorizontalMargin
		{
			get{ return m_fHorizontalMargin; }
			set{ m_fHorizontalMargin = value; }
		}

		[DefaultValue(50f), Category("Position")]
		[Description( "The vertical position of the watermark")]
		public float VerticalMargin
		{
		  get{ return m_fVerticalMargin; }
			set{ m_fVerticalMargin = value; }
		}
		
		[DefaultValue(false), Category("Dimensions")]
		[Description( "Whether or not the watermark will be displayed with custom size.")]
		public bool UseCustomSize
		{
			get{ return m_bUseCustomSize; }
			set{ m_bUseCustomSize = value; }
		}

    /// <summary>
    /// When UseCustomSize is set, GetWatermarkSize reads this as percentages of the surface: 25 by
    /// 10 on an 800 by 600 surface gives 200 by 60 pixels.
    /// </summary>
    [Category("Dimensions"), Description("The size of the watermark in pixels.")]
		[Editor(typeof(SizeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public SizeF CustomSize
		{
			get{ return m_CustomSize; }
			set{ m_CustomSize = value; }
		}

		[Category("Appearance"), Description( "Controls the fill effect applied on the watermark." )]
		public FillEffect FillEffect
		{
			get{ return (FillEffect)m_Backplane.m_FillEffect; }
			set{ m_Backplane.m_FillEffect = value; }
		}

		[Category("Appearance"),
		Description( "Controls the standard frame of the watermark." ),
		Editor(typeof( ImageAndStandardFrameTypeEditor ), typeof(System.Drawing.Design.UITypeEditor))]
		public StandardFrame StandardFrame
		{
			get{ return (StandardFrame)m_Backplane.m_StandardFrame; }
			set{ m_Backplane.m_StandardFrame = value; }
		}
		
		/// <summary>
		/// WatermarkCollection.Render draws a watermark only in the pass whose bTopOnly flag equals
		/// this value.
		/// </summary>
		[Category("Appearance"), Description( "Controls the Z posion of the watermark" )]
		[DefaultValue(true)]
		public bool AlwaysOnTop
		{
			get{ return m_bAlwaysOnTop; }
			set{ m_bAlwaysOnTop = value; }
		}

		[Category("Attributes"), Description( "Gives you access to the Interactivity object associated with the watermark" )]
		public Interactivity Interactivity
		{
			get{return m_Interactivity;}
			set{m_Interactivity = value;}
		}
		#endregion
		
    #region Internal Members

		/// <summary>
		/// Size and origin both derive from the camera surface dimensions. The Interactivity object
		/// is set as the event sink with ID 0 before the backplane is drawn in the resulting
		/// rectangle.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal void Render( GraphicsDeviceBase device )
		{
		  Size szBounds = device.CameraSurfaceDimensions;

			SizeF szRender = GetWatermarkSize( szBounds, device );
			Point ptOrigin = GetOriginPoint( szBounds, szRender );

			device.SetEventSink(m_Interactivity, 0);
		  device.BackplaneRenderer.Render( m_Backplane, new RectangleF( ptOrigin, szRender ), 0f, false );
		}
	  #endregion

		#region Protected Members
    /// <summary>
    /// Without a custom size, the device's best size for the backplane's fill effect is used.
    /// </summary>
    internal SizeF GetWatermarkSize( Size szBounds, GraphicsDeviceBase device )
    {
      if( m_bUseCustomSize )
        return new SizeF( m_CustomSize.Width*szBounds.Width/100f, m_CustomSize.Height*szBounds.Height/100f );

      return device.GetImageBestSize( m_Backplane.m_FillEffect );
    }

	  /// <summary>
	  /// Alignment chooses which point of the watermark lands on the margin anchor: center puts its
	  /// middle there, far its right or bottom edge, and any other value its left or top edge.
	  /// Example: surface width 800, margin 50, watermark width 200 and center alignment give -100
	  /// + 400 = 300, so it spans 300 to 500. The final cast truncates fractional coordinates.
	  /// </summary>
	  protected Point GetOriginPoint( Size szBounds, SizeF szWatermark )
		{
			float fOriginX = 0;
			float fOriginY = 0;

			switch( m_nHorzAlign )
			{
				case HorzAlign.haCenter:
					fOriginX -= szWatermark.Width/2;
					break;
				case HorzAlign.haFar:
					fOriginX -= szWatermark.Width;
					break;
			}
			switch( m_nVertAlign )
			{
				case VertAlign.vaCenter:
					fOriginY -= szWatermark.Height/2;
					break;
				case VertAlign.vaFar:
					fOriginY -= szWatermark.Height;
					break;
			}

			// add margins
			fOriginX += m_fHorizontalMargin*szBounds.Width/100;
			fOriginY += m_fVerticalMargin*szBounds.Height/100;

			return new Point( ( int )fOriginX, ( int )fOriginY );
		}

		#endregion
	}
}
