/*
 * Edits a FillEffect in place through five tabs (solid colour, gradient, image file, hatch pattern
 * and advanced gradient), plus a transparency scroll bar and a one-panel preview. Load builds the
 * file and advanced-gradient selectors, fills every tab from the fill effect and then selects the
 * tab that matches its type. Each selection handler rebuilds the preview through
 * SetActivePreviewPanel. The solid colour, gradient style and variant, hatch style, advanced
 * gradient and transparency go into the fill effect as soon as they are picked. The gradient and
 * pattern begin and end colours wait for UpdateFillEffectProperties, which the Advanced button
 * also runs. UpdateFillEffectProperties and UpdateRegistryCollections both use objects that exist
 * only after Load.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Editor for a FillEffect that changes it in place. Each tab maps to one FillEffectType, and
  /// UpdateFillEffectProperties commits the current tab to the object.
  /// </summary>
  internal class FillEffectUC : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Maximum is 110, and the value is read as a transparency percent, clamped to 0-100 by the
    /// scroll handler.
    /// </summary>
    private System.Windows.Forms.HScrollBar TransparencyScrollBar;
    private System.Windows.Forms.Label TransparencyPercentLabel;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ImageList ToolbarImageList;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label8;
    /// <summary>
    /// Holds at most one panel, rebuilt by SetActivePreviewPanel. InitSelectors disables it, so the
    /// user cannot select or change that panel.
    /// </summary>
    private Xceed.Chart.Standard.ImageSelector nPreviewImageSelector1;
    /// <summary>
    /// Created in Load from the fill effect. It is copied to and from the Advanced dialog, and
    /// UpdateFillEffectProperties applies it last.
    /// </summary>
    private FillEffectTypeDependentState m_FillEffectTypeDependentState;

    /// <summary>
    /// Not created by InitializeComponent but in InitSelectors, so it is null until Load. It is
    /// shown inside nScollableImageSelector1.
    /// </summary>
    private FileImageSelector nFileImageSelector1;

    private System.Windows.Forms.Button AdvancedButton;

    /// <summary>
    /// Created in InitSelectors, like nFileImageSelector1, and shown inside
    /// nScollableImageSelector2. Its panels are replaced each time the predefined-gradient combo
    /// changes.
    /// </summary>
    private Xceed.Chart.Standard.AdvancedGradientSelector nAdvancedGradientSelector1;

    private Xceed.Chart.UIControls.TabPage SolidColorPage;
    private Xceed.Chart.UIControls.TabPage PatternTabPage;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.GroupBox groupBox1;
    private Xceed.Chart.Standard.PatternImageSelector nPatternImageSelector1;
    private System.Windows.Forms.Label PatternNameLabel;
    private Xceed.Chart.UIControls.TabPage ImageTabPage;
    private System.Windows.Forms.CheckBox StoreInGalleryCheckBox;
    private System.Windows.Forms.TextBox AliasTextBox;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Button SelectImageButton;
    private System.Windows.Forms.TextBox ImageFileNameTextBox;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.GroupBox ImagePreviewGroup;
    private Xceed.Chart.Standard.ScollableImageSelector nScollableImageSelector1;
    private System.Windows.Forms.ToolBar ImageManagerToolBar;
    private System.Windows.Forms.ToolBarButton ZoomInButton;
    private System.Windows.Forms.ToolBarButton ZoomOutButton;
    private System.Windows.Forms.ToolBarButton DeleteImageButton;
    private Xceed.Chart.UIControls.TabPage AdvancedGradientTabPage;
    private System.Windows.Forms.TextBox AGAliasTextBox;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.ToolBar AGManagerToolBar;
    private System.Windows.Forms.ToolBarButton AGEditToolBarButton;
    private System.Windows.Forms.ToolBarButton AGDeleteToolBarButton;
    private System.Windows.Forms.ToolBarButton AGZoomInToolBarButton;
    private System.Windows.Forms.ToolBarButton AGZoomOutToolBarButton;
    private System.Windows.Forms.ToolBarButton AGAddToCustomToolBarButton;
    private Xceed.Chart.Standard.ScollableImageSelector nScollableImageSelector2;
    private System.Windows.Forms.ComboBox PredefinedAGComboBox;
    private System.Windows.Forms.Label label9;
    private Xceed.Chart.UIControls.TabPage GradientTabPage;
    private System.Windows.Forms.GroupBox VariantsgroupBox;
    private Xceed.Chart.Standard.GradientImageSelector nGradientImageSelector1;
    private System.Windows.Forms.GroupBox ShadingStylesGroupBox;
    private System.Windows.Forms.RadioButton FromCenterRadioButton;
    private System.Windows.Forms.RadioButton FromCornerRadioButton;
    private System.Windows.Forms.RadioButton DiagonalDownRadioButton;
    private System.Windows.Forms.RadioButton DiagonalUpRadioButton;
    private System.Windows.Forms.RadioButton VerticalRadioButton;
    private System.Windows.Forms.RadioButton HorizontalRadioButton;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    /// <summary>
    /// Its tab order (Color, Gradient, Image, Pattern, Advanced Gradient) is read as FillEffectType
    /// in both directions: index to type when committing, and type to index in Load.
    /// </summary>
    private Xceed.Chart.UIControls.TabControl fillEffectType;
    private Xceed.Chart.UIControls.ColorPicker nColorPicker1;
    private ColorButton nBeginGradientColorButton;
    private ColorButton nEndGradientColorButton;
    private ColorButton nBeginPatternColorButton;
    private ColorButton nEndPatternColorButton;
    private Xceed.Chart.UIControls.Button ChooseColorButton;
    private System.Windows.Forms.Button ImageFiltersButton;

    /// <summary>
    /// The one fill effect that every handler reads and writes. The FillEffect property hands it
    /// back out.
    /// </summary>
    protected FillEffect m_FillEffect;

    /// <summary>
    /// The fill effect is stored before InitializeComponent. Nothing reads it until Load.
    /// </summary>
    public FillEffectUC( FillEffect fillEffect )
    {
      this.m_FillEffect = fillEffect;
      InitializeComponent();
    }
    
    public FillEffectUC()
    {
      // Without a fill effect, the editor starts from a black solid one.
      this.m_FillEffect = new FillEffect( System.Drawing.Color.Black );
      InitializeComponent();
    }

    /// <summary>
    /// Copies the tabs' state into m_FillEffect. It needs Load to have run first, because
    /// nFileImageSelector1, nAdvancedGradientSelector1 and m_FillEffectTypeDependentState are only
    /// created there.
    /// </summary>
    public void UpdateFillEffectProperties()
    {
      // The tab index is cast straight to FillEffectType. The tab pages must stay in the order
      // InitializeComponent adds them (Color, Gradient, Image, Pattern, Advanced Gradient) for the
      // index to match the enum values.
      this.m_FillEffect.Type = ( Xceed.Chart.GraphicsCore.FillEffectType ) this.fillEffectType.SelectedIndex;
      
      // The gradient and pattern tabs share BeginColor and EndColor on the fill effect. Only the
      // tab matching the current type writes them here, and the colour buttons never write them on
      // their own.
      if( this.m_FillEffect.Type == FillEffectType.Gradient )
      {
        // The gradient begin and end colours come from the gradient tab's buttons, not from the
        // sample selector, whose colours only follow those buttons.
        this.m_FillEffect.BeginColor = this.nBeginGradientColorButton.Color;
        this.m_FillEffect.EndColor = this.nEndGradientColorButton.Color;
      }

      // The image file name is copied whatever the type, and the advanced gradient below is copied
      // too whenever a panel is selected.
      this.m_FillEffect.ImageFileName = this.nFileImageSelector1.SelectedImageFile;

      // The same two fill-effect colours are taken from the pattern buttons instead. This block
      // cannot run when the gradient block did, because the type is a single value.
      if( this.m_FillEffect.Type == FillEffectType.Pattern )
      {
        this.m_FillEffect.BeginColor = this.nBeginPatternColorButton.Color;
        this.m_FillEffect.EndColor = this.nEndPatternColorButton.Color;
      }

      if( this.nAdvancedGradientSelector1.SelectedPanel != null )
      {
        // The cast needs every panel in the advanced-gradient selector to be an
        // AdvancedGradientPanel. LoadGradientsInSelector and the Add button fill it with those.
        AdvancedGradientPanel advancedGradientPanel = ( AdvancedGradientPanel )this.nAdvancedGradientSelector1.SelectedPanel;
        this.m_FillEffect.AdvancedGradient = advancedGradientPanel.AdvancedGradientDescription;
      }

      // Each case passes the fill effect's own properties back into its Set method. This turns the
      // values written above, and by the handlers, into the committed fill of that type.
      switch ( this.m_FillEffect.Type )
      {
        case FillEffectType.SolidColor:
        {
          // Color was already written by nColorPicker1_ColorChanged or ChooseColorButton_Click, so
          // it is read back here.
          this.m_FillEffect.SetSolidColor( this.m_FillEffect.Color );
          break;
        }
        case FillEffectType.Gradient:
        {
          // GradientStyle and GradientVariant were already written by ChangeGradientStyle and by
          // the variant selector's handler.
          this.m_FillEffect.SetGradient( this.m_FillEffect.GradientStyle,
                                         this.m_FillEffect.GradientVariant,
                                         this.m_FillEffect.BeginColor,
                                         this.m_FillEffect.EndColor );
          break;
        }

        case FillEffectType.Image:
        {
          // The file name comes from nFileImageSelector1 a few lines above. It is passed on even
          // when it is empty.
          this.m_FillEffect.SetImage( this.m_FillEffect.ImageFileName );
          break;
        }
        case FillEffectType.Pattern:
        {
          // HatchStyle was written by nPatternImageSelector1_SelectedItemChanged. The colours come
          // from the pattern block above.
          this.m_FillEffect.SetPattern( this.m_FillEffect.HatchStyle,
                                        this.m_FillEffect.BeginColor, 
                                        this.m_FillEffect.EndColor );
          break;
        }
        case FillEffectType.AdvancedGradient:
        {
          // This is the description set either by the selection block above or by the
          // advanced-gradient selection handler.
          this.m_FillEffect.SetAdvancedGradient( this.m_FillEffect.AdvancedGradient );
          break;
        }
      }
      
      // This runs after the type-specific Set call, so the scroll bar value and the type-dependent
      // state are the last things written.
      this.m_FillEffect.SetTransparencyPercent( this.TransparencyScrollBar.Value );
      this.m_FillEffectTypeDependentState.ApplyToFillEffect( this.m_FillEffect );

    }
    
    private void PredefinedAGComboBox_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      // The old position is kept across the reload. It is pulled back to the last panel if the new
      // list is shorter, and with an empty list it becomes -1 and no selection is set.
      int nIndex = this.nAdvancedGradientSelector1.SelectedPanelIndex;

      // Combo index 0 loads the Custom list. Any index n of 1 or more loads scheme value n - 1, so
      // index 3 loads scheme value 2. The combo items must stay in the same order as the scheme
      // values.
      int predefinedAGIndex = this.PredefinedAGComboBox.SelectedIndex;

      // For the Custom list the first argument is true, and the scheme passed with it stays fixed
      // at WhiteOnBlack.
      if( predefinedAGIndex == 0 )
        this.nAdvancedGradientSelector1.LoadGradientsInSelector( true, AdvancedGradientScheme.WhiteOnBlack );
      else
        this.nAdvancedGradientSelector1.LoadGradientsInSelector( false, ( AdvancedGradientScheme ) ( predefinedAGIndex -1 ) );

      if( nIndex >= this.nAdvancedGradientSelector1.Panels.Count )
        nIndex = this.nAdvancedGradientSelector1.Panels.Count -1;

      if( nIndex >= 0 )
        this.nAdvancedGradientSelector1.SelectedPanelIndex = nIndex;

      // The buttons are updated here, and again at the end of the selection handler below, which
      // also runs UpdateAGButtons.
      UpdateAGButtons();
      this.nAdvancedGradientSelector1.Invalidate();
      // Called with nulls to push the new selection, or its absence, into the fill effect, the
      // alias box and the preview.
      nAdvancedGradientSelector1_SelectedItemChanged( null, null );
    }

    /// <summary>
    /// Disposing the designer container releases ToolbarImageList, which was created with it. Child
    /// controls are disposed by the base call.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    
    /// <summary>
    /// Returns the same instance passed to the constructor, changed in place by the editor.
    /// </summary>
    public FillEffect FillEffect
    {
      get
      {
        return m_FillEffect;
      }
    }

    /// <summary>
    /// The body is empty, so calling it changes nothing.
    /// </summary>
    protected void UpdateUserControl()
    {
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Xceed.Chart.Standard.FillEffectUC));
      this.ToolbarImageList = new System.Windows.Forms.ImageList(this.components);
      this.TransparencyScrollBar = new System.Windows.Forms.HScrollBar();
      this.TransparencyPercentLabel = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.nPreviewImageSelector1 = new Xceed.Chart.Standard.ImageSelector();
      this.AdvancedButton = new System.Windows.Forms.Button();
      this.SolidColorPage = new Xceed.Chart.UIControls.TabPage();
      this.nColorPicker1 = new Xceed.Chart.UIControls.ColorPicker();
      this.ChooseColorButton = new Xceed.Chart.UIControls.Button();
      this.PatternTabPage = new Xceed.Chart.UIControls.TabPage();
      this.nEndPatternColorButton = new ColorButton();
      this.nBeginPatternColorButton = new ColorButton();
      this.label6 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.nPatternImageSelector1 = new Xceed.Chart.Standard.PatternImageSelector();
      this.PatternNameLabel = new System.Windows.Forms.Label();
      this.ImageTabPage = new Xceed.Chart.UIControls.TabPage();
      this.StoreInGalleryCheckBox = new System.Windows.Forms.CheckBox();
      this.AliasTextBox = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.SelectImageButton = new System.Windows.Forms.Button();
      this.ImageFileNameTextBox = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.ImagePreviewGroup = new System.Windows.Forms.GroupBox();
      this.nScollableImageSelector1 = new Xceed.Chart.Standard.ScollableImageSelector();
      this.ImageManagerToolBar = new System.Windows.Forms.ToolBar();
      this.ZoomInButton = new System.Windows.Forms.ToolBarButton();
      this.ZoomOutButton = new System.Windows.Forms.ToolBarButton();
      this.DeleteImageButton = new System.Windows.Forms.ToolBarButton();
      this.AdvancedGradientTabPage = new Xceed.Chart.UIControls.TabPage();
      this.AGAliasTextBox = new System.Windows.Forms.TextBox();
      this.label10 = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.AGManagerToolBar = new System.Windows.Forms.ToolBar();
      this.AGEditToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.AGDeleteToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.AGZoomInToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.AGZoomOutToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.AGAddToCustomToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.nScollableImageSelector2 = new Xceed.Chart.Standard.ScollableImageSelector();
      this.PredefinedAGComboBox = new System.Windows.Forms.ComboBox();
      this.label9 = new System.Windows.Forms.Label();
      this.GradientTabPage = new Xceed.Chart.UIControls.TabPage();
      this.nEndGradientColorButton = new ColorButton();
      this.nBeginGradientColorButton = new ColorButton();
      this.VariantsgroupBox = new System.Windows.Forms.GroupBox();
      this.nGradientImageSelector1 = new Xceed.Chart.Standard.GradientImageSelector();
      this.ShadingStylesGroupBox = new System.Windows.Forms.GroupBox();
      this.FromCenterRadioButton = new System.Windows.Forms.RadioButton();
      this.FromCornerRadioButton = new System.Windows.Forms.RadioButton();
      this.DiagonalDownRadioButton = new System.Windows.Forms.RadioButton();
      this.DiagonalUpRadioButton = new System.Windows.Forms.RadioButton();
      this.VerticalRadioButton = new System.Windows.Forms.RadioButton();
      this.HorizontalRadioButton = new System.Windows.Forms.RadioButton();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.fillEffectType = new Xceed.Chart.UIControls.TabControl();
      this.ImageFiltersButton = new System.Windows.Forms.Button();
      this.SolidColorPage.SuspendLayout();
      this.PatternTabPage.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.ImageTabPage.SuspendLayout();
      this.ImagePreviewGroup.SuspendLayout();
      this.AdvancedGradientTabPage.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.GradientTabPage.SuspendLayout();
      this.VariantsgroupBox.SuspendLayout();
      this.ShadingStylesGroupBox.SuspendLayout();
      this.fillEffectType.SuspendLayout();
      this.SuspendLayout();
      // 
      // ToolbarImageList
      // 
      this.ToolbarImageList.ImageSize = new System.Drawing.Size(16, 16);
      this.ToolbarImageList.ImageStream = ( ( System.Windows.Forms.ImageListStreamer ) ( resources.GetObject( "ToolbarImageList.ImageStream" ) ) );
      this.ToolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // TransparencyScrollBar
      // 
      this.TransparencyScrollBar.Location = new System.Drawing.Point( 84, 317 );
      this.TransparencyScrollBar.Maximum = 110;
      this.TransparencyScrollBar.Name = "TransparencyScrollBar";
      this.TransparencyScrollBar.Size = new System.Drawing.Size( 172, 16 );
      this.TransparencyScrollBar.TabIndex = 4;
      this.TransparencyScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler( this.TransparencyScrollBar_Scroll );
      // 
      // TransparencyPercentLabel
      // 
      this.TransparencyPercentLabel.Location = new System.Drawing.Point( 267, 318 );
      this.TransparencyPercentLabel.Name = "TransparencyPercentLabel";
      this.TransparencyPercentLabel.Size = new System.Drawing.Size( 44, 15 );
      this.TransparencyPercentLabel.TabIndex = 2;
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point( 2, 318 );
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size( 78, 15 );
      this.label4.TabIndex = 3;
      this.label4.Text = "Transparency:";
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point( 327, 195 );
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size( 58, 14 );
      this.label8.TabIndex = 5;
      this.label8.Text = "Preview:";
      // 
      // nPreviewImageSelector1
      // 
      this.nPreviewImageSelector1.AcceptDeleteButton = false;
      this.nPreviewImageSelector1.AcceptEnterKey = false;
      this.nPreviewImageSelector1.AllowMultipleSelection = false;
      this.nPreviewImageSelector1.LayoutStrategy = Xceed.Chart.Standard.LayoutStrategy.lsHorizontalOverflow;
      this.nPreviewImageSelector1.Location = new System.Drawing.Point( 327, 217 );
      this.nPreviewImageSelector1.LockInvalidate = false;
      this.nPreviewImageSelector1.MaxColCount = 8;
      this.nPreviewImageSelector1.MaxRowCount = 8;
      this.nPreviewImageSelector1.Name = "nPreviewImageSelector1";
      this.nPreviewImageSelector1.PanelDistance = new System.Drawing.Size( 1, 1 );
      this.nPreviewImageSelector1.PanelSize = new System.Drawing.Size( 10, 10 );
      this.nPreviewImageSelector1.RespondToKeyboardEvents = true;
      this.nPreviewImageSelector1.RespondToMouseEvents = true;
      this.nPreviewImageSelector1.SelectedPanel = null;
      this.nPreviewImageSelector1.SelectedPanelIndex = -1;
      this.nPreviewImageSelector1.Size = new System.Drawing.Size( 90, 92 );
      this.nPreviewImageSelector1.TabIndex = 6;
      // 
      // AdvancedButton
      // 
      this.AdvancedButton.Location = new System.Drawing.Point( 327, 162 );
      this.AdvancedButton.Name = "AdvancedButton";
      this.AdvancedButton.Size = new System.Drawing.Size( 91, 23 );
      this.AdvancedButton.TabIndex = 5;
      this.AdvancedButton.Text = "Advanced...";
      this.AdvancedButton.Click += new System.EventHandler( this.AdvancedButton_Click );
      // 
      // SolidColorPage
      // 
      this.SolidColorPage.Caption = "Color";
      this.SolidColorPage.Controls.Add( this.nColorPicker1 );
      this.SolidColorPage.Controls.Add( this.ChooseColorButton );
      this.SolidColorPage.Name = "SolidColorPage";
      this.SolidColorPage.TabIndex = 0;
      // 
      // nColorPicker1
      // 
      this.nColorPicker1.Dock = System.Windows.Forms.DockStyle.Top;
      this.nColorPicker1.Location = new System.Drawing.Point( 0, 0 );
      this.nColorPicker1.Name = "nColorPicker1";
      this.nColorPicker1.Size = new System.Drawing.Size( 311, 252 );
      this.nColorPicker1.TabIndex = 3;
      this.nColorPicker1.ColorChanged += new System.EventHandler( this.nColorPicker1_ColorChanged );
      // 
      // ChooseColorButton
      // 
      this.ChooseColorButton.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.ChooseColorButton.Location = new System.Drawing.Point( 0, 256 );
      this.ChooseColorButton.Name = "ChooseColorButton";
      this.ChooseColorButton.Size = new System.Drawing.Size( 311, 25 );
      this.ChooseColorButton.TabIndex = 8;
      this.ChooseColorButton.Text = "More Colors...";
      this.ChooseColorButton.Click += new System.EventHandler( this.ChooseColorButton_Click );
      // 
      // PatternTabPage
      // 
      this.PatternTabPage.Caption = "Pattern";
      this.PatternTabPage.Controls.Add( this.nEndPatternColorButton );
      this.PatternTabPage.Controls.Add( this.nBeginPatternColorButton );
      this.PatternTabPage.Controls.Add( this.label6 );
      this.PatternTabPage.Controls.Add( this.label5 );
      this.PatternTabPage.Controls.Add( this.groupBox1 );
      this.PatternTabPage.Name = "PatternTabPage";
      this.PatternTabPage.TabIndex = 3;
      // 
      // nEndPatternColorButton
      // 
      this.nEndPatternColorButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
      this.nEndPatternColorButton.DrawImageBoundRect = true;
      this.nEndPatternColorButton.Location = new System.Drawing.Point( 216, 8 );
      this.nEndPatternColorButton.Name = "nEndPatternColorButton";
      this.nEndPatternColorButton.Size = new System.Drawing.Size( 80, 23 );
      this.nEndPatternColorButton.TabIndex = 6;
      this.nEndPatternColorButton.ColorChanged += new System.EventHandler( this.nEndPatternColorButton_ColorChanged );
      // 
      // nBeginPatternColorButton
      // 
      this.nBeginPatternColorButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
      this.nBeginPatternColorButton.DrawImageBoundRect = true;
      this.nBeginPatternColorButton.Location = new System.Drawing.Point( 72, 8 );
      this.nBeginPatternColorButton.Name = "nBeginPatternColorButton";
      this.nBeginPatternColorButton.Size = new System.Drawing.Size( 80, 23 );
      this.nBeginPatternColorButton.TabIndex = 5;
      this.nBeginPatternColorButton.ColorChanged += new System.EventHandler( this.nBeginPatternColorButton_ColorChanged );
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point( 157, 13 );
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size( 62, 14 );
      this.label6.TabIndex = 4;
      this.label6.Text = "End color:";
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point( 4, 13 );
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size( 64, 14 );
      this.label5.TabIndex = 3;
      this.label5.Text = "Begin color:";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add( this.nPatternImageSelector1 );
      this.groupBox1.Controls.Add( this.PatternNameLabel );
      this.groupBox1.Location = new System.Drawing.Point( 2, 38 );
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size( 307, 237 );
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Patterns";
      // 
      // nPatternImageSelector1
      // 
      this.nPatternImageSelector1.AcceptDeleteButton = false;
      this.nPatternImageSelector1.AcceptEnterKey = false;
      this.nPatternImageSelector1.AllowMultipleSelection = false;
      this.nPatternImageSelector1.BeginColor = System.Drawing.Color.White;
      this.nPatternImageSelector1.EndColor = System.Drawing.Color.Black;
      this.nPatternImageSelector1.LayoutStrategy = Xceed.Chart.Standard.LayoutStrategy.lsHorizontalOverflow;
      this.nPatternImageSelector1.Location = new System.Drawing.Point( 9, 18 );
      this.nPatternImageSelector1.LockInvalidate = false;
      this.nPatternImageSelector1.MaxColCount = 8;
      this.nPatternImageSelector1.MaxRowCount = 8;
      this.nPatternImageSelector1.Name = "nPatternImageSelector1";
      this.nPatternImageSelector1.PanelDistance = new System.Drawing.Size( 2, 2 );
      this.nPatternImageSelector1.PanelSize = new System.Drawing.Size( 40, 40 );
      this.nPatternImageSelector1.RespondToKeyboardEvents = true;
      this.nPatternImageSelector1.RespondToMouseEvents = true;
      this.nPatternImageSelector1.SelectedPanel = null;
      this.nPatternImageSelector1.SelectedPanelIndex = -1;
      this.nPatternImageSelector1.Size = new System.Drawing.Size( 289, 181 );
      this.nPatternImageSelector1.TabIndex = 2;
      this.nPatternImageSelector1.SelectedItemChanged += new System.EventHandler( this.nPatternImageSelector1_SelectedItemChanged );
      // 
      // PatternNameLabel
      // 
      this.PatternNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.PatternNameLabel.Location = new System.Drawing.Point( 9, 208 );
      this.PatternNameLabel.Name = "PatternNameLabel";
      this.PatternNameLabel.Size = new System.Drawing.Size( 289, 23 );
      this.PatternNameLabel.TabIndex = 1;
      this.PatternNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // ImageTabPage
      // 
      this.ImageTabPage.Caption = "Image";
      this.ImageTabPage.Controls.Add( this.StoreInGalleryCheckBox );
      this.ImageTabPage.Controls.Add( this.AliasTextBox );
      this.ImageTabPage.Controls.Add( this.label7 );
      this.ImageTabPage.Controls.Add( this.SelectImageButton );
      this.ImageTabPage.Controls.Add( this.ImageFileNameTextBox );
      this.ImageTabPage.Controls.Add( this.label3 );
      this.ImageTabPage.Controls.Add( this.ImagePreviewGroup );
      this.ImageTabPage.Name = "ImageTabPage";
      this.ImageTabPage.TabIndex = 2;
      // 
      // StoreInGalleryCheckBox
      // 
      this.StoreInGalleryCheckBox.Location = new System.Drawing.Point( 67, 257 );
      this.StoreInGalleryCheckBox.Name = "StoreInGalleryCheckBox";
      this.StoreInGalleryCheckBox.Size = new System.Drawing.Size( 104, 18 );
      this.StoreInGalleryCheckBox.TabIndex = 6;
      this.StoreInGalleryCheckBox.Text = "Store in gallery";
      this.StoreInGalleryCheckBox.CheckedChanged += new System.EventHandler( this.StoreInGalleryCheckBox_CheckedChanged );
      // 
      // AliasTextBox
      // 
      this.AliasTextBox.Location = new System.Drawing.Point( 67, 234 );
      this.AliasTextBox.Name = "AliasTextBox";
      this.AliasTextBox.Size = new System.Drawing.Size( 203, 20 );
      this.AliasTextBox.TabIndex = 5;
      this.AliasTextBox.Text = "";
      this.AliasTextBox.TextChanged += new System.EventHandler( this.AliasTextBox_TextChanged );
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point( 10, 236 );
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size( 62, 18 );
      this.label7.TabIndex = 4;
      this.label7.Text = "Alias:";
      // 
      // SelectImageButton
      // 
      this.SelectImageButton.Location = new System.Drawing.Point( 274, 211 );
      this.SelectImageButton.Name = "SelectImageButton";
      this.SelectImageButton.Size = new System.Drawing.Size( 24, 20 );
      this.SelectImageButton.TabIndex = 3;
      this.SelectImageButton.Text = "&...";
      this.SelectImageButton.Click += new System.EventHandler( this.SelectImageButton_Click );
      // 
      // ImageFileNameTextBox
      // 
      this.ImageFileNameTextBox.Enabled = false;
      this.ImageFileNameTextBox.Location = new System.Drawing.Point( 67, 211 );
      this.ImageFileNameTextBox.Name = "ImageFileNameTextBox";
      this.ImageFileNameTextBox.ReadOnly = true;
      this.ImageFileNameTextBox.Size = new System.Drawing.Size( 203, 20 );
      this.ImageFileNameTextBox.TabIndex = 2;
      this.ImageFileNameTextBox.Text = "";
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point( 10, 213 );
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size( 62, 18 );
      this.label3.TabIndex = 1;
      this.label3.Text = "File name:";
      // 
      // ImagePreviewGroup
      // 
      this.ImagePreviewGroup.Controls.Add( this.nScollableImageSelector1 );
      this.ImagePreviewGroup.Controls.Add( this.ImageManagerToolBar );
      this.ImagePreviewGroup.Location = new System.Drawing.Point( 4, 1 );
      this.ImagePreviewGroup.Name = "ImagePreviewGroup";
      this.ImagePreviewGroup.Size = new System.Drawing.Size( 299, 205 );
      this.ImagePreviewGroup.TabIndex = 0;
      this.ImagePreviewGroup.TabStop = false;
      this.ImagePreviewGroup.Text = "Preview";
      // 
      // nScollableImageSelector1
      // 
      this.nScollableImageSelector1.AutoScroll = true;
      this.nScollableImageSelector1.ImageSelector = null;
      this.nScollableImageSelector1.Location = new System.Drawing.Point( 5, 15 );
      this.nScollableImageSelector1.Name = "nScollableImageSelector1";
      this.nScollableImageSelector1.Size = new System.Drawing.Size( 290, 158 );
      this.nScollableImageSelector1.TabIndex = 2;
      // 
      // ImageManagerToolBar
      // 
      this.ImageManagerToolBar.Buttons.AddRange( new System.Windows.Forms.ToolBarButton[] {
                                                                                            this.ZoomInButton,
                                                                                            this.ZoomOutButton,
                                                                                            this.DeleteImageButton} );
      this.ImageManagerToolBar.ButtonSize = new System.Drawing.Size( 23, 22 );
      this.ImageManagerToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.ImageManagerToolBar.DropDownArrows = true;
      this.ImageManagerToolBar.ImageList = this.ToolbarImageList;
      this.ImageManagerToolBar.Location = new System.Drawing.Point( 3, 174 );
      this.ImageManagerToolBar.Name = "ImageManagerToolBar";
      this.ImageManagerToolBar.ShowToolTips = true;
      this.ImageManagerToolBar.Size = new System.Drawing.Size( 293, 28 );
      this.ImageManagerToolBar.TabIndex = 1;
      this.ImageManagerToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler( this.ImageManagerToolBar_ButtonClick );
      // 
      // ZoomInButton
      // 
      this.ZoomInButton.ImageIndex = 0;
      this.ZoomInButton.ToolTipText = "Zoom in";
      // 
      // ZoomOutButton
      // 
      this.ZoomOutButton.Enabled = false;
      this.ZoomOutButton.ImageIndex = 1;
      this.ZoomOutButton.ToolTipText = "Zoom out";
      // 
      // DeleteImageButton
      // 
      this.DeleteImageButton.Enabled = false;
      this.DeleteImageButton.ImageIndex = 2;
      this.DeleteImageButton.ToolTipText = "Delete";
      // 
      // AdvancedGradientTabPage
      // 
      this.AdvancedGradientTabPage.Caption = "Advanced Gradient";
      this.AdvancedGradientTabPage.Controls.Add( this.AGAliasTextBox );
      this.AdvancedGradientTabPage.Controls.Add( this.label10 );
      this.AdvancedGradientTabPage.Controls.Add( this.groupBox2 );
      this.AdvancedGradientTabPage.Controls.Add( this.PredefinedAGComboBox );
      this.AdvancedGradientTabPage.Controls.Add( this.label9 );
      this.AdvancedGradientTabPage.Name = "AdvancedGradientTabPage";
      this.AdvancedGradientTabPage.TabIndex = 4;
      // 
      // AGAliasTextBox
      // 
      this.AGAliasTextBox.Location = new System.Drawing.Point( 121, 228 );
      this.AGAliasTextBox.Name = "AGAliasTextBox";
      this.AGAliasTextBox.Size = new System.Drawing.Size( 182, 20 );
      this.AGAliasTextBox.TabIndex = 6;
      this.AGAliasTextBox.Text = "";
      this.AGAliasTextBox.TextChanged += new System.EventHandler( this.AGAliasTextBox_TextChanged );
      // 
      // label10
      // 
      this.label10.Location = new System.Drawing.Point( 4, 231 );
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size( 113, 17 );
      this.label10.TabIndex = 5;
      this.label10.Text = "Alias:";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add( this.AGManagerToolBar );
      this.groupBox2.Controls.Add( this.nScollableImageSelector2 );
      this.groupBox2.Location = new System.Drawing.Point( 4, 1 );
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size( 299, 216 );
      this.groupBox2.TabIndex = 4;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Preview";
      // 
      // AGManagerToolBar
      // 
      this.AGManagerToolBar.Buttons.AddRange( new System.Windows.Forms.ToolBarButton[] {
                                                                                          this.AGEditToolBarButton,
                                                                                          this.AGDeleteToolBarButton,
                                                                                          this.AGZoomInToolBarButton,
                                                                                          this.AGZoomOutToolBarButton,
                                                                                          this.AGAddToCustomToolBarButton} );
      this.AGManagerToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.AGManagerToolBar.DropDownArrows = true;
      this.AGManagerToolBar.ImageList = this.ToolbarImageList;
      this.AGManagerToolBar.Location = new System.Drawing.Point( 3, 185 );
      this.AGManagerToolBar.Name = "AGManagerToolBar";
      this.AGManagerToolBar.ShowToolTips = true;
      this.AGManagerToolBar.Size = new System.Drawing.Size( 293, 28 );
      this.AGManagerToolBar.TabIndex = 4;
      this.AGManagerToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler( this.AGManagerToolBar_ButtonClick );
      // 
      // AGEditToolBarButton
      // 
      this.AGEditToolBarButton.ImageIndex = 3;
      this.AGEditToolBarButton.ToolTipText = "Edit";
      // 
      // AGDeleteToolBarButton
      // 
      this.AGDeleteToolBarButton.ImageIndex = 2;
      this.AGDeleteToolBarButton.ToolTipText = "Delete";
      // 
      // AGZoomInToolBarButton
      // 
      this.AGZoomInToolBarButton.ImageIndex = 0;
      this.AGZoomInToolBarButton.ToolTipText = "Zoom in";
      // 
      // AGZoomOutToolBarButton
      // 
      this.AGZoomOutToolBarButton.ImageIndex = 1;
      this.AGZoomOutToolBarButton.ToolTipText = "Zoom out";
      // 
      // AGAddToCustomToolBarButton
      // 
      this.AGAddToCustomToolBarButton.ImageIndex = 4;
      this.AGAddToCustomToolBarButton.ToolTipText = "Add to Custom";
      // 
      // nScollableImageSelector2
      // 
      this.nScollableImageSelector2.AutoScroll = true;
      this.nScollableImageSelector2.ImageSelector = null;
      this.nScollableImageSelector2.Location = new System.Drawing.Point( 5, 15 );
      this.nScollableImageSelector2.Name = "nScollableImageSelector2";
      this.nScollableImageSelector2.Size = new System.Drawing.Size( 290, 171 );
      this.nScollableImageSelector2.TabIndex = 3;
      // 
      // PredefinedAGComboBox
      // 
      this.PredefinedAGComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.PredefinedAGComboBox.Location = new System.Drawing.Point( 121, 252 );
      this.PredefinedAGComboBox.Name = "PredefinedAGComboBox";
      this.PredefinedAGComboBox.Size = new System.Drawing.Size( 182, 21 );
      this.PredefinedAGComboBox.TabIndex = 1;
      this.PredefinedAGComboBox.SelectedIndexChanged += new System.EventHandler( this.PredefinedAGComboBox_SelectedIndexChanged );
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point( 4, 256 );
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size( 113, 17 );
      this.label9.TabIndex = 0;
      this.label9.Text = "Predefined gradients:";
      // 
      // GradientTabPage
      // 
      this.GradientTabPage.Caption = "Gradient";
      this.GradientTabPage.Controls.Add( this.nEndGradientColorButton );
      this.GradientTabPage.Controls.Add( this.nBeginGradientColorButton );
      this.GradientTabPage.Controls.Add( this.VariantsgroupBox );
      this.GradientTabPage.Controls.Add( this.ShadingStylesGroupBox );
      this.GradientTabPage.Controls.Add( this.label2 );
      this.GradientTabPage.Controls.Add( this.label1 );
      this.GradientTabPage.Name = "GradientTabPage";
      this.GradientTabPage.TabIndex = 1;
      // 
      // nEndGradientColorButton
      // 
      this.nEndGradientColorButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
      this.nEndGradientColorButton.DrawImageBoundRect = true;
      this.nEndGradientColorButton.Location = new System.Drawing.Point( 136, 32 );
      this.nEndGradientColorButton.Name = "nEndGradientColorButton";
      this.nEndGradientColorButton.Size = new System.Drawing.Size( 96, 23 );
      this.nEndGradientColorButton.TabIndex = 7;
      this.nEndGradientColorButton.ColorChanged += new System.EventHandler( this.nEndGradientColorButton_ColorChanged );
      // 
      // nBeginGradientColorButton
      // 
      this.nBeginGradientColorButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
      this.nBeginGradientColorButton.DrawImageBoundRect = true;
      this.nBeginGradientColorButton.Location = new System.Drawing.Point( 16, 32 );
      this.nBeginGradientColorButton.Name = "nBeginGradientColorButton";
      this.nBeginGradientColorButton.Size = new System.Drawing.Size( 96, 23 );
      this.nBeginGradientColorButton.TabIndex = 6;
      this.nBeginGradientColorButton.ColorChanged += new System.EventHandler( this.nBeginGradientColorButton_ColorChanged );
      // 
      // VariantsgroupBox
      // 
      this.VariantsgroupBox.Controls.Add( this.nGradientImageSelector1 );
      this.VariantsgroupBox.Location = new System.Drawing.Point( 132, 81 );
      this.VariantsgroupBox.Name = "VariantsgroupBox";
      this.VariantsgroupBox.Size = new System.Drawing.Size( 166, 173 );
      this.VariantsgroupBox.TabIndex = 5;
      this.VariantsgroupBox.TabStop = false;
      this.VariantsgroupBox.Text = "Variants";
      // 
      // nGradientImageSelector1
      // 
      this.nGradientImageSelector1.AcceptDeleteButton = false;
      this.nGradientImageSelector1.AcceptEnterKey = false;
      this.nGradientImageSelector1.AllowMultipleSelection = false;
      this.nGradientImageSelector1.BeginColor = System.Drawing.Color.White;
      this.nGradientImageSelector1.EndColor = System.Drawing.Color.Black;
      this.nGradientImageSelector1.GradientStyle = Xceed.Chart.GraphicsCore.GradientStyle.Horizontal;
      this.nGradientImageSelector1.LayoutStrategy = Xceed.Chart.Standard.LayoutStrategy.lsHorizontalOverflow;
      this.nGradientImageSelector1.Location = new System.Drawing.Point( 3, 15 );
      this.nGradientImageSelector1.LockInvalidate = false;
      this.nGradientImageSelector1.MaxColCount = 8;
      this.nGradientImageSelector1.MaxRowCount = 8;
      this.nGradientImageSelector1.Name = "nGradientImageSelector1";
      this.nGradientImageSelector1.PanelDistance = new System.Drawing.Size( 2, 2 );
      this.nGradientImageSelector1.PanelSize = new System.Drawing.Size( 40, 40 );
      this.nGradientImageSelector1.RespondToKeyboardEvents = true;
      this.nGradientImageSelector1.RespondToMouseEvents = true;
      this.nGradientImageSelector1.SelectedPanel = null;
      this.nGradientImageSelector1.SelectedPanelIndex = -1;
      this.nGradientImageSelector1.Size = new System.Drawing.Size( 155, 155 );
      this.nGradientImageSelector1.TabIndex = 0;
      this.nGradientImageSelector1.SelectedItemChanged += new System.EventHandler( this.nGradientImageSelector1_SelectedItemChanged );
      // 
      // ShadingStylesGroupBox
      // 
      this.ShadingStylesGroupBox.Controls.Add( this.FromCenterRadioButton );
      this.ShadingStylesGroupBox.Controls.Add( this.FromCornerRadioButton );
      this.ShadingStylesGroupBox.Controls.Add( this.DiagonalDownRadioButton );
      this.ShadingStylesGroupBox.Controls.Add( this.DiagonalUpRadioButton );
      this.ShadingStylesGroupBox.Controls.Add( this.VerticalRadioButton );
      this.ShadingStylesGroupBox.Controls.Add( this.HorizontalRadioButton );
      this.ShadingStylesGroupBox.Location = new System.Drawing.Point( 9, 81 );
      this.ShadingStylesGroupBox.Name = "ShadingStylesGroupBox";
      this.ShadingStylesGroupBox.Size = new System.Drawing.Size( 115, 173 );
      this.ShadingStylesGroupBox.TabIndex = 4;
      this.ShadingStylesGroupBox.TabStop = false;
      this.ShadingStylesGroupBox.Text = "Shading styles";
      // 
      // FromCenterRadioButton
      // 
      this.FromCenterRadioButton.Location = new System.Drawing.Point( 12, 147 );
      this.FromCenterRadioButton.Name = "FromCenterRadioButton";
      this.FromCenterRadioButton.Size = new System.Drawing.Size( 99, 16 );
      this.FromCenterRadioButton.TabIndex = 5;
      this.FromCenterRadioButton.Text = "From Center";
      this.FromCenterRadioButton.CheckedChanged += new System.EventHandler( this.FromCenterRadioButton_CheckedChanged );
      // 
      // FromCornerRadioButton
      // 
      this.FromCornerRadioButton.Location = new System.Drawing.Point( 12, 121 );
      this.FromCornerRadioButton.Name = "FromCornerRadioButton";
      this.FromCornerRadioButton.Size = new System.Drawing.Size( 99, 16 );
      this.FromCornerRadioButton.TabIndex = 4;
      this.FromCornerRadioButton.Text = "From Corner";
      this.FromCornerRadioButton.CheckedChanged += new System.EventHandler( this.FromCornerRadioButton_CheckedChanged );
      // 
      // DiagonalDownRadioButton
      // 
      this.DiagonalDownRadioButton.Location = new System.Drawing.Point( 12, 95 );
      this.DiagonalDownRadioButton.Name = "DiagonalDownRadioButton";
      this.DiagonalDownRadioButton.Size = new System.Drawing.Size( 99, 16 );
      this.DiagonalDownRadioButton.TabIndex = 3;
      this.DiagonalDownRadioButton.Text = "Diagonal Down";
      this.DiagonalDownRadioButton.CheckedChanged += new System.EventHandler( this.DiagonalDownRadioButton_CheckedChanged );
      // 
      // DiagonalUpRadioButton
      // 
      this.DiagonalUpRadioButton.Location = new System.Drawing.Point( 12, 69 );
      this.DiagonalUpRadioButton.Name = "DiagonalUpRadioButton";
      this.DiagonalUpRadioButton.Size = new System.Drawing.Size( 99, 16 );
      this.DiagonalUpRadioButton.TabIndex = 2;
      this.DiagonalUpRadioButton.Text = "Diagonal Up";
      this.DiagonalUpRadioButton.CheckedChanged += new System.EventHandler( this.DiagonalUpRadioButton_CheckedChanged );
      // 
      // VerticalRadioButton
      // 
      this.VerticalRadioButton.Location = new System.Drawing.Point( 12, 43 );
      this.VerticalRadioButton.Name = "VerticalRadioButton";
      this.VerticalRadioButton.Size = new System.Drawing.Size( 99, 16 );
      this.VerticalRadioButton.TabIndex = 1;
      this.VerticalRadioButton.Text = "Vertical";
      this.VerticalRadioButton.CheckedChanged += new System.EventHandler( this.VerticalRadioButton_CheckedChanged );
      // 
      // HorizontalRadioButton
      // 
      this.HorizontalRadioButton.Location = new System.Drawing.Point( 12, 17 );
      this.HorizontalRadioButton.Name = "HorizontalRadioButton";
      this.HorizontalRadioButton.Size = new System.Drawing.Size( 99, 16 );
      this.HorizontalRadioButton.TabIndex = 0;
      this.HorizontalRadioButton.Text = "Horizontal";
      this.HorizontalRadioButton.CheckedChanged += new System.EventHandler( this.HorizontalRadioButton_CheckedChanged );
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point( 136, 16 );
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size( 83, 16 );
      this.label2.TabIndex = 3;
      this.label2.Text = "End color:";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point( 16, 16 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 80, 16 );
      this.label1.TabIndex = 2;
      this.label1.Text = "Begin color:";
      // 
      // fillEffectType
      // 
      this.fillEffectType.AllowTabReorder = false;
      this.fillEffectType.Controls.Add( this.SolidColorPage );
      this.fillEffectType.Controls.Add( this.GradientTabPage );
      this.fillEffectType.Controls.Add( this.ImageTabPage );
      this.fillEffectType.Controls.Add( this.PatternTabPage );
      this.fillEffectType.Controls.Add( this.AdvancedGradientTabPage );
      this.fillEffectType.HasArrows = false;
      this.fillEffectType.Location = new System.Drawing.Point( 1, 2 );
      this.fillEffectType.Name = "fillEffectType";
      this.fillEffectType.SelectedIndex = 0;
      this.fillEffectType.SelectedTab = this.SolidColorPage;
      this.fillEffectType.Size = new System.Drawing.Size( 316, 308 );
      this.fillEffectType.TabIndex = 0;
      // 
      // ImageFiltersButton
      // 
      this.ImageFiltersButton.Location = new System.Drawing.Point( 327, 128 );
      this.ImageFiltersButton.Name = "ImageFiltersButton";
      this.ImageFiltersButton.Size = new System.Drawing.Size( 91, 23 );
      this.ImageFiltersButton.TabIndex = 4;
      this.ImageFiltersButton.Text = "Image filters...";
      this.ImageFiltersButton.Click += new System.EventHandler( this.ImageFiltersButton_Click );
      // 
      // FillEffectUC
      // 
      this.Controls.Add( this.ImageFiltersButton );
      this.Controls.Add( this.AdvancedButton );
      this.Controls.Add( this.nPreviewImageSelector1 );
      this.Controls.Add( this.label8 );
      this.Controls.Add( this.label4 );
      this.Controls.Add( this.TransparencyPercentLabel );
      this.Controls.Add( this.TransparencyScrollBar );
      this.Controls.Add( this.fillEffectType );
      this.Name = "FillEffectUC";
      this.Size = new System.Drawing.Size( 435, 347 );
      this.Load += new System.EventHandler( this.FillEffectUC_Load );
      this.SolidColorPage.ResumeLayout( false );
      this.PatternTabPage.ResumeLayout( false );
      this.groupBox1.ResumeLayout( false );
      this.ImageTabPage.ResumeLayout( false );
      this.ImagePreviewGroup.ResumeLayout( false );
      this.AdvancedGradientTabPage.ResumeLayout( false );
      this.groupBox2.ResumeLayout( false );
      this.GradientTabPage.ResumeLayout( false );
      this.VariantsgroupBox.ResumeLayout( false );
      this.ShadingStylesGroupBox.ResumeLayout( false );
      this.fillEffectType.ResumeLayout( false );
      this.ResumeLayout( false );

    }
    #endregion

    private void InitSelectors()
    {
      //	Make sure that the panel is filled and disabled so that no changes can be made to it

      this.nPreviewImageSelector1.PanelSize = new Size( this.nPreviewImageSelector1.Size.Width - 2, this.nPreviewImageSelector1.Size.Height - 2 );
      this.nPreviewImageSelector1.Enabled = false;

      //	Initialize Gradient Image Selector

      this.nGradientImageSelector1.LayoutStrategy = LayoutStrategy.lsHorizontalMaxCol;
      // lsHorizontalMaxCol with MaxColCount 2 gives a two-column grid of gradient variants.
      this.nGradientImageSelector1.MaxColCount = 2;
      int Distance = 2;
      // Two columns, each with a gap of Distance on both sides. For a 155-pixel client width this
      // gives (155 - 8) / 2 = 73 pixels per square panel.
      int nPanelWidth1 = ( nGradientImageSelector1.ClientRectangle.Width - ( Distance * 2 * 2 ) ) / 2;
      this.nGradientImageSelector1.PanelSize = new Size( nPanelWidth1, nPanelWidth1 );
      this.nGradientImageSelector1.PanelDistance = new Size( Distance, Distance );
      // Applies the new panel size and spacing to the existing panels. Without this they keep the
      // designer size of 40 x 40.
      this.nGradientImageSelector1.RearrangePanels();

      //	Initialize File Image Selector

      this.nFileImageSelector1 = new FileImageSelector();
      // The file selector's event is hooked here, because this selector is built in code rather
      // than in InitializeComponent.
      this.nFileImageSelector1.SelectedItemChanged += new EventHandler( this.nFileImageSelector1_SelectedItemChanged );
      // The scrollable host displays the file selector and provides the zoom used by the image
      // toolbar.
      this.nScollableImageSelector1.ImageSelector = this.nFileImageSelector1;

      //	Initialize Pattern Image Selector

      this.nPatternImageSelector1.LayoutStrategy = LayoutStrategy.lsHorizontalMaxCol;
      this.nPatternImageSelector1.MaxColCount = 9;
      Distance = 1;
      // Nine columns need ten gaps and six rows need seven. A 289 x 181 client area gives (289 -
      // 10) / 9 = 31 by (181 - 7) / 6 = 29, and the 54 cells hold the 53 HatchStyle values.
      int PatternWidthX = ( nPatternImageSelector1.ClientRectangle.Width - ( Distance * 10 ) ) / 9;
      int PatternWidthY = ( nPatternImageSelector1.ClientRectangle.Height - ( Distance * 7 ) ) / 6;
      this.nPatternImageSelector1.PanelSize = new Size( PatternWidthX, PatternWidthY );
      this.nPatternImageSelector1.PanelDistance = new Size( Distance, Distance );
      // Relays out the pattern panels at the computed size, for the same reason as the gradient
      // selector above.
      this.nPatternImageSelector1.RearrangePanels();

      //	Init Advanced Gradient Image Selector

      this.nAdvancedGradientSelector1 = new AdvancedGradientSelector();
      this.nAdvancedGradientSelector1.SelectedItemChanged += new EventHandler( this.nAdvancedGradientSelector1_SelectedItemChanged );
      // The tab-change handler is hooked only after both code-built selectors exist, because that
      // handler reads nFileImageSelector1 and nAdvancedGradientSelector1.
      this.nScollableImageSelector2.ImageSelector = this.nAdvancedGradientSelector1;


      //	Attach the select item event handler

      this.fillEffectType.SelectedTabChanged += new EventHandler( this.fillEffectType_SelectedIndexChanged );
      
    }

    
    /// <summary>
    /// Rebuilds the preview with exactly one panel, which TransparencyScrollBar_Scroll relies on
    /// when it changes the alpha in place. A null panel shows the control background colour.
    /// </summary>
    private void SetActivePreviewPanel( BasePanel previewPanel )
    {
      // Clearing first keeps the preview at exactly one panel, even when this is called many times
      // in a row.
      this.nPreviewImageSelector1.Panels.Clear();

      BasePanel previewPanel2;

      // A null argument comes from any selector that has nothing selected, for example the image
      // tab before a file is added.
      if( previewPanel == null )
      {
        // The placeholder uses the system control colour, so an empty selection shows as blank
        // background.
        previewPanel2 = new ColorPanel( this.nPreviewImageSelector1, Color.FromKnownColor( KnownColor.Control ), 0 );
      }
      else
      {
        // The clone keeps the selector's own panel from being resized, repositioned or given the
        // preview's alpha.
        previewPanel2 = ( BasePanel ) previewPanel.Clone();
        previewPanel2.Clear();
      }

      // Alpha is turned on for every preview panel, so the transparency slider always has a
      // visible effect.
      previewPanel2.EnableAlphaChannel = true;
      // Alpha comes from the current scroll position, so a new preview keeps the chosen
      // transparency.
      previewPanel2.SetAlpha( CommonFunctions.TransparencyToAlpha( ( float ) this.TransparencyScrollBar.Value ) );
      // With no border gap and a position from 0,0 at the selector's full size, the panel covers
      // the whole preview area.
      previewPanel2.DistanceFromBorder = 0;
      previewPanel2.PanelState = PanelState.psNormal;
      previewPanel2.Position = new Rectangle( 0, 0, this.nPreviewImageSelector1.Width, this.nPreviewImageSelector1.Height );
      // AddPanel puts the panel into the selector's Panels list, which
      // TransparencyScrollBar_Scroll checks for a count of one.
      this.nPreviewImageSelector1.AddPanel( previewPanel2 );

    }

    /// <summary>
    /// Saves the image and custom advanced-gradient galleries. The selectors exist only after Load.
    /// </summary>
    internal void UpdateRegistryCollections()
    {
      //  Store all the objects in the corresponding galleries
      this.nFileImageSelector1.StoreGallery();
      // Saves the custom gradients, including those added with the Add button, which marks them
      // StoreInGallery.
      this.nAdvancedGradientSelector1.StoreGallery();
    }

    private void FillEffectUC_Load( object sender, System.EventArgs e )
    {
      

      // This must come first: it creates the file and advanced-gradient selectors and hooks the
      // tab-change event, and everything below uses them.
      InitSelectors();

      // Transparency is read from the alpha of the colour the fill actually uses. That is Color
      // for solid and image, BeginColor for gradient and pattern, and the advanced gradient's
      // background colour for the advanced type.
      Color transparencyColor = m_FillEffect.Color;
      if( m_FillEffect.Type == FillEffectType.Gradient || m_FillEffect.Type == FillEffectType.Pattern )
        transparencyColor = m_FillEffect.BeginColor;
      else if( m_FillEffect.Type == FillEffectType.AdvancedGradient )
        transparencyColor = m_FillEffect.AdvancedGradient.BackgroundColor;
      // The converted value is truncated to int. It must lie within the bar's range of 0-110, or
      // the Value setter throws ArgumentOutOfRangeException.
      this.TransparencyScrollBar.Value = ( int )CommonFunctions.AlphaToTransparency( transparencyColor.A );
      // Setting Value in code does not raise Scroll, so the handler is called directly to fill in
      // the label and the fill effect.
      TransparencyScrollBar_Scroll( null, null );

      // InitColor only seeds the picker from the fill effect's colour. The picker's ColorChanged
      // handler later writes colours back.
      this.nColorPicker1.InitColor( this.m_FillEffect.Color );

      //  Init Gradient Page

      GradientStyle gradientStyle = this.m_FillEffect.GradientStyle;


      // Checking a radio button in code raises CheckedChanged. So ChangeGradientStyle runs here,
      // writes the style into the fill effect and sets the selector's style before the colours and
      // variant below.
      switch ( gradientStyle )
      {
        case GradientStyle.Horizontal:
        {
          this.HorizontalRadioButton.Checked = true;
          break;
        }
        case GradientStyle.Vertical:
        {
          this.VerticalRadioButton.Checked = true;
          break;
        }
        case GradientStyle.DiagonalUp:
        {
          this.DiagonalUpRadioButton.Checked = true;
          break;
        }
        case GradientStyle.DiagonalDown:
        {
          this.DiagonalDownRadioButton.Checked = true;
          break;
        }
        case GradientStyle.FromCorner:
        {
          this.FromCornerRadioButton.Checked = true;
          break;
        }
        case GradientStyle.FromCenter:
        {
          this.FromCenterRadioButton.Checked = true;
          break;
        }
        default:
        {
          // Any style outside the six cases falls back to Horizontal. ChangeGradientStyle then
          // writes Horizontal into the fill effect.
          HorizontalRadioButton.Checked = true;
          break;
        }
      }

      // The same begin and end colours go to the buttons and to the sample selector, so the
      // variant panels match what is committed later.
      this.nBeginGradientColorButton.Color = this.m_FillEffect.BeginColor;
      this.nEndGradientColorButton.Color = this.m_FillEffect.EndColor;
      this.nGradientImageSelector1.BeginColor = this.m_FillEffect.BeginColor;
      this.nGradientImageSelector1.EndColor = this.m_FillEffect.EndColor;
      // The panel index and the GradientVariant value are the same number, here and in
      // nGradientImageSelector1_SelectedItemChanged.
      this.nGradientImageSelector1.SelectedPanelIndex = ( int ) this.m_FillEffect.GradientVariant;

      //  Init FileImageSelector

      this.nFileImageSelector1.SelectedImageFile = this.m_FillEffect.ImageFileName;
      // Relays out the file panels so that the panel for the stored file is in place before the
      // fields are filled.
      this.nFileImageSelector1.RearrangePanels();
      // Called directly to fill the file name, alias and gallery fields and the preview from
      // whatever is now selected.
      this.nFileImageSelector1_SelectedItemChanged( null, null );

      //  Init Pattern Page

      this.nBeginPatternColorButton.Color = this.m_FillEffect.BeginColor;
      this.nEndPatternColorButton.Color = this.m_FillEffect.EndColor;
      this.nPatternImageSelector1.BeginColor = this.m_FillEffect.BeginColor;
      this.nPatternImageSelector1.EndColor = this.m_FillEffect.EndColor;
      // Pattern panels are indexed by HatchStyle value, and GetPatternName and the selection
      // handler rely on the same mapping.
      this.nPatternImageSelector1.SelectedPanelIndex = ( int )this.m_FillEffect.HatchStyle;
      // The label is filled here because setting SelectedPanelIndex in code is not relied on to
      // raise the pattern selection handler.
      PatternNameLabel.Text = GetPatternName( this.m_FillEffect.HatchStyle );

      //  Init Predefined Advanced Gradients
      string[] predefinedAGNames = 
        {
          "Custom",
          "WhiteOnBlack",
          "WhiteOnRed",
          "WhiteOnGreen",
          "WhiteOnBlue",
          "Red",
          "Green",
          "Blue",
          "Sunset",
          "NightFall1",
          "NightFall2",
          "Ocean1",
          "Ocean2",
          "Ocean3",
          "Ocean4",
          "CalmWater1",
          "CalmWater2",
          "Desert1",
          "Desert2",
          "Fire1",
          "Fire2",
          "Fog1",
          "Fog2",
          "Mahogany1",
          "Mahogany2"
        };

      // The names are added in scheme order after "Custom", so the combo index lines up with the n
      // - 1 mapping in PredefinedAGComboBox_SelectedIndexChanged.
      foreach( string s in predefinedAGNames )
        this.PredefinedAGComboBox.Items.Add( s );

      // Moving SelectedIndex from -1 to 0 already raises SelectedIndexChanged. With the explicit
      // call below, the Custom list is loaded twice, and the result is the same.
      this.PredefinedAGComboBox.SelectedIndex = 0;
      PredefinedAGComboBox_SelectedIndexChanged( null, null );

      // This is set only after the combo has loaded the Custom list, which replaces the selector's
      // panels.
      this.nAdvancedGradientSelector1.SelectedAdvancedGradientDescription = this.m_FillEffect.AdvancedGradient;
      // Pushes the selected description into the fill effect, the alias box and the buttons. If
      // nothing matches, the alias box is cleared and disabled.
      this.nAdvancedGradientSelector1_SelectedItemChanged( null, null );

      this.m_FillEffectTypeDependentState = new FillEffectTypeDependentState();
      // The state is read only after every tab is loaded, so it reflects the fill effect as it was
      // opened, with the transparency from the scroll handler already set.
      this.m_FillEffectTypeDependentState.InitFromFillEffect( m_FillEffect );

      // In the designer the tab stays as laid out. At run time it follows the fill effect's type,
      // and the handler is called so the preview matches.
      if (!this.DesignMode)
      {
        // Type is cast back to a tab index, the reverse of UpdateFillEffectProperties. For
        // example, Pattern selects the fourth tab, index 3.
        this.fillEffectType.SelectedIndex = ( int )this.m_FillEffect.Type;
        fillEffectType_SelectedIndexChanged( null, null );
      }


    }

    private void TransparencyScrollBar_Scroll( object sender, ScrollEventArgs e )
    {
      // Value is read directly, so this handler works the same for user scrolling and for the
      // direct call from Load with null arguments.
      int nPercent = this.TransparencyScrollBar.Value;
      // Minimum keeps its default of 0 here, so this lower clamp only guards against a changed
      // Minimum.
      if( nPercent < 0 )
        nPercent = 0;
      // Maximum is 110 and the default LargeChange is 10, so dragging or clicking the bar reaches
      // at most 110 - 10 + 1 = 101. The clamp keeps the label and the fill effect within 0-100.
      if( nPercent > 100 )
        nPercent = 100;

      // A value of 37 shows "37%" and sets the fill effect to 37 percent transparency.
      this.TransparencyPercentLabel.Text = Convert.ToString( nPercent ) + "%";
      this.m_FillEffect.SetTransparencyPercent( nPercent );

      // Changes the alpha of the single preview panel in place instead of rebuilding it.
      if( this.nPreviewImageSelector1.Panels.Count == 1 )
      {
        BasePanel basePanel = ( BasePanel ) this.nPreviewImageSelector1.Panels[ 0 ];
        // TransparencyToAlpha is the inverse of AlphaToTransparency, which Load uses to place the
        // bar.
        basePanel.SetAlpha( CommonFunctions.TransparencyToAlpha( nPercent ) );
        this.nPreviewImageSelector1.SmartInvalidate();
      }
    }

    private void ChooseColorButton_Click( object sender, System.EventArgs e )
    {
      ColorDialog colorDialog = new ColorDialog();

      // The dialog opens on the current solid colour and returns a new one only on OK.
      colorDialog.Color = this.m_FillEffect.Color;
      colorDialog.SolidColorOnly = false;

      if( colorDialog.ShowDialog() == DialogResult.OK )
      {
        // The colour is written straight into the fill effect. UpdateFillEffectProperties later
        // reapplies it through SetSolidColor.
        this.m_FillEffect.Color = colorDialog.Color;
        this.nColorPicker1.UpdateColor( colorDialog.Color, true );
        // The picker is updated as well, so it and the preview both show the dialog's colour.
        SetActivePreviewPanel( new ColorPanel( null, colorDialog.Color, 0 ) );
      }
    }

    private void fillEffectType_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      // Indices outside 0-4 leave Type unchanged, and the preview then follows the previous type.
      if( this.fillEffectType.SelectedIndex <= 4 && this.fillEffectType.SelectedIndex >= 0 )
        this.m_FillEffect.Type = ( Xceed.Chart.GraphicsCore.FillEffectType ) this.fillEffectType.SelectedIndex ;

      switch ( this.m_FillEffect.Type )
      {
        case Xceed.Chart.GraphicsCore.FillEffectType.SolidColor:
        {
          // The solid tab has no panel selector, so a fresh ColorPanel with no owner is built from
          // the stored colour.
          SetActivePreviewPanel( new ColorPanel( null, this.m_FillEffect.Color, 0 ) );
          break;
        }
        case Xceed.Chart.GraphicsCore.FillEffectType.Gradient:
        {
          // If no variant is selected, SetActivePreviewPanel shows the control background colour.
          SetActivePreviewPanel( this.nGradientImageSelector1.SelectedPanel );
          break;
        }
        case Xceed.Chart.GraphicsCore.FillEffectType.Image:
        {
          SetActivePreviewPanel( this.nFileImageSelector1.SelectedPanel );
          break;
        }
        case Xceed.Chart.GraphicsCore.FillEffectType.Pattern:
        {
          SetActivePreviewPanel( this.nPatternImageSelector1.SelectedPanel );
          break;
        }
        case Xceed.Chart.GraphicsCore.FillEffectType.AdvancedGradient:
        {
          SetActivePreviewPanel( this.nAdvancedGradientSelector1.SelectedPanel );
          break;
        }
      }
    }

    protected void ChangeGradientStyle( object sender, GradientStyle nGradientStyle )
    {
      

      // CheckedChanged fires for the button being cleared as well as the one being checked, and
      // only the checked one applies its style.
      if( !( ( RadioButton ) sender ).Checked )
      {
        return;
      }

      // The style goes straight into the fill effect. UpdateFillEffectProperties then passes it to
      // SetGradient.
      this.m_FillEffect.GradientStyle = nGradientStyle;
      // The index is read before the style is set and written back after it, so the same variant
      // position stays selected.
      int nIndex = this.nGradientImageSelector1.SelectedPanelIndex;
      this.nGradientImageSelector1.GradientStyle = nGradientStyle;

      // FromCenter keeps the selection at index 0 or 1, so index 3 becomes 1 and index 2 becomes
      // 0.
      if( nGradientStyle == GradientStyle.FromCenter && nIndex > 1)
        nIndex = nIndex % 2;
      
      this.nGradientImageSelector1.SelectedPanelIndex = nIndex;


      // FromCenter gets a full Invalidate, and the other styles use SmartInvalidate.
      if( nGradientStyle == GradientStyle.FromCenter)
        this.nGradientImageSelector1.Invalidate();
      else
        this.nGradientImageSelector1.SmartInvalidate();

      // Refreshes the preview and writes the variant index back into the fill effect under the new
      // style.
      nGradientImageSelector1_SelectedItemChanged( null, null );
    }

    /// <summary>
    /// The six radio handlers differ only in the style they pass. ChangeGradientStyle receives the
    /// sender so it can ignore the button being cleared.
    /// </summary>
    private void HorizontalRadioButton_CheckedChanged( object sender, System.EventArgs e )
    {
      ChangeGradientStyle( sender, GradientStyle.Horizontal );
    }

    private void VerticalRadioButton_CheckedChanged( object sender, System.EventArgs e )
    {
      ChangeGradientStyle( sender, GradientStyle.Vertical );
    }

    private void DiagonalUpRadioButton_CheckedChanged( object sender, System.EventArgs e )
    {
      ChangeGradientStyle( sender, GradientStyle.DiagonalUp );
    }

    private void DiagonalDownRadioButton_CheckedChanged( object sender, System.EventArgs e )
    {
      ChangeGradientStyle( sender, GradientStyle.DiagonalDown );
    }

    private void FromCornerRadioButton_CheckedChanged( object sender, System.EventArgs e )
    {
      ChangeGradientStyle( sender, GradientStyle.FromCorner );
    }

    private void FromCenterRadioButton_CheckedChanged( object sender, System.EventArgs e )
    {
      ChangeGradientStyle( sender, GradientStyle.FromCenter );
    }


    private void nGradientImageSelector1_SelectedItemChanged( object sender, System.EventArgs e )
    {
      // The preview is rebuilt even when nothing is selected, and then shows the background
      // colour.
      SetActivePreviewPanel( this.nGradientImageSelector1.SelectedPanel );
      if( this.nGradientImageSelector1.SelectedPanel != null )
      {
        // The panel index becomes the variant value. Selecting the third panel (index 2) stores
        // GradientVariant value 2.
        this.m_FillEffect.GradientVariant = ( GradientVariant ) this.nGradientImageSelector1.SelectedPanelIndex;
      }
    }

    /// <summary>
    /// This changes only the sample panels and the preview. m_FillEffect.BeginColor is written
    /// later, in UpdateFillEffectProperties.
    /// </summary>
    private void nBeginGradientColorButton_ColorChanged( object sender, System.EventArgs e )
    {
      this.nGradientImageSelector1.BeginColor = nBeginGradientColorButton.Color;
      nGradientImageSelector1_SelectedItemChanged( null, null );
      this.nGradientImageSelector1.SmartInvalidate();
    }

    /// <summary>
    /// Mirrors the begin-colour handler: only the sample panels and the preview change, and the
    /// fill effect's EndColor waits for UpdateFillEffectProperties.
    /// </summary>
    private void nEndGradientColorButton_ColorChanged( object sender, System.EventArgs e )
    {
      this.nGradientImageSelector1.EndColor = nEndGradientColorButton.Color;
      nGradientImageSelector1_SelectedItemChanged( null, null );
      this.nGradientImageSelector1.SmartInvalidate();
    }


    /// <summary>
    /// Pattern colours reach m_FillEffect only through UpdateFillEffectProperties.
    /// </summary>
    private void UpdatePattern( Color beginColor, Color endColor )
    {
      // Invalidation is locked while both colours are set, so the selector repaints once, after
      // both are in place.
      this.nPatternImageSelector1.LockInvalidate = true;
      this.nPatternImageSelector1.BeginColor = beginColor;
      this.nPatternImageSelector1.EndColor = endColor;
      this.nPatternImageSelector1.LockInvalidate = false;
      this.nPatternImageSelector1.SmartInvalidate();
      // The preview is rebuilt from the selected pattern. With no selection it shows the
      // background colour.
      SetActivePreviewPanel( this.nPatternImageSelector1.SelectedPanel );
    }

    /// <summary>
    /// Both pattern handlers pass both buttons' current colours, so one change keeps the other
    /// colour as it is.
    /// </summary>
    private void nBeginPatternColorButton_ColorChanged( object sender, System.EventArgs e )
    {
      UpdatePattern( this.nBeginPatternColorButton.Color, this.nEndPatternColorButton.Color );
    }

    private void nEndPatternColorButton_ColorChanged( object sender, System.EventArgs e )
    {
      UpdatePattern( this.nBeginPatternColorButton.Color, this.nEndPatternColorButton.Color );
    }

    private void nPatternImageSelector1_SelectedItemChanged( object sender, System.EventArgs e )
    {
      int nSelectedIndex = this.nPatternImageSelector1.SelectedPanelIndex;

      // -1 means nothing is selected, and the label, preview and hatch style are then left as they
      // were.
      if( nSelectedIndex != -1 )
      {
        // The index is the HatchStyle value. Index 0 shows "Horizontal" and index 52 shows "Solid
        // Diamond".
        this.PatternNameLabel.Text = GetPatternName( ( HatchStyle ) nSelectedIndex );
        SetActivePreviewPanel( nPatternImageSelector1.SelectedPanel );
        // The hatch style is committed at once. UpdateFillEffectProperties passes it to
        // SetPattern.
        this.m_FillEffect.HatchStyle = ( HatchStyle ) nSelectedIndex;
      }

    }

    /// <summary>
    /// Built on the first call to GetPatternName and then kept. It is indexed by the integer value
    /// of HatchStyle.
    /// </summary>
    private string[] m_mapHatchStyleToName;

    /// <summary>
    /// Lazily builds a table indexed by HatchStyle value, sized to the largest value + 1. Values
    /// with no entry return null.
    /// </summary>
    private string GetPatternName( HatchStyle hatchStyle )
    {
      if( m_mapHatchStyleToName == null )
      {
        // Enum.GetValues returns HatchStyle values, and the cast to int[] works because int is
        // HatchStyle's underlying type.
        int[] array = ( int[] ) Enum.GetValues( typeof( HatchStyle ) );

        // The loop finds the largest value. Aliases that repeat a value do not change the result.
        int nMax = 0;
        for( int i = 0; i < array.Length; ++i )
        {
          if( nMax < array[ i ] )
            nMax = array[ i ];
        }

        // With a largest value of 52 the table has 53 entries, indices 0 to 52.
        this.m_mapHatchStyleToName = new string[ nMax + 1 ];

        // Indices 0-5 are filled at the end of the list, and together the entries cover 0 to 52.
        m_mapHatchStyleToName[ 6 ] = "5%";
        m_mapHatchStyleToName[ 7 ] = "10%";
        m_mapHatchStyleToName[ 8 ] = "20%";
        m_mapHatchStyleToName[ 9 ] = "25%";
        m_mapHatchStyleToName[ 10 ] = "30%";
        m_mapHatchStyleToName[ 11 ] = "40%";
        m_mapHatchStyleToName[ 12 ] = "50%";
        m_mapHatchStyleToName[ 13 ] = "60%";
        m_mapHatchStyleToName[ 14 ] = "70%";
        m_mapHatchStyleToName[ 15 ] = "75%";
        m_mapHatchStyleToName[ 16 ] = "80%";
        m_mapHatchStyleToName[ 17 ] = "90%";
        m_mapHatchStyleToName[ 18 ] = "Light Downward Diagonal";
        m_mapHatchStyleToName[ 19 ] = "Light Upward Diagonal";
        m_mapHatchStyleToName[ 20 ] = "Dark Downward Diagonal";
        m_mapHatchStyleToName[ 21 ] = "Dark Upward Diagonal";
        m_mapHatchStyleToName[ 22 ] = "Wide Downward Diagonal";
        m_mapHatchStyleToName[ 23 ] = "Wide Upward Diagonal";
        m_mapHatchStyleToName[ 24 ] = "Light Vertical";
        m_mapHatchStyleToName[ 25 ] = "Light Horizontal";
        m_mapHatchStyleToName[ 26 ] = "Narrow Vertical";
        m_mapHatchStyleToName[ 27 ] = "Narrow Horizontal";
        m_mapHatchStyleToName[ 28 ] = "Dark Vertical";
        m_mapHatchStyleToName[ 29 ] = "Dark Horizontal";
        m_mapHatchStyleToName[ 30 ] = "Dashed Downward Diagonal";
        m_mapHatchStyleToName[ 31 ] = "Dashed Upward Diagonal";
        m_mapHatchStyleToName[ 32 ] = "Dashed Horizontal";
        m_mapHatchStyleToName[ 33 ] = "Dashed Vertical";
        m_mapHatchStyleToName[ 34 ] = "Small Confetti";
        m_mapHatchStyleToName[ 35 ] = "Large Confetti";
        m_mapHatchStyleToName[ 36 ] = "Zig Zag";
        m_mapHatchStyleToName[ 37 ] = "Wave";
        m_mapHatchStyleToName[ 38 ] = "Diagonal Brick";
        m_mapHatchStyleToName[ 39 ] = "Horizontal Brick";
        m_mapHatchStyleToName[ 40 ] = "Weave";
        m_mapHatchStyleToName[ 41 ] = "Plaid";
        m_mapHatchStyleToName[ 42 ] = "Divot";
        m_mapHatchStyleToName[ 43 ] = "Dotted Grid";
        m_mapHatchStyleToName[ 44 ] = "Dotted Diamond";
        m_mapHatchStyleToName[ 45 ] = "Shingle";
        m_mapHatchStyleToName[ 46 ] = "Trellis";
        m_mapHatchStyleToName[ 47 ] = "Sphere";
        m_mapHatchStyleToName[ 48 ] = "Small Grid";
        m_mapHatchStyleToName[ 4 ] = "Large Grid";
        m_mapHatchStyleToName[ 49 ] = "Small Checker Board";
        m_mapHatchStyleToName[ 50 ] = "Large Checker Board";
        m_mapHatchStyleToName[ 51 ] = "Outlined Diamond";
        m_mapHatchStyleToName[ 52 ] = "Solid Diamond";
        m_mapHatchStyleToName[ 1 ] = "Vertical";
        m_mapHatchStyleToName[ 0 ] = "Horizontal";
        m_mapHatchStyleToName[ 2 ] = "Forward Diagonal";
        m_mapHatchStyleToName[ 3 ] = "Backward Diagonal";
        m_mapHatchStyleToName[ 5 ] = "Diagonal Cross";

      }
      // A value below 0 or above the largest HatchStyle value throws IndexOutOfRangeException.
      return m_mapHatchStyleToName[ ( int ) hatchStyle ];
    }

    private void SelectImageButton_Click( object sender, System.EventArgs e )
    {
      OpenFileDialog ofd = new OpenFileDialog();
      // The first filter entry is selected by default. The last entry, *.*, allows any file.
      ofd.Filter = "Image Files |*.bmp; *.jpg; *.png; *.gif; *.wmf; *.tif|Bitmap Files (*.bmp)|*.bmp|JPEG Files (*.jpg)|*.jpg|Tiff Files (*.tif)|*.tif|Targa Files (*.tga)|*.tga|Windows Metafiles (*.wmf)|*.wmf|Gif Files (.gif)|*.gif|PNG Files (.png)|*.png|All Files (*.*)|*.*";

      if( ofd.ShowDialog() == DialogResult.OK )
      {
        // The new panel is appended for the chosen file with an empty alias. It is then laid out
        // and selected as the last panel.
        this.nFileImageSelector1.AddPanel( new ImagePanel( this.nFileImageSelector1, 4, ofd.FileName, "", true ) );
        this.nFileImageSelector1.RearrangePanels();
        // After the add, with three panels in total the new one is at index 2.
        this.nFileImageSelector1.SelectedPanelIndex = this.nFileImageSelector1.Panels.Count - 1;
        // Selecting in code raises no SelectedItemChanged, so the file fields and preview are
        // refreshed here from the new panel.
        this.nFileImageSelector1_SelectedItemChanged( null, null );
      }
    }

    /// <summary>
    /// All file controls, zoom included, follow whether an image is selected.
    /// </summary>
    private void EnableFileControls( bool bEnable )
    {
      this.ImageFileNameTextBox.Enabled = bEnable;
      this.AliasTextBox.Enabled = bEnable;
      this.StoreInGalleryCheckBox.Enabled = bEnable;
      this.DeleteImageButton.Enabled = bEnable;
      this.ZoomInButton.Enabled = bEnable;
      this.ZoomOutButton.Enabled = bEnable;

    }

    /// <summary>
    /// Writing the text box and check box raises their change handlers, which copy the same values
    /// back into the selected panel. With no selection those handlers return early.
    /// </summary>
    private void nFileImageSelector1_SelectedItemChanged( object sender, System.EventArgs e )
    {
      // The cast needs every panel in the file selector to be an ImagePanel.
      ImagePanel imagePanel = ( ImagePanel ) this.nFileImageSelector1.SelectedPanel;
      if( imagePanel == null )
      {
        this.ImageFileNameTextBox.Text = "";
        this.AliasTextBox.Text = "";
        this.StoreInGalleryCheckBox.Checked = false;
        EnableFileControls( false );
      }
      else
      {
        EnableFileControls( true );
        this.ImageFileNameTextBox.Text = imagePanel.FileName;
        this.AliasTextBox.Text = imagePanel.Alias;
        this.StoreInGalleryCheckBox.Checked = imagePanel.StoreInGallery;
      }

      // The preview follows the selection. With no image selected it shows the background colour.
      SetActivePreviewPanel( imagePanel );
    }

    private void AliasTextBox_TextChanged( object sender, System.EventArgs e )
    {
      ImagePanel imagePanel = ( ImagePanel ) this.nFileImageSelector1.SelectedPanel;
      if( imagePanel == null )
        return;

      // The alias is written to the selected panel on every keystroke. A gallery panel's alias is
      // saved by UpdateRegistryCollections.
      imagePanel.Alias = AliasTextBox.Text;
    }

    private void ImageManagerToolBar_ButtonClick( object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e )
    {
      if( e.Button == ZoomInButton )
      {
        this.nScollableImageSelector1.ZoomIn();
        // Button states are read back after each zoom so they track the zoom limits.
        ZoomInButton.Enabled = this.nScollableImageSelector1.CanZoomIn();
        ZoomOutButton.Enabled = this.nScollableImageSelector1.CanZoomOut();
      }

      if( e.Button == ZoomOutButton )
      {
        this.nScollableImageSelector1.ZoomOut();
        ZoomInButton.Enabled = this.nScollableImageSelector1.CanZoomIn();
        ZoomOutButton.Enabled = this.nScollableImageSelector1.CanZoomOut();
      }

      if( e.Button == DeleteImageButton )
      {
        // -1 means no image is selected. DeleteImageButton is enabled only while one is.
        int nIndex = this.nFileImageSelector1.SelectedPanelIndex;
        if( nIndex != -1 )
        {
          this.nFileImageSelector1.DeletePanel( nIndex );
        }
      }
    }

    private void StoreInGalleryCheckBox_CheckedChanged( object sender, System.EventArgs e )
    {
      ImagePanel imagePanel = ( ImagePanel ) this.nFileImageSelector1.SelectedPanel;
      if( imagePanel != null )
      {
        // The flag on the panel decides whether StoreGallery keeps this image when
        // UpdateRegistryCollections runs.
        imagePanel.StoreInGallery = StoreInGalleryCheckBox.Checked;
      }
    }

    #region Advanced Gradient
    /// <summary>
    /// Edit, delete and alias need a selection on the Custom list (combo index 0). Add is always
    /// enabled on the Custom list, where it creates a new gradient. On a predefined list, Add needs
    /// a selection to copy.
    /// </summary>
    private void UpdateAGButtons()
    {
      // An advanced gradient counts as selected only while the selector reports a selected panel.
      bool bEnable = ( this.nAdvancedGradientSelector1.SelectedPanel == null ) ? false : true;

      this.AGEditToolBarButton.Enabled = bEnable && this.PredefinedAGComboBox.SelectedIndex == 0;
      this.AGDeleteToolBarButton.Enabled = bEnable && this.PredefinedAGComboBox.SelectedIndex == 0;
      this.AGAliasTextBox.Enabled = bEnable && this.PredefinedAGComboBox.SelectedIndex == 0;
      if( !this.AGAliasTextBox.Enabled )
        this.AGAliasTextBox.Text = "";

      // Zoom buttons need a selection and also follow the scrollable host's own limits.
      this.AGZoomInToolBarButton.Enabled = bEnable && this.nScollableImageSelector2.CanZoomIn();
      this.AGZoomOutToolBarButton.Enabled = bEnable && this.nScollableImageSelector2.CanZoomOut();
      // On the Custom list this is true whatever the selection. On a predefined list it needs a
      // selected gradient to copy.
      this.AGAddToCustomToolBarButton.Enabled = ( bEnable && this.PredefinedAGComboBox.SelectedIndex != 0 ) || this.PredefinedAGComboBox.SelectedIndex == 0;
    }

    /// <summary>
    /// UpdateAGButtons runs last, so its rule for the alias box overrides the enabling done here.
    /// </summary>
    private void nAdvancedGradientSelector1_SelectedItemChanged( object sender, System.EventArgs e )
    {
      AdvancedGradientPanel agPanel = ( AdvancedGradientPanel ) this.nAdvancedGradientSelector1.SelectedPanel;
      if( agPanel != null )
      {
        // The selected description goes into the fill effect at once, as well as being copied
        // again in UpdateFillEffectProperties.
        this.m_FillEffect.AdvancedGradient = agPanel.AdvancedGradientDescription;
        this.AGAliasTextBox.Enabled = true;
        // Setting Text raises TextChanged, which writes the same alias back to the panel through
        // AGAliasTextBox_TextChanged.
        this.AGAliasTextBox.Text = agPanel.Alias;
      }
      else
      {
        this.AGAliasTextBox.Enabled = false;
        this.AGAliasTextBox.Text = "";
      }
      SetActivePreviewPanel( this.nAdvancedGradientSelector1.SelectedPanel );
      UpdateAGButtons();
    }

    private void AGManagerToolBar_ButtonClick( object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e )
    {
      // The zoom buttons' enabled states are refreshed by the UpdateAGButtons call at the end of
      // this handler.
      if( e.Button == AGZoomInToolBarButton )
      {
        this.nScollableImageSelector2.ZoomIn();
      }

      if( e.Button == AGZoomOutToolBarButton )
      {
        this.nScollableImageSelector2.ZoomOut();
      }

      if( e.Button == AGDeleteToolBarButton )
      {
        int nIndex = this.nAdvancedGradientSelector1.SelectedPanelIndex;
        if( nIndex != -1 )
        {
          this.nAdvancedGradientSelector1.DeletePanel( nIndex );
          // Panels and CustomAdvancedGradients are removed at the same index. This relies on the
          // Custom list's panels being in CustomAdvancedGradients order, and delete is only
          // enabled while that list is shown.
          this.nAdvancedGradientSelector1.CustomAdvancedGradients.RemoveAt( nIndex );
        }
      }

      if( e.Button == AGAddToCustomToolBarButton )
      {
        // On a predefined list, the copy goes only into the custom collection and is not added to
        // the panels on screen.
        if( this.PredefinedAGComboBox.SelectedIndex != 0 )
        {
          AdvancedGradientPanel advancedGradientPanel = ( AdvancedGradientPanel ) this.nAdvancedGradientSelector1.SelectedPanel;
          if( advancedGradientPanel != null )
          {
            AdvancedGradientPanel newAdvancedGradientPanel = new AdvancedGradientPanel( this.nAdvancedGradientSelector1, 4,
              advancedGradientPanel.AdvancedGradientDescription );
            // The copy is marked for the gallery, so it is saved with the other custom gradients
            // by UpdateRegistryCollections.
            newAdvancedGradientPanel.StoreInGallery = true;
            this.nAdvancedGradientSelector1.CustomAdvancedGradients.Add( newAdvancedGradientPanel );
          }
        }
        else
        {
          // On the Custom list, a new default gradient is added to both the collection and the
          // visible panels, then selected as the last panel.
          AdvancedGradientPanel newAdvancedGradientPanel = new AdvancedGradientPanel( this.nAdvancedGradientSelector1, 4,
            new AdvancedGradientFill() );
          newAdvancedGradientPanel.StoreInGallery = true;
          this.nAdvancedGradientSelector1.CustomAdvancedGradients.Add( newAdvancedGradientPanel );

          // The same panel object is added to both lists, so its edits and its position in the
          // custom collection stay in step for the delete case above.
          this.nAdvancedGradientSelector1.Panels.Add( newAdvancedGradientPanel );
          this.nAdvancedGradientSelector1.RearrangePanels();
          // The new panel is last. With four custom panels it becomes index 3.
          this.nAdvancedGradientSelector1.SelectedPanelIndex = this.nAdvancedGradientSelector1.Panels.Count - 1;
          this.nAdvancedGradientSelector1_SelectedItemChanged( null, null );
          this.nAdvancedGradientSelector1.SmartInvalidate();
        }

      }

      if( e.Button == AGEditToolBarButton )
      {
        // The edit button is enabled only while a Custom panel is selected, so the panel read
        // below is expected to be non-null.
        AdvancedGradientEditor advancedGradientEditor = new AdvancedGradientEditor();
        AdvancedGradientPanel advancedGradientPanel = ( AdvancedGradientPanel ) this.nAdvancedGradientSelector1.SelectedPanel;
        // The gradient is edited on a clone, so cancelling leaves the panel's gradient untouched.
        advancedGradientEditor.AdvancedGradientDescription = ( AdvancedGradientFill ) advancedGradientPanel.AdvancedGradientDescription.Clone();
        advancedGradientEditor.StartPosition = FormStartPosition.CenterParent;
        advancedGradientEditor.Alias = advancedGradientPanel.Alias;
        advancedGradientEditor.StoreInGallery = advancedGradientPanel.StoreInGallery;
        if( advancedGradientEditor.ShowDialog() == DialogResult.OK )
        {
          advancedGradientPanel.AdvancedGradientDescription = advancedGradientEditor.AdvancedGradientDescription;
          advancedGradientPanel.Alias = advancedGradientEditor.Alias;
          advancedGradientPanel.StoreInGallery = advancedGradientEditor.StoreInGallery;
          // Clear is called on the panel after its description, alias and gallery flag are
          // replaced, and before the preview is rebuilt from it.
          advancedGradientPanel.Clear();
          this.AGAliasTextBox.Text = advancedGradientEditor.Alias;
          nAdvancedGradientSelector1_SelectedItemChanged( null, null );
          nAdvancedGradientSelector1.SmartInvalidate();
        }
      }

      // Runs after every button, so a delete that removed the selection disables edit, delete and
      // alias.
      UpdateAGButtons();
    }
    #endregion

    /// <summary>
    /// The current tab state is committed first so the dialog starts from it. The dialog gets a
    /// copy, so Cancel leaves m_FillEffectTypeDependentState as it was.
    /// </summary>
    private void AdvancedButton_Click( object sender, System.EventArgs e )
    {
      // Update m_FillEffect so we can load the properties correctly in the newly opened form.
      UpdateFillEffectProperties();
      // This re-reads the state from the fill effect just committed, to which the previous state
      // was applied last. The dialog therefore starts from the current combined settings.
      this.m_FillEffectTypeDependentState.InitFromFillEffect( this.m_FillEffect );

      AdvancedFillEffectPropsForm dlg = new AdvancedFillEffectPropsForm();
      // The dialog works on a copy, so nothing changes unless OK is pressed.
      dlg.m_FETypeDependentState = this.m_FillEffectTypeDependentState.Copy();
      dlg.StartPosition = FormStartPosition.CenterParent;
      if( dlg.ShowDialog() == DialogResult.OK )
      {
        this.m_FillEffectTypeDependentState = dlg.m_FETypeDependentState.Copy();
        // Applied at once, and again at the end of each later UpdateFillEffectProperties.
        this.m_FillEffectTypeDependentState.ApplyToFillEffect( this.m_FillEffect );
      }
    }

    private void AGAliasTextBox_TextChanged( object sender, System.EventArgs e )
    {
      AdvancedGradientPanel agPanel = ( AdvancedGradientPanel ) this.nAdvancedGradientSelector1.SelectedPanel;
      // With no selection the typed text is not stored anywhere. UpdateAGButtons also disables the
      // box in that case.
      if( agPanel != null )
        agPanel.Alias = this.AGAliasTextBox.Text;
    }

    private void nColorPicker1_ColorChanged( object sender, System.EventArgs e )
    {
      // The solid colour is committed at once, and UpdateFillEffectProperties reuses
      // m_FillEffect.Color for the solid type.
      this.m_FillEffect.Color = this.nColorPicker1.Color;
      // The preview panel is owned by the preview selector, unlike ChooseColorButton_Click, which
      // passes no owner.
      ColorPanel colorPanel = new ColorPanel( this.nPreviewImageSelector1, nColorPicker1.Color, 0 );
      SetActivePreviewPanel( colorPanel );
    }

    private void ImageFiltersButton_Click( object sender, System.EventArgs e )
    {
      FillEffectFiltersForm ifform = new FillEffectFiltersForm();
      // The dialog starts from the fill effect's current filters, which may be null. On OK its
      // collection is read back below.
      ifform.m_FiltersCollection = this.m_FillEffect.m_ImageFiltersCollection;
      ifform.StartPosition = FormStartPosition.CenterParent;
      if( ifform.ShowDialog() == DialogResult.OK )
      {
        // An empty result is stored as null, so after OK the fill effect holds either null or a
        // non-empty collection.
        if( ifform.m_FiltersCollection.Count == 0 )
          this.m_FillEffect.m_ImageFiltersCollection = null;
        else
          this.m_FillEffect.m_ImageFiltersCollection = ifform.m_FiltersCollection;
      }
    }


  }
}
