/*
 * Colors a 3D surface series by value bands taken from a palette and draws it through an OpenGL
 * scene, leaving the geometry to subclasses through the abstract hooks. Render runs once per pass.
 * In picking mode it sets up the render cache and draws selection polygons. The Main pass chooses
 * the palette, rebuilds the automatic one and fills polygons, or, when the fill is translucent,
 * only requests an alpha pass and leaves filling to the AntiAlias pass. The Lines pass draws the
 * frame. The zone and mesh helpers share m_Palette, m_ZoneTriangle and m_fPaletteAlpha, which
 * InitRenderCache sets, so it must run first, after CreateNonSerializedObjects has created the
 * triangle and automatic palette.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.GraphicsCore;


namespace Xceed.Chart.Core
{
	[ Serializable()]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	///<summary>Base class for all series where values are mapped to a color palette.</summary>
	public abstract class SurfaceSeriesBase:SeriesBase,IDataUserControl
	{
    #region Fields

    /// <summary>
    /// Used only when m_bAutomaticPalette is false. The constructor seeds it with 0 as Red and 100
    /// as Blue, which makes one legend zone from 0 to 100.
    /// </summary>
    protected Palette m_CustomPalette              = null;
    protected bool m_bDrawFlat                     = false;
    protected bool m_bSmoothPalette                = false;
    protected bool m_bPaletteFrame                 = false;
    protected bool m_bAutomaticPalette             = true;
    protected bool m_bSyncPaletteWithAxisScale     = true;
    /// <summary>
    /// The number of equal intervals in the automatic palette when it is not synced to the axis.
    /// Because the setter clamps this to at least 1, BuildAutoPalette never divides by zero here,
    /// and it produces this many plus one entries.
    /// </summary>
    protected int m_nPaletteSteps                  = 3;
    protected SurfaceFillStyle m_FillStyle         = SurfaceFillStyle.Zone;
    protected SurfaceFrameStyle m_FrameStyle       = SurfaceFrameStyle.Contour;
    protected SurfacePositionMode m_PositionMode   = SurfacePositionMode.AxisBegin;
    protected double m_dPositionValue              = 0;
    protected LineProperties m_FrameLine           = new LineProperties();
    protected FillEffect m_FillEffect              = new FillEffect();
    protected ValueFormatting m_ValueFormat        = new ValueFormatting();

    [ NonSerialized()]
      [ChildField()]
    internal ZoneTriangle m_ZoneTriangle           = null;
    [ NonSerialized()]
      [ChildField()]
    internal Palette m_AutoPalette                 = null;
    /// <summary>
    /// The palette in use for the current render, either m_AutoPalette or m_CustomPalette as picked
    /// by InitRenderCache. It is null until then, and the legend and zone helpers read it.
    /// </summary>
    [ NonSerialized()]
    internal Palette m_Palette                     = null;
    /// <summary>
    /// Reset in Render for each pass: front to back for opaque fills, back to front for the
    /// translucent fill and for lines.
    /// </summary>
    [ NonSerialized()]
    internal RenderOrder m_RenderOrder             = RenderOrder.FrontRight2BackLeft;
    /// <summary>
    /// Fill opacity in the range 0 to 1. Any value other than 1 moves polygon drawing from the Main
    /// pass to the AntiAlias pass.
    /// </summary>
    [ NonSerialized()]
    internal float m_fPaletteAlpha                 = 1;
    /// <summary>
    /// The scene coordinate of the flat surface. CalcFlatElevation sets it, and only in flat mode.
    /// </summary>
    [ NonSerialized()]
    internal float m_fFlatElevation                = 0;
    /// <summary>
    /// Bounds for the unsynced automatic palette. When both are 0 the step is 0, and
    /// BuildAutoPalette falls back to 0.01.
    /// </summary>
    [ NonSerialized()]
    internal double m_dDataMinY                    = 0;
    [ NonSerialized()]
    internal double m_dDataMaxY                    = 0;
    /// <summary>
    /// Static, so it is shared by every instance. BuildAutoPalette cycles through it with the index
    /// modulo 8, so the ninth entry is Red again.
    /// </summary>
    [ NonSerialized()]
    internal static Color[] m_arrPalColors         = { Color.Red, Color.Orange, Color.Yellow, 
                                                       Color.LightGreen, Color.LimeGreen,
                                                       Color.CornflowerBlue, Color.MediumSlateBlue, Color.Purple };

    #endregion Fields

    #region Internal methods

    internal abstract void RenderZoneFilling          ();
    internal abstract void RenderUniformFilling       ();
    internal abstract void RenderFrameMeshContour     ( SceneGL scene );
    internal abstract void RenderFrameDots            ( SceneGL scene );
    internal abstract void RenderSelectionPolygons    ( SceneGL scene );
    internal abstract void SetTexturePlane            ( SceneGL scene );
    internal abstract bool HasNoSegments              ();
    internal abstract int  GetCellCountX              ();

    #endregion Internal methods

    #region Properties
    #region Design Group
		[ CategoryAttribute( "Palette"), 
			Description( "Gives access to the custom palette associated with the surface.")]
		public Palette Palette
		{
      get { return m_CustomPalette;   } 
			set { m_CustomPalette = value;  }
		}

		[ DefaultValue( false),
			CategoryAttribute( "Palette"),
			Description( @"When this property is enabled the zone colors gradate smoothly from one to another.")]
		public bool SmoothPalette
		{
			get 
			{
				return m_bSmoothPalette;
			}
			set 
			{
        m_bSmoothPalette = value;
			}
		}

    [ DefaultValue( true),
			CategoryAttribute( "Palette"),
		  Description( "Switches between automatic and custom palette mode.")]
		public bool AutomaticPalette
		{
			get 
			{
        return m_bAutomaticPalette;
			}
			set 
			{
        m_bAutomaticPalette = value;
			}
		}

    [ DefaultValue( true),
      CategoryAttribute( "Palette"),
		  Description( "Synchronizes the automatic palette with the current scale of the vertical axis.")]
		public bool SyncPaletteWithAxisScale
		{
			get 
			{
        return m_bSyncPaletteWithAxisScale;
			}
			set 
			{
        m_bSyncPaletteWithAxisScale = value;
			}
		}

    [ DefaultValue( 3),
      CategoryAttribute( "Palette"),
      Description( "Controls the number of entries in the automatic palette.")]
    public int PaletteSteps
    {
      get 
      {
        return m_nPaletteSteps;
      }
      set
      {
        // Values below 1 are stored as 1, so setting 0 or -5 keeps a single interval.
        m_nPaletteSteps = Math.Max( 1, value);
      }
    }

    [ CategoryAttribute( "Appearance"), 
      Description( "Controls the appearance of the surface frame lines and dots.")]
    public LineProperties FrameLine
    {
      get { return m_FrameLine;   } 
      set { m_FrameLine = value;  }
    }

    [ Category( "Appearance"),
      Description( "Controls the fill effect applied to the surface.")]
    public FillEffect FillEffect
    {
      get { return m_FillEffect;     }
      set { m_FillEffect = value;    }
    }

    [ DefaultValue( SurfaceFillStyle.Zone),
      CategoryAttribute( "Appearance"), 
      Description( @"Controls the way in which the surface is filled.")]
    public SurfaceFillStyle FillStyle
    {
		  get 
		  {
			  return m_FillStyle;
		  }
      set
      {
        m_FillStyle = value;
      }
    }

    [ CategoryAttribute( "Appearance"), 
      Description( "Controls the surface frame style.")]
    [ DefaultValue( SurfaceFrameStyle.Contour)]
    public SurfaceFrameStyle FrameStyle
    {
		  get 
		  {
			  return m_FrameStyle;
		  }
      set
      {
        m_FrameStyle = value;
      }
    }

    [ CategoryAttribute( "Appearance"), 
      DefaultValue( false),
      Description( "When set to true the frame is displayed with the current palette colors.")]
    public bool PaletteFrame
    {
      get { return m_bPaletteFrame;   } 
      set { m_bPaletteFrame = value;  }
    }

    [ CategoryAttribute( "Formatting"),
      Description( "Gives access to the ValueFormatting object controlling the formatting of the elevation values.")]
    public ValueFormatting ValueFormatting
    {
      get { return m_ValueFormat;   }
    }

    [ Description( @""),
    CategoryAttribute( "Interactivity"),]
    public     SurfaceSeriesInteractivity     Interactivity
    {
        // The cast holds because the constructor stores a SurfaceSeriesInteractivity and the
        // setter only accepts that type.
        get { return (SurfaceSeriesInteractivity)m_Interactivity; }
        set { m_Interactivity = value;             } 
    }

    #endregion Design group

    #region Contour Chart group
    [ Description( "Draws the surface in flat mode (contour chart)."),
      CategoryAttribute( "Contour Chart"),
      DefaultValue( false)]
    public bool DrawFlat
    {
      get { return m_bDrawFlat;   } 
      set { m_bDrawFlat = value;  }
    }

    [ DefaultValue( SurfacePositionMode.AxisBegin),
      Description( "Controls the vertical position of the surface. Used in flat mode only."),
      CategoryAttribute( "Contour Chart"),]
    public SurfacePositionMode PositionMode
    {
      get { return m_PositionMode;  }
      set
      {
        m_PositionMode = value;
      }
    }

    [ Description( "Specifies the value for the vertical position of the surface. Used in flat mode only."),
      CategoryAttribute( "Contour Chart"),
      DefaultValue( 0d)]
    public double PositionValue
    {
      get
      {
        return m_dPositionValue;
      }
      set
      {
        m_dPositionValue = value;
      }
    }
    #endregion Contour Chart group
    #endregion Properties

    #region Public interfaces
    [ EditorBrowsableAttribute( EditorBrowsableState.Never)]
    public     SurfaceSeriesBase()  :  base()
    {
      m_Interactivity       = new SurfaceSeriesInteractivity();
      // PopulateLegendSeriesCustom replaces these tags with each palette band's limits, formatted
      // by m_ValueFormat.
      m_Legend.m_sFormat    = "<zone_begin> - <zone_end>";

      m_CustomPalette = new Palette();
      m_CustomPalette.Add( 0,   Color.Red);
      m_CustomPalette.Add( 100, Color.Blue);

      m_Palette = null;
      m_fPaletteAlpha = 1;
      m_RenderOrder = RenderOrder.FrontRight2BackLeft;

      m_dDataMinY = 0;
      m_dDataMaxY = 0;
    }

		///<summary>Creates the user control that allows the user to edit the series data.</summary>
    [ EditorBrowsableAttribute( EditorBrowsableState.Never)]
		public UserControl GetUserControl( DataSeriesGrid grid)
		{
			return new SurfaceDataUserControl( grid, this);
		}

    [ EditorBrowsableAttribute( EditorBrowsableState.Never)]
    public override void CreateNonSerializedObjects()
    {
      // The base objects are created first. The null checks let repeated calls keep the existing
      // triangle and automatic palette.
      base.CreateNonSerializedObjects();

      if( m_ZoneTriangle == null)
        m_ZoneTriangle = new ZoneTriangle();

      if( m_AutoPalette == null)
        m_AutoPalette = new Palette();
    }

    #endregion Public interfaces

    #region Internal methods

    internal override void PopulateLegendSeries()
    {
      // In this mode the whole series gets one legend entry, drawn with the frame line and fill
      // effect.
      LegendDataItem item = new LegendDataItem( m_sName, GetLegendMarkShape(),
        m_FrameLine, m_FillEffect);

      m_Chart.m_Legend.Data.Items.AddEx( item);
    }

    internal override void PopulateLegendSeriesCustom()
    {
      LegendDataItem item;
      LegendMarkShape markShape = GetLegendMarkShape();
      TypedArrayList ar = this.m_Chart.m_Legend.Data.Items;
      // A single black line object is shared by every item this method adds.
      LineProperties lineMarker = new LineProperties( 1, Color.Black);
      int n;

      // Relies on m_Palette having been set by InitRenderCache; before that it is null.
      if(m_bSmoothPalette)
      {
        // In smooth mode there is one item per entry, showing only its value. The <zone_begin> and
        // <zone_end> tags of the default format are replaced with that value too.
        for( n=0; n<m_Palette.Count; n++)
        {
          item = new LegendDataItem( markShape);

          item.m_MarkLineProps = lineMarker;
          item.m_MarkFillEffect.SetSolidColor( m_Palette.ColorByIndex(n));

          string sFormat = m_Legend.m_sFormat;
          double dBegin = m_Palette.ValueByIndex( n);
          ReplaceFormatCommandValue( "<zone_value>", dBegin, m_ValueFormat, ref sFormat);
          ReplaceFormatCommandValue( "<zone_begin>", dBegin, m_ValueFormat, ref sFormat);
          ReplaceFormatCommandValue( "<zone_end>", dBegin, m_ValueFormat, ref sFormat);
          item.Text = sFormat;

          ar.Add( item);
        }
        return;
      }

      double dLowValue;
      double dHighValue;
      // There is one item per adjacent pair of entries. A palette with 0, 50 and 100 gives "0 -
      // 50" and "50 - 100", each colored with its lower entry. An empty palette makes this -1, so
      // no items are added.
      int nNumClass = ( m_Palette.Count-1);

      for( n=0; n<nNumClass; n++)
      {
        dLowValue = m_Palette.ValueByIndex( n);
        dHighValue = m_Palette.ValueByIndex( n+1);

        string sFormat = m_Legend.m_sFormat;
        ReplaceFormatCommandValue( "<zone_begin>", dLowValue, m_ValueFormat, ref sFormat);
        ReplaceFormatCommandValue( "<zone_end>", dHighValue, m_ValueFormat, ref sFormat);

        item = new LegendDataItem( markShape);
        item.Text = sFormat;

        // Always black
        item.m_MarkLineProps = lineMarker;
        // Only the fill effect can be used.
        item.m_MarkFillEffect.SetSolidColor( m_Palette.ColorByIndex( n));

        ar.Add( item);
      }
    }

    internal override void Render( SceneGL scene, RenderPass rm)
    {
      base.Render( scene, rm);

      // Pending geometry is flushed before this series changes scene state.
      scene.FlushArrays();
      if( scene.RenderMode != DeviceRenderMode.OpenGl) // picking
      {
        InitRenderCache( scene);
        RenderForSelection( scene);
        return;
      }
      // 3D rendering
      switch( rm)
      {
      case RenderPass.Main:
        InitRenderCache( scene);
        // The palette is rebuilt only in the Main pass, so the AntiAlias and Lines passes reuse
        // what Main built.
        BuildAutoPalette();
        // A translucent fill is skipped here. It is drawn later, back to front, in the AntiAlias
        // branch, so blending is laid over surfaces that are farther away.
        if( m_fPaletteAlpha != 1)
        {
          scene.AlphaPassIsRequested = true;
          break;
        }
        m_RenderOrder = RenderOrder.FrontRight2BackLeft;
        RenderPolygons( scene);
        break;
      case RenderPass.AntiAlias:
        if( m_fPaletteAlpha != 1)
        {
          m_RenderOrder = RenderOrder.BackLeft2FrontRight;
          RenderPolygons( scene);
        }
        break;
      case RenderPass.Lines:
        m_RenderOrder = RenderOrder.BackLeft2FrontRight;
        RenderLines( scene);
        break;
      }
    }

    internal override bool CanRender()
    {
      // The series refuses to render on the software device, whatever the base class decides.
      if ( m_ChartControl.m_Settings.RenderDevice == RenderDevice.Software)
        return false;

      return base.CanRender();
    }

    internal virtual void InitRenderCache( SceneGL scene)
    {
      m_Palette = ( m_bAutomaticPalette ? m_AutoPalette : m_CustomPalette);
      // Opacity comes from the diffuse color's alpha byte. For example, 128 gives about 0.502,
      // which turns on the alpha pass.
      m_fPaletteAlpha = m_FillEffect.Diffuse.A / 255F;
      // The zone triangle gets the same palette and alpha, so band filling and isolines match the
      // legend.
      m_ZoneTriangle.m_Palette = m_Palette;
      m_ZoneTriangle.m_fAlpha = m_fPaletteAlpha;

		  if( m_bDrawFlat)
			  CalcFlatElevation();
    }

    private void RenderForSelection( SceneGL scene)
    {
      if( this.HasNoSegments())
        return;

      // Two-sided rendering is enabled and the previous state is kept in OrigVal. Polygon offset
      // is switched off during picking and then both are restored.
      bool OrigVal = scene.EnableTwoSidedRenderingNF();
      scene.DisablePolygonOffsetNF();
      RenderSelectionPolygons( scene);
      scene.EnablePolygonOffsetNF();
      scene.DisableTwoSidedRenderingNF( OrigVal);
    }

    private void RenderPolygons( SceneGL scene)
    {
      // Filling is skipped when the style is None or when the subclass reports no segments.
      if( m_FillStyle == SurfaceFillStyle.None)
        return;
      if( this.HasNoSegments())
          return;
      scene.ActivateFillEffect( m_FillEffect);
      // The texture plane is set only when the fill effect actually bound a texture.
      if( scene.CurrentTexture != null)
        SetTexturePlane( scene);
      // Color material is enabled only for zone filling, where polygons get their color from the
      // palette.
      if( m_FillStyle == SurfaceFillStyle.Zone)
        scene.EnableColorMaterialNF();

      bool OrigVal = scene.EnableTwoSidedRenderingNF();
      // If there is no border or the border width is 0, we render zone filling
      // and frame on the same Z level.
      bool bNoGap = ( ( m_FrameStyle == SurfaceFrameStyle.None) ||
        !m_FrameLine.CanRender());
      // When a frame will be drawn, the fill is pushed back by half the frame width, so a width of
      // 2 gives 1.0. This keeps the lines drawn in the Lines pass from being hidden by the fill.
      if( bNoGap)
        scene.DisablePolygonOffsetNF();
      else
        scene.PolygonOffsetNF( m_FrameLine.Width * 0.5F, 1);

      switch( m_FillStyle)
      {
      case SurfaceFillStyle.Zone:
        RenderZoneFilling();
        break;
      case SurfaceFillStyle.Uniform:
        RenderUniformFilling();
        break;
      }
      // Re-enables the offset switched off in the no-gap case. Color material and two-sided state
      // are then restored for later series.
      if( bNoGap)
        scene.EnablePolygonOffsetNF();
      scene.DisableColorMaterialNF();
      scene.DisableTwoSidedRenderingNF( OrigVal);
    }

    private void RenderLines( SceneGL scene)
    {
      if( this.HasNoSegments())
        return;
      if( !m_FrameLine.CanRender())
        return;
      // The line properties are activated before the style switch, even though the None style
      // draws nothing.
      scene.ActivateLineProperties( m_FrameLine);

      switch( m_FrameStyle)
      {
      case SurfaceFrameStyle.None:
        break;
      case SurfaceFrameStyle.Dots:
        RenderFrameDots( scene);
        break;
      // Every style other than None and Dots goes to the mesh and contour drawing.
      default:
        RenderFrameMeshContour( scene);
		break;
      }
    }

    internal void RenderZoneFilledTriangle()
    {
      // The number of bands between adjacent palette entries. A palette with fewer than two
      // entries draws only the base triangle.
      int nNumClass = m_Palette.Count-1;

      // The base triangle is drawn first, and each band is then drawn over it. With three entries
      // the bands are 0 to 1 and 1 to 2.
      m_ZoneTriangle.RenderNormal();
      // smooth palette? Contouring effect simulated throught
      // each color class contribution. Final color defined by superposition of
      // all contributions.
      if( m_bSmoothPalette )
      {
        for( int nClassIndex=0;nClassIndex<nNumClass;nClassIndex++)
        {
          m_ZoneTriangle.SetIsolines( nClassIndex, nClassIndex+1);
          m_ZoneTriangle.RenderSmoothColorPolygon();
        }
        return;
      }
      // Single color contouring
      for( int nClassIndex=0;nClassIndex<nNumClass;nClassIndex++)
      {
        m_ZoneTriangle.SetIsolines( nClassIndex, nClassIndex+1);
        m_ZoneTriangle.RenderSingleColorPolygon();
      }
    }

    internal void RenderZoneFramedTriangle()
    {
      // do we use the color palette for the frame stroke ?
      if ( m_bPaletteFrame)
      {
        // Draws one isoline per palette entry, not per band, so three entries give three isolines,
        // each in that entry's color.
        for( int nClassIndex=0; nClassIndex<m_Palette.Count; nClassIndex++)
        {
		      Xceed.Chart.GraphicsGL.GLSurfacePolygon.Color( m_Palette.ColorByIndex( nClassIndex));
          m_ZoneTriangle.RenderIsoline( nClassIndex);
        }
        return;
      }
      // standard color border with contouring simulation
      for( int nClassIndex=0; nClassIndex<m_Palette.Count; nClassIndex++)
        m_ZoneTriangle.RenderIsoline( nClassIndex);
    }

    internal void RenderMeshLine( SurfacePoint p1, SurfacePoint p2)
    {
      // do we use the color palette for the frame stroke ?
      if ( m_bPaletteFrame)
      {
        // With a palette frame, the segment from p1 to p2 is split by band, one pass for each
        // adjacent pair of entries.
        int nNumClass = m_Palette.Count - 1;
        if ( m_bSmoothPalette)
        {
          for( int nClassIndex=0;nClassIndex<nNumClass;nClassIndex++)
          {
            m_ZoneTriangle.SetIsolines( nClassIndex, nClassIndex+1);
            m_ZoneTriangle.RenderSplitLineSmooth( p1, p2);
          }
          return;
        }
        
        for( int nClassIndex=0;nClassIndex<nNumClass;nClassIndex++)
        {
		    // Exact splitting sets each band to the color of its lower entry. The smooth branch
		    // above sets no color of its own.
		    Xceed.Chart.GraphicsGL.GLSurfacePolygon.Color( m_Palette.ColorByIndex( nClassIndex));
          m_ZoneTriangle.SetIsolines( nClassIndex, nClassIndex+1);
          m_ZoneTriangle.RenderSplitLineExact( p1, p2);
        }
        return;
      }
      // Standard color border with contouring simulation
	  Xceed.Chart.GraphicsGL.GLSurfacePolygon.Vertex( ref p1.m_vec);
	  Xceed.Chart.GraphicsGL.GLSurfacePolygon.Vertex( ref p2.m_vec);
    }

    internal void CalcFlatElevation()
    {
      // Any mode not listed here leaves the previous elevation unchanged.
      switch( m_PositionMode)
      {
      case SurfacePositionMode.CustomValue:
        // Value must be converted into a scene coordinate.
        m_fFlatElevation = m_VerticalAxis.GetValueCoordinate( m_dPositionValue);
        break;
      case SurfacePositionMode.AxisBegin:
        m_fFlatElevation = m_VerticalAxis.m_AxisRuler.m_fBegin;
        break;
      case SurfacePositionMode.AxisEnd:
        m_fFlatElevation = m_VerticalAxis.m_AxisRuler.m_fEnd;
        break;
      }

      // We adjust the value if it represents the horizontal axis to avoid a PolygonOffset problem
      if( m_fFlatElevation == m_Chart.m_fBeginY)
        m_fFlatElevation += 0.2F;
    }

    internal void BuildAutoPalette()
    {
      // In custom mode m_Palette holds the user palette, which must not be cleared. Returning here
      // protects it.
      if( !m_bAutomaticPalette)
        return;

      // This clears the automatic palette, because InitRenderCache ran just before in the Main
      // pass.
      m_Palette.Clear();

      int n;

      if(this.m_bSyncPaletteWithAxisScale)
      {
        // There is one entry per displayed major tick. Ticks 0, 20 and 40 give Red, Orange and
        // Yellow, and a ninth tick would wrap back to Red.
        for( n=0; n<m_VerticalAxis.m_arrDisplayedMajorTicks.Count; n++)
        {
		      m_Palette.Add( CommonFunctions.ToDouble( m_VerticalAxis.m_arrDisplayedMajorTicks[n]), m_arrPalColors[n%8]);
        }
        return;
      }

      double dStart = 0;
      // The data range is split into m_nPaletteSteps equal intervals. For example, a minimum of 0,
      // a maximum of 90 and 3 steps give a step of 30.
      double dStep = ( m_dDataMaxY - m_dDataMinY) / m_nPaletteSteps;
      if( dStep == 0)
        dStep = 0.01;

      // The loop runs through steps inclusive, so it adds both ends of the range. The example
      // gives 0, 30, 60 and 90, colored Red, Orange, Yellow and LightGreen.
      for( n=0; n<=m_nPaletteSteps; n++)
      {
        dStart = m_dDataMinY + ( dStep * n);
        m_Palette.Add( dStart, m_arrPalColors[n%8]);
      }
    }

    #endregion Internal methods
	}
}
