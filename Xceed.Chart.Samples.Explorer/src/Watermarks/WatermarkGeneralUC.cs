/*
 * Lets the user add image watermarks to m_ChartControl, pick one in a list box, and edit its
 * margins, alignment, transparency, z-order, custom size, fill and border. Selecting a row runs
 * UpdateControlsFromWatermark, which copies that watermark into the editing controls. A change on
 * any editing control runs UpdateWatermarkFromControls, which writes every control value back and
 * redraws the chart. The shared m_bUpdating flag keeps these two directions from feeding each
 * other. The Load handler has to run before any editing, because it fills the alignment combo
 * boxes whose item order the enum casts depend on, and it also builds the sample pie chart.
 */
namespace Xceed.Chart.Samples.Explorer.Watermarks
{
  using System;
  using System.Windows.Forms;
  using System.Drawing;

  using Xceed.Chart.Core;
  using Xceed.Chart.Standard;

  /// <summary>
  /// Uses m_ChartControl, which this class does not declare, so it is inherited from ExampleBaseUC;
  /// GetDescription and GetToolbarConfig override members of that base.
  /// </summary>
  public class WatermarkGeneralUC : ExampleBaseUC
  {
    #region Fields
    /// <summary>
    /// Re-entrancy guard shared by UpdateControlsFromWatermark and UpdateWatermarkFromControls. It
    /// is true only while one of them runs, and each clears it again before returning.
    /// </summary>
    private bool m_bUpdating;
    /// <summary>
    /// Each HScrollBar gets Maximum 109 in InitializeComponent. With the default LargeChange of 10,
    /// a user can reach at most 100 (109 - 10 + 1), so values chosen by hand run from 0 to 100.
    /// </summary>
    private System.Windows.Forms.HScrollBar HorizontalMarginScrollBar;
    private System.Windows.Forms.HScrollBar VerticalMarginScrollBar;
    private System.Windows.Forms.HScrollBar TransparencyScrollBar;
    private System.Windows.Forms.Label HorizontalMarginLabel;
    private System.Windows.Forms.Label VerticalMarginLabel;
    private System.Windows.Forms.Label HorizontalAlignLabel;
    private System.Windows.Forms.Label VerticalAlignLabel;
    private System.Windows.Forms.Label TransparencyLabel;
    private System.Windows.Forms.Button AddWarermarkButton;
    private System.Windows.Forms.Button DeleteWatermakButton;
    private System.Windows.Forms.ComboBox HorizontalAlignComboBox;
    private System.Windows.Forms.ComboBox VerticalAlignComboBox;
    /// <summary>
    /// Each row holds the full path picked in the Add dialog. Only SelectedIndex is ever read back,
    /// never the row text.
    /// </summary>
    private System.Windows.Forms.ListBox WatermarksListBox;
    private System.Windows.Forms.CheckBox AlwaysOnTopCheckBox;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.CheckBox UseCustomDimensionsCheckBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.HScrollBar HeightScrollBar;
    private System.Windows.Forms.HScrollBar WidthScrollBar;
    private System.Windows.Forms.Button FillEffectButton;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button BorderButton;
    /// <summary>
    /// Nothing adds to this container, so it stays null, and Dispose checks for that.
    /// </summary>
    private System.ComponentModel.Container components = null;
    #endregion Fields

    #region Methods

    #region Class Construction
    public WatermarkGeneralUC()
    {
      this.InitializeComponent();
      // A bool field already starts false, so this line only restates the initial value.
      m_bUpdating = false;
    }

    /// <summary>
    /// Releases the designer components container, if one was created, along with the base control.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // When disposing is false, only the base call runs.
      if( disposing )
      {
        if( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion Class Construction

    #region InitializeComponent
    /// <summary>
    /// Creates, places and wires the controls. The list box drives UpdateControlsFromWatermark, and
    /// every editing control's Scroll, SelectedIndexChanged or CheckedChanged drives
    /// UpdateWatermarkFromControls. The four buttons either change the list or open editors. Layout
    /// is suspended while children are added and resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
      this.HorizontalMarginScrollBar = new System.Windows.Forms.HScrollBar();
      this.VerticalMarginScrollBar = new System.Windows.Forms.HScrollBar();
      this.HorizontalAlignComboBox = new System.Windows.Forms.ComboBox();
      this.VerticalAlignComboBox = new System.Windows.Forms.ComboBox();
      this.TransparencyScrollBar = new System.Windows.Forms.HScrollBar();
      this.WatermarksListBox = new System.Windows.Forms.ListBox();
      this.HorizontalMarginLabel = new System.Windows.Forms.Label();
      this.VerticalMarginLabel = new System.Windows.Forms.Label();
      this.HorizontalAlignLabel = new System.Windows.Forms.Label();
      this.VerticalAlignLabel = new System.Windows.Forms.Label();
      this.TransparencyLabel = new System.Windows.Forms.Label();
      this.AddWarermarkButton = new System.Windows.Forms.Button();
      this.DeleteWatermakButton = new System.Windows.Forms.Button();
      this.AlwaysOnTopCheckBox = new System.Windows.Forms.CheckBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.HeightScrollBar = new System.Windows.Forms.HScrollBar();
      this.WidthScrollBar = new System.Windows.Forms.HScrollBar();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.UseCustomDimensionsCheckBox = new System.Windows.Forms.CheckBox();
      this.FillEffectButton = new System.Windows.Forms.Button();
      this.BorderButton = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // HorizontalMarginScrollBar
      // 
      this.HorizontalMarginScrollBar.Location = new System.Drawing.Point(6, 41);
      this.HorizontalMarginScrollBar.Maximum = 109;
      this.HorizontalMarginScrollBar.Name = "HorizontalMarginScrollBar";
      this.HorizontalMarginScrollBar.Size = new System.Drawing.Size(161, 16);
      this.HorizontalMarginScrollBar.TabIndex = 0;
      this.HorizontalMarginScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HorizontalMarginScrollBar_Scroll);
      // 
      // VerticalMarginScrollBar
      // 
      this.VerticalMarginScrollBar.Location = new System.Drawing.Point(6, 81);
      this.VerticalMarginScrollBar.Maximum = 109;
      this.VerticalMarginScrollBar.Name = "VerticalMarginScrollBar";
      this.VerticalMarginScrollBar.Size = new System.Drawing.Size(161, 16);
      this.VerticalMarginScrollBar.TabIndex = 1;
      this.VerticalMarginScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VerticalMarginScrollBar_Scroll);
      // 
      // HorizontalAlignComboBox
      // 
      this.HorizontalAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.HorizontalAlignComboBox.Location = new System.Drawing.Point(6, 121);
      this.HorizontalAlignComboBox.Name = "HorizontalAlignComboBox";
      this.HorizontalAlignComboBox.Size = new System.Drawing.Size(161, 21);
      this.HorizontalAlignComboBox.TabIndex = 2;
      this.HorizontalAlignComboBox.SelectedIndexChanged += new System.EventHandler(this.HorizontalAlignComboBox_SelectedIndexChanged);
      // 
      // VerticalAlignComboBox
      // 
      this.VerticalAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.VerticalAlignComboBox.Location = new System.Drawing.Point(6, 166);
      this.VerticalAlignComboBox.Name = "VerticalAlignComboBox";
      this.VerticalAlignComboBox.Size = new System.Drawing.Size(161, 21);
      this.VerticalAlignComboBox.TabIndex = 3;
      this.VerticalAlignComboBox.SelectedIndexChanged += new System.EventHandler(this.VerticalAlignComboBox_SelectedIndexChanged);
      // 
      // TransparencyScrollBar
      // 
      this.TransparencyScrollBar.Location = new System.Drawing.Point( 8, 559 );
      this.TransparencyScrollBar.Maximum = 109;
      this.TransparencyScrollBar.Name = "TransparencyScrollBar";
      this.TransparencyScrollBar.Size = new System.Drawing.Size(161, 16);
      this.TransparencyScrollBar.TabIndex = 4;
      this.TransparencyScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.TransparencyScrollBar_Scroll);
      // 
      // WatermarksListBox
      // 
      this.WatermarksListBox.Location = new System.Drawing.Point(6, 8);
      this.WatermarksListBox.Name = "WatermarksListBox";
      this.WatermarksListBox.Size = new System.Drawing.Size(175, 82);
      this.WatermarksListBox.TabIndex = 5;
      this.WatermarksListBox.SelectedIndexChanged += new System.EventHandler(this.WatermarksListBox_SelectedIndexChanged);
      // 
      // HorizontalMarginLabel
      // 
      this.HorizontalMarginLabel.Location = new System.Drawing.Point(6, 21);
      this.HorizontalMarginLabel.Name = "HorizontalMarginLabel";
      this.HorizontalMarginLabel.Size = new System.Drawing.Size(161, 16);
      this.HorizontalMarginLabel.TabIndex = 7;
      this.HorizontalMarginLabel.Text = "Horizontal margin:";
      // 
      // VerticalMarginLabel
      // 
      this.VerticalMarginLabel.Location = new System.Drawing.Point(6, 61);
      this.VerticalMarginLabel.Name = "VerticalMarginLabel";
      this.VerticalMarginLabel.Size = new System.Drawing.Size(161, 16);
      this.VerticalMarginLabel.TabIndex = 8;
      this.VerticalMarginLabel.Text = "Vertical margin:";
      // 
      // HorizontalAlignLabel
      // 
      this.HorizontalAlignLabel.Location = new System.Drawing.Point(6, 101);
      this.HorizontalAlignLabel.Name = "HorizontalAlignLabel";
      this.HorizontalAlignLabel.Size = new System.Drawing.Size(161, 16);
      this.HorizontalAlignLabel.TabIndex = 9;
      this.HorizontalAlignLabel.Text = "Horizontal align:";
      // 
      // VerticalAlignLabel
      // 
      this.VerticalAlignLabel.Location = new System.Drawing.Point(6, 146);
      this.VerticalAlignLabel.Name = "VerticalAlignLabel";
      this.VerticalAlignLabel.Size = new System.Drawing.Size(161, 16);
      this.VerticalAlignLabel.TabIndex = 10;
      this.VerticalAlignLabel.Text = "Vertical align:";
      // 
      // TransparencyLabel
      // 
      this.TransparencyLabel.Location = new System.Drawing.Point(8, 502);
      this.TransparencyLabel.Name = "TransparencyLabel";
      this.TransparencyLabel.Size = new System.Drawing.Size(161, 16);
      this.TransparencyLabel.TabIndex = 11;
      this.TransparencyLabel.Text = "Transparency:";
      // 
      // AddWarermarkButton
      // 
      this.AddWarermarkButton.Location = new System.Drawing.Point(6, 98);
      this.AddWarermarkButton.Name = "AddWarermarkButton";
      this.AddWarermarkButton.Size = new System.Drawing.Size(81, 23);
      this.AddWarermarkButton.TabIndex = 12;
      this.AddWarermarkButton.Text = "Add";
      this.AddWarermarkButton.Click += new System.EventHandler(this.AddWarermarkButton_Click);
      // 
      // DeleteWatermakButton
      // 
      this.DeleteWatermakButton.Location = new System.Drawing.Point(100, 98);
      this.DeleteWatermakButton.Name = "DeleteWatermakButton";
      this.DeleteWatermakButton.Size = new System.Drawing.Size(81, 23);
      this.DeleteWatermakButton.TabIndex = 13;
      this.DeleteWatermakButton.Text = "Delete";
      this.DeleteWatermakButton.Click += new System.EventHandler(this.DeleteWatermakButton_Click);
      // 
      // AlwaysOnTopCheckBox
      // 
      this.AlwaysOnTopCheckBox.Location = new System.Drawing.Point(8, 587);
      this.AlwaysOnTopCheckBox.Name = "AlwaysOnTopCheckBox";
      this.AlwaysOnTopCheckBox.Size = new System.Drawing.Size(161, 16);
      this.AlwaysOnTopCheckBox.TabIndex = 14;
      this.AlwaysOnTopCheckBox.Text = "Always on top";
      this.AlwaysOnTopCheckBox.CheckedChanged += new System.EventHandler(this.AlwaysOnTopCheckBox_CheckedChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                            this.VerticalAlignComboBox,
                                                                            this.HorizontalMarginLabel,
                                                                            this.VerticalMarginLabel,
                                                                            this.HorizontalAlignLabel,
                                                                            this.VerticalAlignLabel,
                                                                            this.HorizontalMarginScrollBar,
                                                                            this.VerticalMarginScrollBar,
                                                                            this.HorizontalAlignComboBox} );
      this.groupBox1.Location = new System.Drawing.Point(6, 191);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(175, 195);
      this.groupBox1.TabIndex = 15;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Margins and Alignment";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                            this.HeightScrollBar,
                                                                            this.WidthScrollBar,
                                                                            this.label2,
                                                                            this.label1,
                                                                            this.UseCustomDimensionsCheckBox} );
      this.groupBox2.Location = new System.Drawing.Point(6, 391);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(175, 137);
      this.groupBox2.TabIndex = 16;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Dimensioins";
      // 
      // HeightScrollBar
      // 
      this.HeightScrollBar.Location = new System.Drawing.Point(6, 109);
      this.HeightScrollBar.Maximum = 109;
      this.HeightScrollBar.Name = "HeightScrollBar";
      this.HeightScrollBar.Size = new System.Drawing.Size(161, 16);
      this.HeightScrollBar.TabIndex = 4;
      this.HeightScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HeightScrollBar_Scroll);
      // 
      // WidthScrollBar
      // 
      this.WidthScrollBar.Location = new System.Drawing.Point(6, 69);
      this.WidthScrollBar.Maximum = 109;
      this.WidthScrollBar.Name = "WidthScrollBar";
      this.WidthScrollBar.Size = new System.Drawing.Size(161, 16);
      this.WidthScrollBar.TabIndex = 3;
      this.WidthScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.WidthScrollBar_Scroll);
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(6, 90);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(161, 16);
      this.label2.TabIndex = 2;
      this.label2.Text = "Height:";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(6, 49);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(161, 16);
      this.label1.TabIndex = 1;
      this.label1.Text = "Width:";
      // 
      // UseCustomDimensionsCheckBox
      // 
      this.UseCustomDimensionsCheckBox.Location = new System.Drawing.Point(6, 20);
      this.UseCustomDimensionsCheckBox.Name = "UseCustomDimensionsCheckBox";
      this.UseCustomDimensionsCheckBox.Size = new System.Drawing.Size(161, 24);
      this.UseCustomDimensionsCheckBox.TabIndex = 0;
      this.UseCustomDimensionsCheckBox.Text = "Use custom dimensions";
      this.UseCustomDimensionsCheckBox.CheckedChanged += new System.EventHandler(this.UseCustomDimensionsCheckBox_CheckedChanged);
      // 
      // FillEffectButton
      // 
      this.FillEffectButton.Location = new System.Drawing.Point(6, 129);
      this.FillEffectButton.Name = "FillEffectButton";
      this.FillEffectButton.Size = new System.Drawing.Size(175, 23);
      this.FillEffectButton.TabIndex = 17;
      this.FillEffectButton.Text = "Fill Effect...";
      this.FillEffectButton.Click += new System.EventHandler(this.FillEffectButton_Click);
      // 
      // BorderButton
      // 
      this.BorderButton.Location = new System.Drawing.Point(6, 158);
      this.BorderButton.Name = "BorderButton";
      this.BorderButton.Size = new System.Drawing.Size(175, 23);
      this.BorderButton.TabIndex = 18;
      this.BorderButton.Text = "Border...";
      this.BorderButton.Click += new System.EventHandler(this.BorderButton_Click);
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(10, 537);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(161, 16);
      this.label3.TabIndex = 19;
      this.label3.Text = "Transparency:";
      // 
      // WatermarkGeneralUC
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.label3,
                                                                  this.BorderButton,
                                                                  this.FillEffectButton,
                                                                  this.groupBox2,
                                                                  this.groupBox1,
                                                                  this.AlwaysOnTopCheckBox,
                                                                  this.DeleteWatermakButton,
                                                                  this.AddWarermarkButton,
                                                                  this.TransparencyLabel,
                                                                  this.WatermarksListBox,
                                                                  this.TransparencyScrollBar} );
      this.Name = "WatermarkGeneralUC";
      this.Size = new System.Drawing.Size(187, 625);
      this.Load += new System.EventHandler(this.WatermarkGeneralUC_Load);
      this.groupBox1.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region UpdateControls
    /// <summary>
    /// Switches the editing controls as a group and leaves the list box, the Add and Delete buttons
    /// and AlwaysOnTopCheckBox as they are. Width and height also follow the custom-size box, so
    /// EnableControls(true) with that box cleared still leaves both bars disabled.
    /// </summary>
    private void EnableControls( bool bEnable )
    {
      this.FillEffectButton.Enabled = bEnable;
      this.BorderButton.Enabled = bEnable;
      this.HorizontalMarginScrollBar.Enabled = bEnable;
      this.VerticalMarginScrollBar.Enabled = bEnable;
      this.HorizontalAlignComboBox.Enabled = bEnable;
      this.VerticalAlignComboBox.Enabled = bEnable;
      this.TransparencyScrollBar.Enabled = bEnable;
      this.UseCustomDimensionsCheckBox.Enabled = bEnable;
      this.WidthScrollBar.Enabled = bEnable && this.UseCustomDimensionsCheckBox.Checked;
      this.HeightScrollBar.Enabled = bEnable && this.UseCustomDimensionsCheckBox.Checked;
    }

    /// <summary>
    /// Loads the selected watermark into the controls. Setting a combo box index or a check box
    /// state here raises that control's change event, which calls UpdateWatermarkFromControls. The
    /// m_bUpdating flag makes those calls return at once, so a half-loaded set of control values is
    /// never written back onto the watermark.
    /// </summary>
    private void UpdateControlsFromWatermark()
    {
      int index = this.WatermarksListBox.SelectedIndex;

      if( m_bUpdating == true )
        return;

      // Set before any control changes, so each SelectedIndexChanged or CheckedChanged raised
      // below reaches a guarded UpdateWatermarkFromControls.
      m_bUpdating = true;

      // With no selection there is no watermark to show, so every editing control is disabled.
      if( index == -1 )
      {
        this.EnableControls( false );
      }
      else
      {
        this.EnableControls( true );

        // The list box rows and m_ChartControl.Watermarks are kept in the same order, so a list
        // index is also a watermark index. Add and Delete change both collections at the same
        // position to keep this true.
        Watermark watermark = m_ChartControl.Watermarks[ index ];
        // A programmatic Value change raises no Scroll event, so only the combo box and check box
        // assignments need the guard. The Value setter accepts only 0 to 109 and throws
        // ArgumentOutOfRangeException otherwise. The int cast truncates, so a margin of 12.7 shows
        // as 12.
        this.HorizontalMarginScrollBar.Value = ( int )watermark.HorizontalMargin;
        this.VerticalMarginScrollBar.Value = ( int )watermark.VerticalMargin;
        // These casts depend on the combo items keeping the order they are given in the Load
        // handler. If the items are reordered, each index maps to a different alignment.
        this.HorizontalAlignComboBox.SelectedIndex = ( int )watermark.HorzAlign;
        this.VerticalAlignComboBox.SelectedIndex = ( int )watermark.VertAlign;
        // The bar is loaded from the fill colour's alpha channel through AlphaToTransparency.
        // Writing back goes through SetTransparencyPercent instead.
        this.TransparencyScrollBar.Value = Xceed.Chart.Utilities.CommonFunctions.AlphaToTransparency( watermark.FillEffect.Color.A );
        this.AlwaysOnTopCheckBox.Checked = watermark.AlwaysOnTop;

        // EnableControls above used the box state left by the previous watermark. If this
        // assignment changes the box, its CheckedChanged handler sets the width and height Enabled
        // state, because those lines sit outside the m_bUpdating guard. If the box does not
        // change, the earlier state is already correct.
        this.UseCustomDimensionsCheckBox.Checked = watermark.UseCustomSize;
        // Width and height are loaded even while UseCustomSize is false, so the stored size is
        // already shown when the box is checked.
        this.WidthScrollBar.Value = ( int )( watermark.CustomSize.Width );
        this.HeightScrollBar.Value = ( int )( watermark.CustomSize.Height );
      }

      m_bUpdating = false;
    }

    /// <summary>
    /// Returns null when the list has no selection. Callers must check for null before using the
    /// result.
    /// </summary>
    private Watermark GetCurrentWatermark()
    {
      int index = this.WatermarksListBox.SelectedIndex;

      if( index == -1 )
        return null;

      return m_ChartControl.Watermarks[ index ];
    }

    /// <summary>
    /// Writes every control value onto the selected watermark in one pass and then redraws the
    /// chart. This runs for any single control change, so all properties are rewritten each time.
    /// It does nothing while UpdateControlsFromWatermark is filling the controls.
    /// </summary>
    private void UpdateWatermarkFromControls()
    {
      if( m_bUpdating == true )
        return;

      m_bUpdating = true;
      {
        Watermark watermark = this.GetCurrentWatermark();
        if( watermark != null )
        {
          // Applied on every write, so the width and height bars keep following the custom-size
          // box.
          this.EnableControls( true );

          // Bar values are stored as whole numbers; for example, a bar at 35 sets HorizontalMargin
          // to 35. Combo index 1 (Left) becomes (HorzAlign)1.
          watermark.HorizontalMargin = this.HorizontalMarginScrollBar.Value;
          watermark.VerticalMargin = this.VerticalMarginScrollBar.Value;
          // The selected index is cast straight to the enum, so combo item order must match the
          // enum order. The same rule applies to the vertical cast on the next line.
          watermark.HorzAlign = ( Xceed.Chart.GraphicsCore.HorzAlign )this.HorizontalAlignComboBox.SelectedIndex;
          watermark.VertAlign = ( Xceed.Chart.GraphicsCore.VertAlign )this.VerticalAlignComboBox.SelectedIndex;
          // The bar's reachable range of 0 to 100 is passed as the percent argument.
          watermark.FillEffect.SetTransparencyPercent( this.TransparencyScrollBar.Value );
          watermark.AlwaysOnTop = this.AlwaysOnTopCheckBox.Checked;

          watermark.UseCustomSize = this.UseCustomDimensionsCheckBox.Checked;
          // Example: a width bar at 40 and a height bar at 25 give a CustomSize of 40 x 25.
          watermark.CustomSize = new System.Drawing.SizeF( this.WidthScrollBar.Value, this.HeightScrollBar.Value );

          // One refresh per control event, so dragging a bar redraws the chart on each Scroll
          // step.
          m_ChartControl.Refresh();
        }
      }
      m_bUpdating = false;
    }
    #endregion UpdateControls

    #region Event Handlers
    private void HorizontalMarginScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
    {
      // Scroll fires for every user move, including each step of a drag, so the margin updates
      // while the bar moves.
      this.UpdateWatermarkFromControls();
    }

    private void VerticalMarginScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
    {
      this.UpdateWatermarkFromControls();
    }

    /// <summary>
    /// Runs once on Load, while the list is still empty. Adds a centred footer caption with no
    /// backplane, fills the alignment combos, and builds a ring pie on the first chart, so
    /// Charts[0] must already exist.
    /// </summary>
    private void WatermarkGeneralUC_Load(object sender, System.EventArgs e)
    {
      ChartLabel label = m_ChartControl.Labels.AddFooter( "Watermarks General" );

      label.TextProps.Backplane.Visible = false;
      label.TextProps.Shadow.Type = Xceed.Chart.GraphicsCore.ShadowType.Neighbors;
      label.TextProps.HorzAlign = Xceed.Chart.GraphicsCore.HorzAlign.Center;
      label.TextProps.VertAlign = Xceed.Chart.GraphicsCore.VertAlign.Center;
      label.HorizontalMargin = 2;
      label.VerticalMargin = 2;

      // The order of these items is the index order that the alignment casts rely on.
      this.HorizontalAlignComboBox.Items.Add( "Center" );
      this.HorizontalAlignComboBox.Items.Add( "Left" );
      this.HorizontalAlignComboBox.Items.Add( "Right" );

      this.VerticalAlignComboBox.Items.Add( "Center" );
      this.VerticalAlignComboBox.Items.Add( "Top" );
      this.VerticalAlignComboBox.Items.Add( "Bottom" );

      Xceed.Chart.Core.Chart mainChart = m_ChartControl.Charts[ 0 ];
      // The cast expects the series created for SeriesType.Pie to be a PieSeries.
      PieSeries pie = ( PieSeries )mainChart.Series.Add( SeriesType.Pie );

      // Each slice is added with a value of 0 only to attach its label. FillRandom then supplies
      // the five values shown.
      pie.Add( 0, "Toyota" );
      pie.Add( 0, "Peugeot" );
      pie.Add( 0, "Volkswagen" );
      pie.Add( 0, "Crysler" );
      pie.Add( 0, "Ford" );

      pie.Values.FillRandom( 5 );
      pie.PieStyle = PieStyle.Ring;
      pie.LabelMode = PieLabelMode.Spider;
      // Colours and legend entries are given per slice, not once for the whole series.
      pie.Appearance.FillMode = AppearanceFillMode.DataPoints;
      pie.Legend.Mode = SeriesLegendMode.DataPoints;

      mainChart.LightModel.EnableLighting = true;
      mainChart.LightModel.SetPredefinedScheme( Xceed.Chart.GraphicsCore.LightScheme.Tomato );
      mainChart.View.SetPredefinedProjection( Xceed.Chart.GraphicsCore.PredefinedProjection.Bottom );

      m_ChartControl.Background.FillEffect.SetGradient( 
        Xceed.Chart.GraphicsCore.GradientStyle.Horizontal,
        Xceed.Chart.GraphicsCore.GradientVariant.Variant1, 
        System.Drawing.Color.White,
        System.Drawing.Color.Gray );

      // Each slice label shows its value token followed by its label token, such as a number and
      // then "Ford".
      pie.DataLabels.Format = "<value> <label>";
      
      // The list starts empty, so nothing can be edited until a watermark is added.
      this.EnableControls( false );
    }

    private void HorizontalAlignComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.UpdateWatermarkFromControls();
    }

    private void VerticalAlignComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.UpdateWatermarkFromControls();
    }

    private void AddWarermarkButton_Click(object sender, System.EventArgs e)
    {
      OpenFileDialog dlg = new OpenFileDialog();
      // The first filter pair lists the image extensions and the second allows any file. SetImage
      // below receives whatever path is chosen.
      dlg.Filter = "*.BMP;*.PNG;*.JPG;*.GIF; *.TGA|*.BMP;*.PNG;*.JPG;*.GIF;*.TGA" + "|All files (*.*)|*.*";

      // Cancelling leaves both the chart and the list unchanged.
      if ( dlg.ShowDialog() != DialogResult.OK )
        return;
 
      // The watermark is added to the chart before its file name is added to the list. This keeps
      // both collections at the same count before the new row is selected.
      Watermark watermark = new Watermark();
      watermark.FillEffect.SetImage( dlg.FileName );
      m_ChartControl.Watermarks.Add( watermark );

      this.WatermarksListBox.Items.Add( dlg.FileName );
      // Selecting the new last row raises SelectedIndexChanged, which loads this watermark into
      // the controls. The call below does the same load directly.
      this.WatermarksListBox.SelectedIndex = this.WatermarksListBox.Items.Count - 1;

      this.UpdateControlsFromWatermark();

      // Needed because loading the controls does not redraw the chart.
      m_ChartControl.Refresh();
    }

    /// <summary>
    /// Removes the selected watermark from the chart and its row from the list at the same index,
    /// which keeps the two collections parallel.
    /// </summary>
    private void DeleteWatermakButton_Click(object sender, System.EventArgs e)
    {
      // With no row selected, Delete does nothing.
      int index = this.WatermarksListBox.SelectedIndex;
      if( index == -1 )
        return;
      
      m_ChartControl.Watermarks.RemoveAt( index );
      this.WatermarksListBox.Items.RemoveAt( index );

      // While rows remain, the previous row (or the first) is selected; the controls are
      // disabled only when the list is left empty.
      index--;
      if( this.WatermarksListBox.Items.Count > 0 )
      {
        // Example: deleting row 2 of four selects row 1. Deleting row 0 of three gives -1, which
        // is raised to 0, so the new first row is selected. Setting SelectedIndex reloads the
        // controls through WatermarksListBox_SelectedIndexChanged.
        index = Math.Max( index, 0 );
        this.WatermarksListBox.SelectedIndex = index;
      }
      else
      {
        this.EnableControls( false );
      }

      // Redraws so the removed watermark disappears.
      m_ChartControl.Refresh();
    }

    private void WatermarksListBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Also raised when Add and Delete set SelectedIndex.
      this.UpdateControlsFromWatermark();
    }

    private void AlwaysOnTopCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      // The new Checked value is stored as AlwaysOnTop, which decides whether the watermark is
      // drawn above or beneath the chart.
      this.UpdateWatermarkFromControls();
    }

    private void TransparencyScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
    {
      this.UpdateWatermarkFromControls();
    }

    private void UseCustomDimensionsCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      // The width and height bars are only usable while custom dimensions are on. The values are
      // still written to CustomSize either way.
      this.WidthScrollBar.Enabled = this.UseCustomDimensionsCheckBox.Checked;
      this.HeightScrollBar.Enabled = this.UseCustomDimensionsCheckBox.Checked;

      // During a load this call returns at once. Otherwise it stores the new UseCustomSize
      // together with every other control value.
      this.UpdateWatermarkFromControls();
    }

    private void WidthScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
    {
      // Like the height bar below, the new value only matters for drawing while UseCustomSize is
      // on, though it is stored either way.
      this.UpdateWatermarkFromControls();
    }

    private void HeightScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
    {
      this.UpdateWatermarkFromControls();
    }

    private void FillEffectButton_Click(object sender, System.EventArgs e)
    {
      // Both editor buttons act on the selected watermark and do nothing when no row is selected.
      Watermark wm = this.GetCurrentWatermark();
      if( wm == null )
        return;

      // The chart is redrawn only when the editor reports a change.
      if( wm.FillEffect.ShowEditor() )
        m_ChartControl.Refresh();
    }

    private void BorderButton_Click(object sender, System.EventArgs e)
    {
      Watermark wm = this.GetCurrentWatermark();
      if( wm == null )
        return;

      // Edits the border of the watermark's StandardFrame rather than its fill.
      if( wm.StandardFrame.Border.ShowEditor() )
        m_ChartControl.Refresh();
    }
    #endregion Event Handlers

    #region Example Interface
    /// <summary>
    /// Returns this example's description text, which explains the margin, alignment and
    /// transparency controls and the Add and Delete buttons.
    /// </summary>
    internal override string GetDescription()
    {
      return "Watermarks are images displayed by the control on top of or beneath the Z-order. " +
        "The user can control the position of the watermark using the HorizontalMargin, VerticalMargin, HorizontalAlign, and VerticalAlign properties. The first two define the position of the watermark relative to the control dimensions, whereas the HorizontalAlign and VerticalAlign properties specify how the watermark will align to the defined margin. The Color property defines a color that can be merged with the watermark image. When you set an alpha value to this color you can achieve transparent watermarks. Use the \"Transparency\" scrollbar to control the transparency of the watermark. In this example the Color is set to White.\r\n" +
        "To add a new watermark click on the \"Add\" button and select an image file (bmp, jpg, png, gif or tga). This will add a new watermark to the chart. When you select the watermark from the list, you can modify the watermark properties using the controls on the right side of the form. To remove a watermark, simply select it from the list and press the \"Delete\" button.";
    }

    /// <summary>
    /// Leaves the ToolbarConfig it receives unchanged.
    /// </summary>
    internal override void GetToolbarConfig(ToolbarConfig tbc)
    {
    }
    #endregion Example Interface
    #endregion Methods
    }
}
