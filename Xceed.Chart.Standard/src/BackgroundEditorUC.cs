/*
 * Provides three pieces of chart UI: a background editor control made of a property grid and a
 * live preview, the serializable Backplane settings object, and an internal tabbed backplane
 * control. BackgroundEditorUC keeps the Background being edited inside its preview. It binds the
 * grid to that Background on load and again after UpdateFromObject, redraws the preview on every
 * grid change, and hands out clones through UpdateObject. Backplane keeps its settings in
 * inherited fields. Its ShowEditor runs an ObjectForm dialog and copies the result back through
 * InitFromBackplane, and rendering is passed to the device's backplane renderer. BackplaneUC
 * creates its own Backplane, and on load it enables or disables its shadow controls and property
 * tabs to match its two check boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Hidden from editor browsing. Its only editing state is the Background held by the public
	/// preview, which both the grid and UpdateObject use.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
  public class BackgroundEditorUC : Xceed.Chart.Utilities.UserControlBase
  {
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.GroupBox groupBox1;
    /// <summary>
    /// The preview owns the drawing device and m_Background, the single Background instance that
    /// the grid edits and that UpdateObject clones.
    /// </summary>
    public Xceed.Chart.GraphicsCore.Preview            m_Preview;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.PropertyGrid PropertyGrid;

    public BackgroundEditorUC(Xceed.Chart.GraphicsCore.GraphicsDeviceBase device)
    {
      // InitializeComponent must run before SetDevice, because m_Preview is created there and
      // would still be null otherwise.
      InitializeComponent();
      m_Preview.SetDevice(device);
    }

    public void UpdatePreviewDevice(Xceed.Chart.GraphicsCore.GraphicsDeviceBase device)
    {
      // SetDevice comes before InitDevice so that the device being initialised is the new one.
      m_Preview.SetDevice(device);
      m_Preview.InitDevice();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Components and the preview are released only on an explicit Dispose, before the base class
      // disposes the control itself.
      if (disposing)
      {
        if (components != null) 
        {
          components.Dispose();
        }
        m_Preview.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.panel1 = new System.Windows.Forms.Panel();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.m_Preview = new Xceed.Chart.GraphicsCore.Preview();
      this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
      this.panel1.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.groupBox1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel1.Location = new System.Drawing.Point(271, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(202, 376);
      this.panel1.TabIndex = 14;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.m_Preview);
      this.groupBox1.Location = new System.Drawing.Point(8, 8);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(184, 183);
      this.groupBox1.TabIndex = 9;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Preview";
      // 
      // m_Preview
      // 
      this.m_Preview.Location = new System.Drawing.Point(9, 17);
      this.m_Preview.Name = "m_Preview";
      this.m_Preview.Size = new System.Drawing.Size(165, 153);
      this.m_Preview.TabIndex = 9;
      this.m_Preview.TabStop = false;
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
      this.PropertyGrid.TabIndex = 15;
      this.PropertyGrid.Text = "PropertyGrid";
      this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      this.PropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PropertyGrid_PropertyValueChanged);
      // 
      // BackgroundEditorUC
      // 
      this.Controls.Add(this.PropertyGrid);
      this.Controls.Add(this.panel1);
      this.Name = "BackgroundEditorUC";
      this.Size = new System.Drawing.Size(473, 376);
      this.Load += new System.EventHandler(this.BackgroundUserControl_Load);
      this.panel1.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    public override void UpdateObject(ref Object obj)
    {
      // A clone is handed out so that further edits in the grid do not change the object the
      // caller received.
      obj = m_Preview.m_Background.Clone();
    }

    /// <summary>
    /// obj must be ICloneable and clone to a Background, or the cast throws.
    /// </summary>
    public override void UpdateFromObject(Object obj)
    {
      m_Preview.m_Background = (Background)((ICloneable)obj).Clone();

      // The grid is re-pointed because the preview's background was replaced, and the grid would
      // otherwise keep editing the old instance.
      PropertyGrid.SelectedObject = m_Preview.m_Background;
    }

    public override string  GetCaption()
    {
      // The caption is a fixed string, whatever background is loaded.
      return "Background Editor";
    }

    /// <summary>
    /// The device is initialised here rather than in the constructor, so UpdatePreviewDevice must
    /// call InitDevice itself once the control is loaded.
    /// </summary>
    private void BackgroundUserControl_Load(object sender, System.EventArgs e)
    {
      m_Preview.InitDevice();
      // The preview's chart-drawing flag is cleared before the grid is bound, so every later
      // refresh runs with it off.
      m_Preview.m_bDrawChart = false;
      PropertyGrid.SelectedObject = m_Preview.m_Background;
    }

    /// <summary>
    /// Each grid edit redraws the preview at once, giving the live feedback.
    /// </summary>
    private void PropertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
    {
      m_Preview.RefreshPreview();
    }
  }

	/// <summary>
	/// Shown in property grids through ObjectEditor. Its Visible, Style, EdgePercent and Inflate
	/// properties read and write inherited fields directly, without checks.
	/// </summary>
	[Serializable]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[Editor(typeof(Xceed.Chart.Utilities.ObjectEditor),typeof (System.Drawing.Design.UITypeEditor))]
	public class Backplane : Xceed.Chart.GraphicsCore.BackplaneBase
	{
    /// <summary>
    /// The back-pointer is not serialized, so after deserialization it stays null until SetParent
    /// or UpdateBackpointers runs.
    /// </summary>
    [NonSerialized] private Xceed.Chart.Utilities.IRebindableParent m_Parent;

    public Backplane()
    {
      // Its parts exist from the start, as in ChartText, so the getters never hand out null.
      m_StandardFrame = new StandardFrame();
      m_ImageFrame = new ImageFrame();
      m_FillEffect = new FillEffect( System.Drawing.Color.White );
      m_Shadow = new Shadow();
    }

    #region Back-pointer methods

		/// <summary>
		/// Each back-pointer operation creates a new ReflectorReplicator and passes this object to
		/// it, so nothing is cached between calls.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)] 
		public override void UpdateBackpointers(Xceed.Chart.Utilities.IRebindableParent parent)
    {
      Xceed.Chart.Utilities.ReflectorReplicator rep = new Xceed.Chart.Utilities.ReflectorReplicator();
			rep.UpdateBackpointers(this,parent);
    }
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)] 
		public override void ClearBackpointers()
    {
      Xceed.Chart.Utilities.ReflectorReplicator rep = new Xceed.Chart.Utilities.ReflectorReplicator();
      rep.ClearBackpointers(this);
    }
		
    [EditorBrowsableAttribute(EditorBrowsableState.Never)] 
		public override void CreateNonSerializedObjects()
    {
      Xceed.Chart.Utilities.ReflectorReplicator rep = new Xceed.Chart.Utilities.ReflectorReplicator();
      rep.CreateNonSerializedObjects(this);
    }
		
    [EditorBrowsableAttribute(EditorBrowsableState.Never)] 
		public override IRebindableParent GetParent()
    {
      return m_Parent;
    }
		
    [EditorBrowsableAttribute(EditorBrowsableState.Never)] 
		public override void SetParent(Xceed.Chart.Utilities.IRebindableParent parent)
    {
      m_Parent = parent;   
    }

    #endregion

    #region Public properties

    [Category("General")]
    [Description("Controls the visibility of the back plane.")]
    public bool Visible
    {
      get
      {
        return base.m_bVisible;
      }
      set
      {
        base.m_bVisible = value;
      }
    }
    [Category("General")]
    [Description("Defines the style of the backplane.")]
    public BackplaneStyle Style
    {
      get
      {
        return base.m_nStyle;
      }
      set
      {
        base.m_nStyle = value;
      }
    }
    /// <summary>
    /// No range check is made here, so the value is stored as given.
    /// </summary>
    [Category("General")]
    [Description("Controls the edge size of the smooth edge or cut edge rectangle.")]

    public int EdgePercent
    {
      get
      {
        return base.m_nEdgePercent;
      }
      set
      {
        base.m_nEdgePercent = value;
      }
    }

		/// <summary>
		/// The value is stored without validation, and negative values are allowed.
		/// </summary>
		[Category("General")]
		[Description("Inflates the backplane dimensions in pixels.")]
		[Editor(typeof(Xceed.Chart.GraphicsCore.SizeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public SizeF Inflate
    {
      get
      {
        return base.m_Inflate;
      }
      set
      {
        base.m_Inflate = value;
      }
    }
		[Category("Appearance")]
		[Description("Controls the standard frame of the backplane.")]
    [Editor( typeof(Xceed.Chart.Standard.ImageAndStandardFrameTypeEditor), typeof(System.Drawing.Design.UITypeEditor) )]
    public StandardFrame StandardFrame
    {
      get
      {
        // The getter casts the inherited field, so a frame stored there that is not a
        // StandardFrame throws InvalidCastException when read. FillEffect and Shadow follow the
        // same rule.
        return (StandardFrame)m_StandardFrame;
      }
      set
      {
        m_StandardFrame = value;
      }
    }
		[Category("Appearance")]
		[Description("The fill effect applied on the backplane.")]
    public FillEffect FillEffect
    {
      get
      {
        return (FillEffect)m_FillEffect;
      }
      set
      {
        // The setter accepts any FillEffect, including null. InitFromBackplane copies into the
        // existing instance, so it relies on this field not being null.
        m_FillEffect = value;
      }
    }
		[Category("Appearance")]
		[Description("Controls the shadow of the backplane.")]
    public Shadow Shadow
    {
      get
      {
        return (Shadow)m_Shadow;
      }
      set
      {
        m_Shadow = value;
      }
    }

    #endregion

    # region Public methods

    public bool ShowEditor()
    {
      // Returns true only when the user confirms with OK and the edited settings have been copied
      // back into this instance.
      return ShowEditor(FormStartPosition.CenterParent,new Point(0,0));
    }

    /// <summary>
    /// With FormStartPosition.CenterParent, Windows Forms ignores the location, so it only matters
    /// for Manual.
    /// </summary>
    public bool ShowEditor(FormStartPosition startPosition, Point location)
    {
      // This backplane is the form's input. Changes reach this instance only through
      // InitFromBackplane, applied to the form's output object.
      ObjectForm objForm = new ObjectForm(true);
      objForm.m_ObjectIn = this;
      objForm.StartPosition = startPosition;
      objForm.Location = location;

      // Only OK writes the edited copy back. Any other result leaves this backplane untouched and
      // returns false. The cast throws if the form's output is not a Backplane.
      if (objForm.ShowDialog() == DialogResult.OK)
      {
        this.InitFromBackplane((Backplane)objForm.m_ObjectOut);
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Copies every setting from the given backplane into this instance, so existing references to
    /// this object see the new values. A null argument leaves everything unchanged. The fill effect
    /// and shadow are copied into this instance's existing objects rather than replaced, so both
    /// must already be non-null here.
    /// </summary>
    public void InitFromBackplane( Backplane backplane )
    {
      if (backplane == null)
      {
        return;
      }

      // Value settings are copied by assignment. m_FrameType is copied as well, even though no
      // property in this class exposes it.
      m_bVisible         = backplane.m_bVisible;
      m_nEdgePercent     = backplane.m_nEdgePercent;
      m_Inflate          = backplane.m_Inflate;
      m_nStyle           = backplane.m_nStyle;
      m_FrameType        = backplane.m_FrameType;

      // Both frames are cleared first so that a frame that is null on the source ends up null here
      // too, instead of keeping a stale one.
      m_StandardFrame = null;
      m_ImageFrame    = null;

      if (backplane.m_StandardFrame != null)
      {
        // The frames are cloned so that later edits to either backplane never reach the other's
        // frame.
        m_StandardFrame    = (Xceed.Chart.GraphicsCore.StandardFrameBase)backplane.m_StandardFrame.Clone();
      }

      if (backplane.m_ImageFrame != null)
      {
        m_ImageFrame       = (Xceed.Chart.GraphicsCore.ImageFrameBase)backplane.m_ImageFrame.Clone();
      }

      ((FillEffect)m_FillEffect).InitFromFillEffect((FillEffect)backplane.m_FillEffect);
      ((Shadow)m_Shadow).InitFromShadow(backplane.Shadow);
    }

    [EditorBrowsableAttribute(EditorBrowsableState.Never)] 
		public void Render2D( Xceed.Chart.GraphicsCore.GraphicsDeviceBase device, RectangleF rcBounds)
    {
      // 2D rendering is the 3D call with a depth of zero.
      device.BackplaneRenderer.Render( this, rcBounds, 0f, false);
    }

    [EditorBrowsableAttribute(EditorBrowsableState.Never)] 
		public void Render( Xceed.Chart.GraphicsCore.GraphicsDeviceBase device, RectangleF rcBounds, float fZ)
    {
      // Both render methods pass false as the last renderer argument. They differ only in the
      // depth, which Render2D fixes at 0.
      device.BackplaneRenderer.Render( this, rcBounds, fZ, false);
    }

    #endregion
  }

  /// <summary>
  /// Internal tabbed editor built around its own Backplane. Its shown handlers respond only to the
  /// Visible and Has shadow check boxes, and they change only which controls are enabled.
  /// </summary>
  internal class BackplaneUC : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    /// <summary>
    /// Starts out as a default Backplane created in the constructor. Callers can reassign it
    /// because the field is public.
    /// </summary>
    public Xceed.Chart.Standard.Backplane m_Backplane;
    private System.Windows.Forms.ComboBox ShapeComboBox;
    private System.Windows.Forms.CheckBox HasShadowCheckBox;
    private System.Windows.Forms.NumericUpDown EdgePercentUpDown;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.NumericUpDown InflateHeightUpDown;
    private System.Windows.Forms.NumericUpDown InflateWidthUpDown;
    private System.Windows.Forms.NumericUpDown ShadowOffsetXUpDown;
    private System.Windows.Forms.NumericUpDown ShadowOffsetYUpDown;
    private System.Windows.Forms.TabControl BackplanePropsTabControl;
    private System.Windows.Forms.TabPage GeneralTabPage;
    private System.Windows.Forms.TabPage ShadowTabPage;
    private FillEffectButton ShadowFillEffectButton;
    /// <summary>
    /// Re-entrancy counter: UpdateControls returns at once while this is non-zero.
    /// </summary>
    private int m_nUpdating;
    private FillEffectButton BackplaneFillEffectButton;
    private System.Windows.Forms.CheckBox VisibleCheckBox;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;

    private System.ComponentModel.Container components = null;

    public BackplaneUC()
    {
      InitializeComponent();
      m_Backplane = new Xceed.Chart.Standard.Backplane();
    }

    protected override void Dispose( bool disposing )
    {
      // Only the component container is disposed here. The base Dispose takes care of the child
      // controls.
      if( disposing )
        if (components != null)
          components.Dispose();
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary>
    /// The inflate and shadow-offset spinners range from -10000 to 10000, because the sign bit in
    /// the last Decimal word makes the minimum negative. EdgePercentUpDown keeps the NumericUpDown
    /// default range of 0 to 100. Only the two check boxes get CheckedChanged handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.ShapeComboBox = new System.Windows.Forms.ComboBox();
      this.HasShadowCheckBox = new System.Windows.Forms.CheckBox();
      this.EdgePercentUpDown = new System.Windows.Forms.NumericUpDown();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.InflateHeightUpDown = new System.Windows.Forms.NumericUpDown();
      this.InflateWidthUpDown = new System.Windows.Forms.NumericUpDown();
      this.ShadowOffsetXUpDown = new System.Windows.Forms.NumericUpDown();
      this.ShadowOffsetYUpDown = new System.Windows.Forms.NumericUpDown();
      this.BackplanePropsTabControl = new System.Windows.Forms.TabControl();
      this.GeneralTabPage = new System.Windows.Forms.TabPage();
      this.BackplaneFillEffectButton = new Xceed.Chart.Standard.FillEffectButton();
      this.label8 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.ShadowTabPage = new System.Windows.Forms.TabPage();
      this.ShadowFillEffectButton = new Xceed.Chart.Standard.FillEffectButton();
      this.VisibleCheckBox = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.ShadowOffsetXUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ShadowOffsetYUpDown)).BeginInit();
      this.BackplanePropsTabControl.SuspendLayout();
      this.GeneralTabPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.EdgePercentUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.InflateHeightUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.InflateWidthUpDown)).BeginInit();
      this.ShadowTabPage.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(5, 38);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(76, 16);
      this.label1.TabIndex = 2;
      this.label1.Text = "Fill effect:";
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(5, 29);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(93, 14);
      this.label2.TabIndex = 3;
      this.label2.Text = "Shadow fill effect:";
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(5, 9);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(76, 16);
      this.label3.TabIndex = 0;
      this.label3.Text = "Shape:";
      // 
      // ShapeComboBox
      // 
      this.ShapeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ShapeComboBox.Items.AddRange(new object[] {
                                                       "Rectangle",
                                                       "Ellipse",
                                                       "Circle",
                                                       "Cut Edge Rectangle",
                                                       "Smooth Edge Rectangle"});
      this.ShapeComboBox.Location = new System.Drawing.Point(100, 4);
      this.ShapeComboBox.Name = "ShapeComboBox";
      this.ShapeComboBox.Size = new System.Drawing.Size(98, 21);
      this.ShapeComboBox.TabIndex = 1;
      // 
      // HasShadowCheckBox
      // 
      this.HasShadowCheckBox.Location = new System.Drawing.Point(5, 5);
      this.HasShadowCheckBox.Name = "HasShadowCheckBox";
      this.HasShadowCheckBox.Size = new System.Drawing.Size(91, 14);
      this.HasShadowCheckBox.TabIndex = 6;
      this.HasShadowCheckBox.Text = "Has shadow";
      this.HasShadowCheckBox.CheckedChanged += new System.EventHandler(this.HasShadowCheckBox_CheckedChanged);
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(5, 56);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(93, 14);
      this.label4.TabIndex = 7;
      this.label4.Text = "Offset X:";
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(5, 83);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(93, 14);
      this.label5.TabIndex = 8;
      this.label5.Text = "Offset Y:";
      // 
      // InflateHeightUpDown
      // 
      this.InflateHeightUpDown.Location = new System.Drawing.Point(100, 112);
      this.InflateHeightUpDown.Maximum = new System.Decimal(new int[] {
                                                                        10000,
                                                                        0,
                                                                        0,
                                                                        0});
      this.InflateHeightUpDown.Minimum = new System.Decimal(new int[] {
                                                                        10000,
                                                                        0,
                                                                        0,
                                                                        -2147483648});
      this.InflateHeightUpDown.Name = "InflateHeightUpDown";
      this.InflateHeightUpDown.Size = new System.Drawing.Size(52, 20);
      this.InflateHeightUpDown.TabIndex = 9;
      // 
      // InflateWidthUpDown
      // 
      this.InflateWidthUpDown.Location = new System.Drawing.Point(100, 86);
      this.InflateWidthUpDown.Maximum = new System.Decimal(new int[] {
                                                                       10000,
                                                                       0,
                                                                       0,
                                                                       0});
      this.InflateWidthUpDown.Minimum = new System.Decimal(new int[] {
                                                                       10000,
                                                                       0,
                                                                       0,
                                                                       -2147483648});
      this.InflateWidthUpDown.Name = "InflateWidthUpDown";
      this.InflateWidthUpDown.Size = new System.Drawing.Size(52, 20);
      this.InflateWidthUpDown.TabIndex = 7;
      // 
      // ShadowOffsetXUpDown
      // 
      this.ShadowOffsetXUpDown.Location = new System.Drawing.Point(101, 50);
      this.ShadowOffsetXUpDown.Maximum = new System.Decimal(new int[] {
                                                                        10000,
                                                                        0,
                                                                        0,
                                                                        0});
      this.ShadowOffsetXUpDown.Minimum = new System.Decimal(new int[] {
                                                                        10000,
                                                                        0,
                                                                        0,
                                                                        -2147483648});
      this.ShadowOffsetXUpDown.Name = "ShadowOffsetXUpDown";
      this.ShadowOffsetXUpDown.Size = new System.Drawing.Size(52, 20);
      this.ShadowOffsetXUpDown.TabIndex = 9;
      // 
      // ShadowOffsetYUpDown
      // 
      this.ShadowOffsetYUpDown.Location = new System.Drawing.Point(101, 77);
      this.ShadowOffsetYUpDown.Maximum = new System.Decimal(new int[] {
                                                                        10000,
                                                                        0,
                                                                        0,
                                                                        0});
      this.ShadowOffsetYUpDown.Minimum = new System.Decimal(new int[] {
                                                                        10000,
                                                                        0,
                                                                        0,
                                                                        -2147483648});
      this.ShadowOffsetYUpDown.Name = "ShadowOffsetYUpDown";
      this.ShadowOffsetYUpDown.Size = new System.Drawing.Size(52, 20);
      this.ShadowOffsetYUpDown.TabIndex = 10;
      // 
      // BackplanePropsTabControl
      // 
      this.BackplanePropsTabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.GeneralTabPage,
                                                                                           this.ShadowTabPage});
      this.BackplanePropsTabControl.Location = new System.Drawing.Point(2, 21);
      this.BackplanePropsTabControl.Name = "BackplanePropsTabControl";
      this.BackplanePropsTabControl.SelectedIndex = 0;
      this.BackplanePropsTabControl.Size = new System.Drawing.Size(206, 162);
      this.BackplanePropsTabControl.TabIndex = 13;
      // 
      // GeneralTabPage
      // 
      this.GeneralTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.BackplaneFillEffectButton,
                                                                                 this.EdgePercentUpDown,
                                                                                 this.label8,
                                                                                 this.InflateHeightUpDown,
                                                                                 this.InflateWidthUpDown,
                                                                                 this.label7,
                                                                                 this.label6,
                                                                                 this.ShapeComboBox,
                                                                                 this.label1,
                                                                                 this.label3});
      this.GeneralTabPage.Location = new System.Drawing.Point(4, 22);
      this.GeneralTabPage.Name = "GeneralTabPage";
      this.GeneralTabPage.Size = new System.Drawing.Size(198, 136);
      this.GeneralTabPage.TabIndex = 0;
      this.GeneralTabPage.Text = "General";
      // 
      // BackplaneFillEffectButton
      // 
      this.BackplaneFillEffectButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Dots;
      this.BackplaneFillEffectButton.DrawImageBoundRect = true;
      this.BackplaneFillEffectButton.Location = new System.Drawing.Point(101, 31);
      this.BackplaneFillEffectButton.Name = "BackplaneFillEffectButton";
      this.BackplaneFillEffectButton.TabIndex = 10;
      // 
      // EdgePercentUpDown
      // 
      this.EdgePercentUpDown.Location = new System.Drawing.Point(100, 60);
      this.EdgePercentUpDown.Name = "EdgePercentUpDown";
      this.EdgePercentUpDown.Size = new System.Drawing.Size(52, 20);
      this.EdgePercentUpDown.TabIndex = 5;
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(5, 64);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(76, 16);
      this.label8.TabIndex = 4;
      this.label8.Text = "Edge percent:";
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(5, 116);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(76, 16);
      this.label7.TabIndex = 8;
      this.label7.Text = "Inflate height:";
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(5, 90);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(76, 16);
      this.label6.TabIndex = 6;
      this.label6.Text = "Inflate width:";
      // 
      // ShadowTabPage
      // 
      this.ShadowTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                this.ShadowFillEffectButton,
                                                                                this.HasShadowCheckBox,
                                                                                this.label4,
                                                                                this.label2,
                                                                                this.ShadowOffsetXUpDown,
                                                                                this.label5,
                                                                                this.ShadowOffsetYUpDown});
      this.ShadowTabPage.Location = new System.Drawing.Point(4, 22);
      this.ShadowTabPage.Name = "ShadowTabPage";
      this.ShadowTabPage.Size = new System.Drawing.Size(198, 136);
      this.ShadowTabPage.TabIndex = 1;
      this.ShadowTabPage.Text = "Shadow";
      // 
      // ShadowFillEffectButton
      // 
      this.ShadowFillEffectButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Dots;
      this.ShadowFillEffectButton.DrawImageBoundRect = true;
      this.ShadowFillEffectButton.Location = new System.Drawing.Point(101, 20);
      this.ShadowFillEffectButton.Name = "ShadowFillEffectButton";
      this.ShadowFillEffectButton.TabIndex = 11;
      // 
      // VisibleCheckBox
      // 
      this.VisibleCheckBox.Location = new System.Drawing.Point(5, 3);
      this.VisibleCheckBox.Name = "VisibleCheckBox";
      this.VisibleCheckBox.Size = new System.Drawing.Size(104, 15);
      this.VisibleCheckBox.TabIndex = 14;
      this.VisibleCheckBox.Text = "Visible";
      this.VisibleCheckBox.CheckedChanged += new System.EventHandler(this.VisibleCheckBox_CheckedChanged);
      // 
      // BackplaneUC
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                    this.VisibleCheckBox,
                                                                    this.BackplanePropsTabControl});
      this.Name = "BackplaneUC";
      this.Size = new System.Drawing.Size(213, 186);
      this.Load += new System.EventHandler(this.BackplaneUC_Load);
      ((System.ComponentModel.ISupportInitialize)(this.ShadowOffsetXUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ShadowOffsetYUpDown)).EndInit();
      this.BackplanePropsTabControl.ResumeLayout(false);
      this.GeneralTabPage.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.EdgePercentUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.InflateHeightUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.InflateWidthUpDown)).EndInit();
      this.ShadowTabPage.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region Private methods

    internal void UpdateControls( bool bSaveAndValidate )
    {
      // A call made while another is already running returns here, so an update that triggers
      // control events cannot start a nested update.
      if ( m_nUpdating != 0 )
        return;

      // The counter is raised and lowered around the body, so it is back to zero when the method
      // returns.
      m_nUpdating ++;
      m_nUpdating --;
    }

    /// <summary>
    /// Brings the dependent controls in line with the initial check states, since CheckedChanged
    /// does not fire for a value set before the handlers run.
    /// </summary>
    private void BackplaneUC_Load(object sender, System.EventArgs e)
    {
      this.UpdateControls( false );
      this.EnableControls( HasShadowCheckBox.Checked );
      // Called with null arguments, which is harmless because the handler reads only the check box
      // state.
      this.VisibleCheckBox_CheckedChanged( null, null );
    }

    /// <summary>
    /// Only the shadow settings depend on the Has shadow box. The checkbox itself stays enabled so
    /// that it can be turned back on.
    /// </summary>
    private void EnableControls(
      bool bEnable
      )
    {
      // The offset spinners and the fill button are switched together, so they always show the
      // same enabled state.
      ShadowFillEffectButton.Enabled = bEnable;
      ShadowOffsetXUpDown.Enabled    = bEnable;
      ShadowOffsetYUpDown.Enabled    = bEnable;
    }

    private void HasShadowCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      this.EnableControls( HasShadowCheckBox.Checked );	
    }

    /// <summary>
    /// Hiding the backplane disables every property tab, while the Visible box itself stays usable.
    /// </summary>
    private void VisibleCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      BackplanePropsTabControl.Enabled = VisibleCheckBox.Checked;	
    }
    #endregion
  }
}
