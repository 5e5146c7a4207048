/*
 * Keeps a scene's lighting settings (light sources, lighting switches and global ambient colour)
 * and offers a dialog and an embedded editor control for changing them. Editing always works on
 * copies. ShowEditor hands a shallow copy to an object form and copies the result back only when
 * the dialog is not cancelled. The editor control clones what it is given and what it returns, and
 * shows its working model in a property grid beside a 3D preview. In the preview, choosing a
 * predefined scheme or changing a property redraws the scene.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Standard
{
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [Editor( typeof( ObjectEditor ), typeof( UITypeEditor ) )]
  public class LightModel : LightModelBase, ICloneable, IRebindable, IUserControlSupport
  {

    #region Constructors/Destructor

    public LightModel()
    {
      // Starts with its own light source collection, so the property getter never returns null
      // unless null is assigned.
      m_LightSourceCollection = new LightSourceCollection();
    } // LightModel()
    #endregion // Constructor/Destructor


    #region Methods

    #region ICloneable Implementation

    /// <summary>
    /// The copy is rebound to the same parent as this model, so a copied model can still find the
    /// control that owns it.
    /// </summary>
    public object Clone()
    {
      LightModel copy = new LightModel();
      copy.InitFromLightModel( this );
      copy.UpdateBackpointers( m_Parent );
      return copy;
    } // Clone()

    #endregion // ICloneable Implementation

    #region IRebindable Implementation

    [EditorBrowsable( EditorBrowsableState.Never )]
    public void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
    } // UpdateBackpointers()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public void ClearBackpointers()
    {
      m_Parent = null;
    } // ClearBackpointers()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public void CreateNonSerializedObjects()
    {
    } // CreateNonSerializedObjects()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public IRebindableParent GetParent()
    {
      return m_Parent;
    } // GetParent()

    [EditorBrowsable( EditorBrowsableState.Never )]
    public void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    } // SetParent()

    #endregion // IRebindable

    #region IUserControlSupport Members

    /// <summary>
    /// The preview device is null when there is no parent or the parent does not convert to
    /// IBaseControl. The editor control is built either way.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public UserControlBase GetUserControl()
    {
      GraphicsDeviceBase preview = null;
      if( m_Parent != null )
      {
        IBaseControl baseControl = m_Parent.ConvertTo( typeof( IBaseControl ) ) as IBaseControl;
        if( baseControl != null )
          preview = baseControl.CreatePreviewDevice();
      }

      return new LightModelEditorUC( preview );
    } // GetUserControl()

    #endregion

    #region Public methods

    /// <summary>
    /// The light source collection is cloned through ICloneable, so this model does not hold the
    /// same collection object as the source.
    /// </summary>
    public void InitFromLightModel( LightModel lightModel )
    {
      ICloneable lightSourceCollection = lightModel.m_LightSourceCollection;
      m_LightSourceCollection = (LightSourceCollection)lightSourceCollection.Clone();

      m_bLocalViewpointLighting = lightModel.m_bLocalViewpointLighting;
      m_bEnableLighting         = lightModel.m_bEnableLighting;
      m_GlobalAmbientLight      = lightModel.m_GlobalAmbientLight;
    } // InitFromLightModel()

    public bool ShowEditor()
    {
      return ShowEditor( FormStartPosition.WindowsDefaultLocation, new System.Drawing.Point( 0, 0 ) );
    } // ShowEditor()

    public bool ShowEditor( FormStartPosition startPosition, System.Drawing.Point location )
    {
      ObjectForm frmObjectEditor = new ObjectForm( true );
      // The form edits a shallow copy. On Cancel this model is left as it was, and otherwise it
      // copies back from the form's output object.
      LightModel objCopy = (LightModel)MemberwiseClone();
      frmObjectEditor.m_ObjectIn = objCopy;

      frmObjectEditor.StartPosition = startPosition;
      frmObjectEditor.Location = location;

      if( frmObjectEditor.ShowDialog() == DialogResult.Cancel )
        return false;

      InitFromLightModel( (LightModel)( frmObjectEditor.m_ObjectOut ) );
      return true;
    } // ShowEditor()

    #endregion // Public methods

    #endregion // Methods


    #region Properties

    [Description( "Represents the collection of light sources that are applied to the scene." )]
    [Category( "General" )]
    public LightSourceCollection LightSources
    {
      get
      {
        return (LightSourceCollection)m_LightSourceCollection;
      }

      set
      {
        m_LightSourceCollection = value;
      }
    } // LightSources


    [DefaultValue( true )]
    [Description( "Enables/disables the lighting effects." )]
    [Category( "General" )]
    public bool EnableLighting
    {
      get
      {
        return m_bEnableLighting;
      }

      set
      {
        m_bEnableLighting = value;
      }
    }


    [DefaultValue( false )]
    [Description("Enables/disables local viewpoint lighting. The local viewpoint lighting controls the way OpenGL calculates specular reflection angles.")]
    [Category( "General" )]
    public bool LocalViewpointLighting
    {
      get
      {
        return m_bLocalViewpointLighting;
      }

      set
      {
        m_bLocalViewpointLighting = value;
      }
    }


    /// <summary>
    /// Reads and writes only the Color of the stored ambient light object, not the object itself.
    /// </summary>
    [Description( "Specifies the color of the global ambient light." )]
    [Category( "General" )]
    public System.Drawing.Color GlobalAmbientLight
    {
      get
      {
        return m_GlobalAmbientLight.Color;
      }

      set
      {
        m_GlobalAmbientLight.Color = value;
      }
    } // GlobalAmbientLight

    #endregion // Properties


    #region Base Class Method Override

    /// <summary>
    /// Factory used by the base class, so light sources created there are of the Standard
    /// LightSource type.
    /// </summary>
    protected override LightSourceBase CreateLightSource()
    {
      return new LightSource();
    } // CreateLightSource()

    #endregion // Base Class Method Override


    #region Members

    [NonSerialized]
    internal IRebindableParent m_Parent;

    #endregion // Members
  }

  [EditorBrowsable( EditorBrowsableState.Never )]
  public class LightModelEditorUC : UserControlBase
  {

    #region Constructors/Destructor

    /// <summary>
    /// The device is only handed over here; it is initialized in the Load handler, unlike
    /// UpdatePreviewDevice, which initializes at once.
    /// </summary>
    public LightModelEditorUC( Xceed.Chart.GraphicsCore.GraphicsDeviceBase device )
    {
      InitializeComponent();
      m_Preview.SetDevice( device );
    }  // LightModelEditorUC()

    public void UpdatePreviewDevice( Xceed.Chart.GraphicsCore.GraphicsDeviceBase device )
    {
      m_Preview.SetDevice( device );
      m_Preview.InitDevice();
    }  // UpdatePreviewDevice()


    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if( components != null )
        {
          components.Dispose();
        }
        // The preview is disposed explicitly along with the designer container.
        m_Preview.Dispose();
      }

      base.Dispose( disposing );
    } // Dispose()

    #endregion // Constructors/Destructor


    #region Designer Generated Code

    /// <summary>
    /// Lays out the property grid filling the left and a right-docked panel with the preview, the
    /// predefined-scheme list and the interaction-mode list. It wires four handlers: grid value
    /// changes, both list selections and Load.
    /// </summary>
    private void InitializeComponent()
    {
      this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
      this.panel1 = new System.Windows.Forms.Panel();
      this.PredefinedLightModelCombo = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.IModeComboBox = new System.Windows.Forms.ComboBox();
      this.m_Preview = new Xceed.Chart.GraphicsCore.Preview();
      this.panel1.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // PropertyGrid
      // 
      this.PropertyGrid.CommandsVisibleIfAvailable = true;
      this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PropertyGrid.LargeButtons = false;
      this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
      this.PropertyGrid.Name = "PropertyGrid";
      this.PropertyGrid.Size = new System.Drawing.Size(271, 376);
      this.PropertyGrid.TabIndex = 11;
      this.PropertyGrid.Text = "PropertyGrid";
      this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      this.PropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler( this.PropertyGrid_PropertyValueChanged );
      // 
      // panel1
      // 
      this.panel1.Controls.Add( this.label1 );
      this.panel1.Controls.Add( this.m_Preview );
      this.panel1.Controls.Add( this.PredefinedLightModelCombo );
      this.panel1.Controls.Add( this.groupBox1 );
      this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel1.Location = new System.Drawing.Point( 271, 0 );
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size( 202, 376 );
      this.panel1.TabIndex = 12;
      // 
      // PredefinedLightModelCombo
      // 
      this.PredefinedLightModelCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.PredefinedLightModelCombo.DropDownWidth = 167;
      this.PredefinedLightModelCombo.ItemHeight = 13;
      this.PredefinedLightModelCombo.Items.AddRange( new object[] {
                                                                    "None",
                                                                    "Soft Top Left",
                                                                    "Soft Frontal",
                                                                    "Soft Top Right",
                                                                    "Shiny Top Left",
                                                                    "Shiny Frontal",
                                                                    "Shiny Top Right",
                                                                    "Metallic Lustre",
                                                                    "Northern Lights"} );
      this.PredefinedLightModelCombo.Location = new System.Drawing.Point( 17, 272 );
      this.PredefinedLightModelCombo.MaxDropDownItems = 9;
      this.PredefinedLightModelCombo.Name = "PredefinedLightModelCombo";
      this.PredefinedLightModelCombo.Size = new System.Drawing.Size( 167, 21 );
      this.PredefinedLightModelCombo.TabIndex = 0;
      this.PredefinedLightModelCombo.SelectedIndexChanged += new System.EventHandler( this.PredefinedLightModelCombo_SelectedIndexChanged );
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point( 7, 179 );
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size( 96, 15 );
      this.label2.TabIndex = 0;
      this.label2.Text = "Interactivity Mode:";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point( 17, 251 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 169, 15 );
      this.label1.TabIndex = 10;
      this.label1.Text = "Set Predefined Light Model:";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add( this.IModeComboBox );
      this.groupBox1.Controls.Add( this.label2 );
      this.groupBox1.Location = new System.Drawing.Point( 8, 8 );
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size( 184, 235 );
      this.groupBox1.TabIndex = 9;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Preview";
      // 
      // IModeComboBox
      // 
      this.IModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.IModeComboBox.Items.AddRange( new object[] {
                                                        "Trackball",
                                                        "Zoom",
                                                        "Offset"} );
      this.IModeComboBox.Location = new System.Drawing.Point( 8, 200 );
      this.IModeComboBox.Name = "IModeComboBox";
      this.IModeComboBox.Size = new System.Drawing.Size( 167, 21 );
      this.IModeComboBox.TabIndex = 1;
      this.IModeComboBox.SelectedIndexChanged += new System.EventHandler( this.IModeComboBox_SelectedIndexChanged );
      // 
      // m_Preview
      // 
      this.m_Preview.Location = new System.Drawing.Point( 17, 27 );
      this.m_Preview.Name = "m_Preview";
      this.m_Preview.Size = new System.Drawing.Size( 165, 153 );
      this.m_Preview.TabIndex = 8;
      this.m_Preview.TabStop = false;
      // 
      // LightModelUserControl
      // 
      this.Controls.Add( this.PropertyGrid );
      this.Controls.Add( this.panel1 );
      this.Name = "LightModelUserControl";
      this.Size = new System.Drawing.Size( 473, 376 );
      this.Load += new System.EventHandler( this.LightModelUserControl_Load );
      this.panel1.ResumeLayout( false );
      this.groupBox1.ResumeLayout( false );
      this.ResumeLayout( false );

    } // InitializeComponent()

    #endregion // Designer Generated Code


    #region Members

    public Xceed.Chart.GraphicsCore.Preview m_Preview;
    private System.Windows.Forms.PropertyGrid PropertyGrid;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.ComboBox PredefinedLightModelCombo;
    private System.Windows.Forms.ComboBox IModeComboBox;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    #endregion // Members


    #region IUserControlSupport Members

    /// <summary>
    /// Returns a clone, so the caller's object never shares the preview's working model.
    /// </summary>
    public override void UpdateObject( ref object obj )
    {
      obj =  ((LightModel)m_Preview.m_LightModel).Clone( );
    } // UpdateObject()

    public override void UpdateFromObject( object obj )
    {
      // Clones the incoming object so grid edits don't touch it. Resetting the scheme list to -1
      // raises its change handler when the index actually changes, which only redraws the preview
      // and applies no scheme.
      m_Preview.m_LightModel =  (LightModel)( ( (ICloneable)obj ).Clone() );
      this.PropertyGrid.SelectedObject = m_Preview.m_LightModel;
      this.PredefinedLightModelCombo.SelectedIndex= -1;
    } // UpdateFromObject()

    #endregion


    #region UI Message Handlers

    /// <summary>
    /// The list position is cast straight to LightScheme, so the item order must match that enum:
    /// index 0, "None", becomes the value 0. Index -1 means no scheme and only redraws the preview.
    /// </summary>
    private void PredefinedLightModelCombo_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      if( this.PredefinedLightModelCombo.SelectedIndex != -1 )
      {
        m_Preview.m_LightModel.SetPredefinedScheme( (LightScheme)this.PredefinedLightModelCombo.SelectedIndex );
        this.PropertyGrid.Refresh( );
      }
      m_Preview.RefreshPreview( );
    } // PredefinedLightModelCombo_SelectedIndexChanged()


    /// <summary>
    /// The device is initialized before the first mode is chosen. Setting index 0 selects
    /// "Trackball" and fires the mode handler.
    /// </summary>
    private void LightModelUserControl_Load( object sender, System.EventArgs e )
    {
      m_Preview.InitDevice();
      IModeComboBox.SelectedIndex = 0;
      PropertyGrid.SelectedObject = m_Preview.m_LightModel;
    } // LightModelUserControl_Load()


    /// <summary>
    /// The list position is passed as the mode number, so "Trackball", "Zoom" and "Offset" map to
    /// 0, 1 and 2.
    /// </summary>
    private void IModeComboBox_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      m_Preview.SetInteractivityMode( IModeComboBox.SelectedIndex );
    } // IModeComboBox_SelectedIndexChanged()


    private void PropertyGrid_PropertyValueChanged( object s, System.Windows.Forms.PropertyValueChangedEventArgs e )
    {
      m_Preview.RefreshPreview( );
    } // PropertyGrid_PropertyValueChanged()

    #endregion // UI Message Handlers
  }
} 
