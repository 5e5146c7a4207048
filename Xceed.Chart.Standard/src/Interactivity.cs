/*
 * Holds the interactive settings of one chart object (cursor, tooltip, URL, new-window flag and
 * custom image-map attributes) and answers the per-object queries from them. The nID argument is
 * ignored by every getter, so one instance gives the same answers for every object ID it serves.
 * Element and description queries are forwarded to a callback obtained from the parent in
 * UpdateBackpointers. Until that call, and again after deserialization since the parent and
 * callback are not serialized, those forwarded queries fall back to empty results.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
using Xceed.Chart.UIControls;


namespace Xceed.Chart.Standard
{
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [TypeConverter( typeof( BrowseablePropertyConverter ) )]
  public class Interactivity : IObjectEventSink, ICloneable, IRebindable
  {

    #region Constructors/Destructor

    /// <summary>
    /// Each instance draws its own unique number. The strings start empty rather than null, so the
    /// getters return "" until a property is set to something else.
    /// </summary>
    public Interactivity()
    {
      m_nUniqueNumber = UniqueNumberCounter.GetNextUniqueNumber();
      m_sURL = "";
      m_sTooltip = "";
      m_sCustomMapAreaAttributes = "";
      m_nCursorType = CursorType.NoCursor;
      m_bOpenInNewWindow = false;
    } // Interactivity()

    #endregion


    #region Methods

    #region IObjectEventSink

    /// <summary>
    /// The cursor changes for every CursorType except NoCursor.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual bool GetChangeCursor( int nID )
    {
      return (m_nCursorType != CursorType.NoCursor);
    } // GetChangeCursor()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual int GetCursorType( int nID )
    {
      return (int)m_nCursorType;
    } // GetCursorType()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual bool GetOpenInNewWindow( int nID )
    {
      return m_bOpenInNewWindow;
    } // GetOpenInNewWindow()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual string GetTooltipText( int nID )
    {
      return m_sTooltip;
    } // GetTooltipText()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual string GetURL( int nID )
    {
      return m_sURL;
    } // GetURL()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual string GetCustomMapAreaAttributes( int nID )
    {
      return m_sCustomMapAreaAttributes;
    } // GetCustomMapAreaAttributes()

    /// <summary>
    /// Maps the stored CursorType to the matching Windows Forms cursor. NoCursor and any value
    /// outside the listed cases both give Cursors.Default.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual Cursor GetCursor( int nID )
    {
      switch( m_nCursorType )
      {
        case CursorType.NoCursor:
          return Cursors.Default;
        case CursorType.AppStarting:
          return Cursors.AppStarting;
        case CursorType.Arrow:
          return Cursors.Arrow;
        case CursorType.Cross:
          return Cursors.Cross;
        case CursorType.Hand:
          return Cursors.Hand;
        case CursorType.Help:
          return Cursors.Help;
        case CursorType.HSplit:
          return Cursors.HSplit;
        case CursorType.IBeam:
          return Cursors.IBeam;
        case CursorType.No:
          return Cursors.No;
        case CursorType.NoMove2D:
          return Cursors.NoMove2D;
        case CursorType.NoMoveHoriz:
          return Cursors.NoMoveHoriz;
        case CursorType.NoMoveVert:
          return Cursors.NoMoveVert;
        case CursorType.PanEast:
          return Cursors.PanEast;
        case CursorType.PanNE:
          return Cursors.PanNE;
        case CursorType.PanNorth:
          return Cursors.PanNorth;
        case CursorType.PanNW:
          return Cursors.PanNW;
        case CursorType.PanSE:
          return Cursors.PanSE;
        case CursorType.PanSouth:
          return Cursors.PanSouth;
        case CursorType.PanSW:
          return Cursors.PanSW;
        case CursorType.PanWest:
          return Cursors.PanWest;
        case CursorType.SizeAll:
          return Cursors.SizeAll;
        case CursorType.SizeNESW:
          return Cursors.SizeNESW;
        case CursorType.SizeNS:
          return Cursors.SizeNS;
        case CursorType.SizeNWSE:
          return Cursors.SizeNWSE;
        case CursorType.SizeWE:
          return Cursors.SizeWE;
        case CursorType.UpArrow:
          return Cursors.UpArrow;
        case CursorType.VSplit:
          return Cursors.VSplit;
        case CursorType.WaitCursor:
          return Cursors.WaitCursor;
        default:
          return Cursors.Default;
      }
    } // GetCursor()

    /// <summary>
    /// With no callback attached this returns the ChartElement whose underlying value is 0.
    /// </summary>
    public virtual ChartElement GetChartElement( )
    {
      if( m_pInteractivityCallback == null )
        return 0;
      return m_pInteractivityCallback.GetChartElement( );
    } // GetChartElement()


    /// <summary>
    /// With no callback attached, only m_nChartElement is written, as NoElement. The rest of the
    /// caller's description is left as passed in.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
    {
      if( m_pInteractivityCallback == null )
      {
        objectDescription.m_nChartElement = ChartElement.NoElement;
        return;
      }

      m_pInteractivityCallback.GetObjectDescription( nID, ref objectDescription );
    } // GetObjectDescription()

    /// <summary>
    /// The server event of the owning element, in the form the series write: the element's event
    /// name as the tag (the first name of its ChartElement value, as the server control looks it
    /// up), then one parameter per index of its object description.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual string GetServerEventDescription( int nID )
    {
      // A detached object describes nothing, like a detached series.
      if( m_pInteractivityCallback == null )
        return "";

      // The description is filled in by the owning element through the callback for this nID, and
      // its indices become the parameters below.
      ObjectDescription objectDescription = new ObjectDescription();
      m_pInteractivityCallback.GetObjectDescription( nID, ref objectDescription );

      string sEventName = "";
      // Takes the first enum name whose value equals the element, so of several names sharing one
      // value the earliest declared wins. If none matches, the name stays empty and the tags come
      // out as "<>" and "</>".
      foreach( string sName in Enum.GetNames( typeof( ChartElement ) ) )
      {
        if( (ChartElement)Enum.Parse( typeof( ChartElement ), sName ) == GetChartElement() )
        {
          sEventName = sName;
          break;
        }
      }

      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.AppendFormat( "<{0}>", sEventName );
      if( objectDescription.m_arrIndices != null )
        foreach( int nIndex in objectDescription.m_arrIndices )
          sb.AppendFormat( " <parameter value = \"{0}\"/>", nIndex );
      sb.AppendFormat( " </{0}>", sEventName );

      return sb.ToString();
    } // GetServerEventDescription()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual int GetUniqueNumber()
    {
      return m_nUniqueNumber;
    } // GetUniqueNumber()

    #endregion // IObjectEventSink


    #region ICloneable

    /// <summary>
    /// The copy is detached: it gets a fresh unique number and no parent or callback until
    /// UpdateBackpointers is called on it.
    /// </summary>
    public object Clone()
    {
      Interactivity copy = new Interactivity();
      copy.InitFromInteractivity( this );
      return copy;
    } // Clone()

    #endregion // ICloneable


    #region IRebindable

    /// <summary>
    /// The parent is stored before the replicator runs. The cast is explicit, so a non-null
    /// conversion result that is not an IInteractivityCallback throws, while a null result leaves
    /// the object detached.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      m_pInteractivityCallback = (IInteractivityCallback)( parent.ConvertTo( typeof( IInteractivityCallback ) ) );
 
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.UpdateBackpointers( this, parent );
    } // UpdateBackpointers()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void ClearBackpointers()
    {
      // Only the parent is cleared here; the callback field is not reset by this method.
      m_Parent = null;

      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.ClearBackpointers( this );
    } // ClearBackpointers()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void CreateNonSerializedObjects()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.CreateNonSerializedObjects( this );
    } // CreateNonSerializedObjects()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    } // GetParent()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    } // SetParent()

    #endregion // IRebindable

    #endregion // Methods


    #region Properties

    [Description( "The cursor type when the mouse is over the object." )]
    [Category( "General" )]
    public CursorType CursorType
    {
      get
      {
        return m_nCursorType;
      }

      set
      {
        m_nCursorType = value;
      }
    } // CursorType


    [Description( "The tooltip of the object when the mouse passes over it." )]
    [Category( "General" )]
    public string Tooltip
    {
      get
      {
        return m_sTooltip;
      }

      set
      {
        m_sTooltip = value;
      }
    } // Tooltip


    [Description( "The URL to redirect the browser to when the user clicks on the object." )]
    [Category( "General" )]
    public string URL
    {
      get
      {
        return m_sURL;
      }

      set
      {
        m_sURL = value;
      }
    } // URL


    [Description( "Whether or not to open a new window to show the specified URL Page." )]
    [Category( "General" )]
    public bool OpenInNewWindow
    {
      get
      {
        return m_bOpenInNewWindow;
      }

      set
      {
        m_bOpenInNewWindow = value;
      }
    } // OpenInNewWindow


    [Description( "A custom script to be injected in the mouse move event when the component is generating an image map response.")]
    [Category( "General" )]
    public string CustomMapAreaAttributes
    {
      get
      {
        return m_sCustomMapAreaAttributes;
      }

      set
      {
        m_sCustomMapAreaAttributes = value;
      }
    } // CustomMapAreaAttributes

    #endregion // Properties


    #region Attributes

    /// <summary>
    /// Not copied by InitFromInteractivity or Clone, so it stays unique to this instance.
    /// </summary>
    int                      m_nUniqueNumber;
    [NonSerialized] protected IRebindableParent m_Parent;

    /// <summary>
    /// Not serialized, so it is null after deserialization until UpdateBackpointers sets it again.
    /// </summary>
    [NonSerialized]
    protected IInteractivityCallback m_pInteractivityCallback;

    protected string          m_sURL;
    protected string          m_sTooltip;
    protected string m_sCustomMapAreaAttributes;
    protected CursorType        m_nCursorType;
    protected bool            m_bOpenInNewWindow;

    #endregion // Attributes


    #region Private/Internal methods

    /// <summary>
    /// Copies the five user-facing settings only. The unique number, parent and callback of this
    /// instance are kept.
    /// </summary>
    public void InitFromInteractivity( Interactivity interactivity )
    {
      m_sURL         = interactivity.m_sURL;
      m_sTooltip     = interactivity.m_sTooltip;
      m_nCursorType  = interactivity.m_nCursorType;
      m_bOpenInNewWindow = interactivity.m_bOpenInNewWindow;
      m_sCustomMapAreaAttributes = interactivity.m_sCustomMapAreaAttributes;
    } // InitFromInteractivity()

    #endregion // Private/Internal methods
  }
}
