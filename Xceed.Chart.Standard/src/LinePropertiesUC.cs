/*
 * Lets the user edit the LinePropertiesBase held in m_LineProperties through a color button, a
 * width button, a factor spinner and a line style chosen either from a predefined style button or
 * from a custom pattern selector. On Load, UpdateControls copies the stored values into the
 * controls, and then UpdatePreview is raised. After that, every child-control change handler calls
 * UpdateLineProperties, which writes the control values back and raises UpdatePreview. Both
 * directions share the m_nUpdating counter, so change events fired while UpdateControls is setting
 * controls cannot write half-loaded values back into m_LineProperties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;


namespace Xceed.Chart.Standard
{
  internal class LinePropertiesUC : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private Xceed.Chart.Standard.ColorButton ColorButton;
    private Xceed.Chart.Standard.LineButton WidthButton;
    private System.Windows.Forms.RadioButton PredefinedRadioButton;
    private System.Windows.Forms.RadioButton CustomRadioButton;
    private Xceed.Chart.Standard.LineButton PredefinedLineStyleButton;
    private Xceed.Chart.Standard.LinePatternImageSelector nLinePatternImageSelector1;
    private System.Windows.Forms.GroupBox groupBox1;

    /// <summary>
    /// The object being edited. It starts as a fresh LinePropertiesBase and is read into the
    /// controls only on Load, so a replacement must be assigned before the control loads.
    /// </summary>
    public LinePropertiesBase m_LineProperties;
    private System.Windows.Forms.NumericUpDown FactorUpDown;

    /// <summary>
    /// Nonzero while UpdateControls or UpdateLineProperties is running; UpdateLineProperties
    /// returns at once whenever it is nonzero.
    /// </summary>
    private int m_nUpdating;

    private System.ComponentModel.Container components = null;

    public LinePropertiesUC()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      m_LineProperties = new LinePropertiesBase();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LinePropertiesUC));
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.ColorButton = new Xceed.Chart.Standard.ColorButton();
      this.WidthButton = new Xceed.Chart.Standard.LineButton();
      this.FactorUpDown = new System.Windows.Forms.NumericUpDown();
      this.PredefinedRadioButton = new System.Windows.Forms.RadioButton();
      this.CustomRadioButton = new System.Windows.Forms.RadioButton();
      this.PredefinedLineStyleButton = new Xceed.Chart.Standard.LineButton();
      this.nLinePatternImageSelector1 = new Xceed.Chart.Standard.LinePatternImageSelector();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      ((System.ComponentModel.ISupportInitialize)(this.FactorUpDown)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(4, 5);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(45, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Color:";
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(87, 5);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(45, 13);
      this.label2.TabIndex = 1;
      this.label2.Text = "Width:";
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(170, 5);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(45, 13);
      this.label3.TabIndex = 2;
      this.label3.Text = "Factor:";
      // 
      // ColorButton
      // 
      this.ColorButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
      this.ColorButton.DrawImageBoundRect = true;
      this.ColorButton.Location = new System.Drawing.Point(4, 24);
      this.ColorButton.Name = "ColorButton";
      this.ColorButton.TabIndex = 3;
      this.ColorButton.ColorChanged += new System.EventHandler(this.ColorButton_ColorChanged);
      // 
      // WidthButton
      // 
      this.WidthButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
      this.WidthButton.DrawImageBoundRect = true;
      this.WidthButton.LineColor = System.Drawing.Color.Black;
      this.WidthButton.LineFactor = 1;
      this.WidthButton.LineImageType = Xceed.Chart.Standard.LineImageType.litWidhts;
      this.WidthButton.LinePattern = 65535;
      this.WidthButton.LineWidth = 1;
      this.WidthButton.Location = new System.Drawing.Point(87, 24);
      this.WidthButton.Name = "WidthButton";
      this.WidthButton.TabIndex = 4;
      this.WidthButton.LineChanged += new System.EventHandler(this.WidthButton_LineChanged);
      // 
      // FactorUpDown
      // 
      this.FactorUpDown.Location = new System.Drawing.Point(170, 27);
      this.FactorUpDown.Maximum = new decimal(new int[] {
																																		 256,
																																		 0,
																																		 0,
																																		 0});		
      this.FactorUpDown.Minimum = new decimal(new int[] {
																																		 1,
																																		 0,
																																		 0,
																																		 0});
      this.FactorUpDown.Name = "FactorUpDown";
      this.FactorUpDown.Size = new System.Drawing.Size(70, 20);
      this.FactorUpDown.TabIndex = 5;
      this.FactorUpDown.Value = new decimal(new int[] {
																														1,
																														0,
																														0,
																														0});																													
      this.FactorUpDown.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
      // 
      // PredefinedRadioButton
      // 
      this.PredefinedRadioButton.Location = new System.Drawing.Point(8, 19);
      this.PredefinedRadioButton.Name = "PredefinedRadioButton";
      this.PredefinedRadioButton.Size = new System.Drawing.Size(77, 24);
      this.PredefinedRadioButton.TabIndex = 6;
      this.PredefinedRadioButton.Text = "Predefined";
      this.PredefinedRadioButton.CheckedChanged += new System.EventHandler(this.PredefinedRadioButton_CheckedChanged);
      // 
      // CustomRadioButton
      // 
      this.CustomRadioButton.Location = new System.Drawing.Point(7, 43);
      this.CustomRadioButton.Name = "CustomRadioButton";
      this.CustomRadioButton.Size = new System.Drawing.Size(65, 24);
      this.CustomRadioButton.TabIndex = 7;
      this.CustomRadioButton.Text = "Custom";
      this.CustomRadioButton.CheckedChanged += new System.EventHandler(this.CustomRadioButton_CheckedChanged);
      // 
      // PredefinedLineStyleButton
      // 
      this.PredefinedLineStyleButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
      this.PredefinedLineStyleButton.DrawImageBoundRect = true;
      this.PredefinedLineStyleButton.LineColor = System.Drawing.Color.Black;
      this.PredefinedLineStyleButton.LineFactor = 1;
      this.PredefinedLineStyleButton.LineImageType = Xceed.Chart.Standard.LineImageType.litWidhts;
      this.PredefinedLineStyleButton.LinePattern = 65535;
      this.PredefinedLineStyleButton.LineWidth = 1;
      this.PredefinedLineStyleButton.Location = new System.Drawing.Point(87, 16);
      this.PredefinedLineStyleButton.Name = "PredefinedLineStyleButton";
      this.PredefinedLineStyleButton.TabIndex = 8;
      this.PredefinedLineStyleButton.LineChanged += new System.EventHandler(this.PredefinedLineStyleButton_LineChanged);
      // 
      // nLinePatternImageSelector1
      // 
      this.nLinePatternImageSelector1.AcceptDeleteButton = false;
      this.nLinePatternImageSelector1.AcceptEnterKey = false;
      this.nLinePatternImageSelector1.AllowMultipleSelection = false;
      this.nLinePatternImageSelector1.LayoutStrategy = Xceed.Chart.Standard.LayoutStrategy.lsHorizontalOverflow;
      this.nLinePatternImageSelector1.Location = new System.Drawing.Point(85, 49);
      this.nLinePatternImageSelector1.LockInvalidate = false;
      this.nLinePatternImageSelector1.MaxColCount = 8;
      this.nLinePatternImageSelector1.MaxRowCount = 8;
      this.nLinePatternImageSelector1.Name = "nLinePatternImageSelector1";
      this.nLinePatternImageSelector1.PanelDistance = new System.Drawing.Size(1, 1);
      this.nLinePatternImageSelector1.PanelSize = new System.Drawing.Size(11, 11);
      this.nLinePatternImageSelector1.RespondToKeyboardEvents = true;
      this.nLinePatternImageSelector1.RespondToMouseEvents = true;
      this.nLinePatternImageSelector1.SelectedPanel = null;
      this.nLinePatternImageSelector1.SelectedPanelIndex = -1;
      this.nLinePatternImageSelector1.Size = new System.Drawing.Size(194, 11);
      this.nLinePatternImageSelector1.TabIndex = 9;
      this.nLinePatternImageSelector1.SelectedItemChanged += new System.EventHandler(this.nLinePatternImageSelector1_SelectedItemChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.nLinePatternImageSelector1);
      this.groupBox1.Controls.Add(this.CustomRadioButton);
      this.groupBox1.Controls.Add(this.PredefinedRadioButton);
      this.groupBox1.Controls.Add(this.PredefinedLineStyleButton);
      this.groupBox1.Location = new System.Drawing.Point(1, 54);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(283, 71);
      this.groupBox1.TabIndex = 10;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Line style";
      // 
      // LinePropertiesUC
      // 
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.FactorUpDown);
      this.Controls.Add(this.WidthButton);
      this.Controls.Add(this.ColorButton);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Name = "LinePropertiesUC";
      this.Size = new System.Drawing.Size(287, 127);
      this.Load += new System.EventHandler(this.LinePropertiesUC_Load);
      ((System.ComponentModel.ISupportInitialize)(this.FactorUpDown)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region UpdatePreview event
    /// <summary>
    /// Raised after each write-back into m_LineProperties and once after Load, so a listener can
    /// redraw its preview from m_LineProperties.
    /// </summary>
    public event EventHandler UpdatePreview;
    private void OnUpdatePreview()
    {
      if( UpdatePreview != null ){
        UpdatePreview( this, new EventArgs() );
      }
    }
    #endregion

    #region Other private methods
    //this method enables and disables the 
    //controls for select
    private void EnablePredefinedControl( bool bEnable )
    {
      // The two style inputs are kept mutually exclusive: predefined mode enables only the style
      // button and custom mode enables only the pattern selector.
      PredefinedLineStyleButton.Enabled		= bEnable;
      nLinePatternImageSelector1.Enabled	= ! bEnable;
    }
    #endregion
    #region Event Handling of subControls
    private void ColorButton_ColorChanged(object sender, System.EventArgs e)
    {
      UpdateLineProperties();		
    }

    private void WidthButton_LineChanged(object sender, EventArgs e)
    {
      UpdateLineProperties();
    }

    private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
    {
      UpdateLineProperties();
    }

    private void PredefinedLineStyleButton_LineChanged(object sender, EventArgs e)
    {
      UpdateLineProperties();
    }

    private void nLinePatternImageSelector1_SelectedItemChanged(object sender, EventArgs e)
    {
      UpdateLineProperties();
    }

    /// <summary>
    /// The pattern comes from whichever radio button is checked at call time, so switching modes
    /// changes the stored pattern even if neither pattern control was touched.
    /// </summary>
    internal void UpdateLineProperties()
    {
      if( m_nUpdating!=0 ){
        return;	// called by event from UpdateControls()
      }
      // Holding the counter up also blocks re-entry if an UpdatePreview handler changes one of the
      // controls.
      m_nUpdating++;
      m_LineProperties.m_Color     = ColorButton.Color;
      m_LineProperties.m_nWidth    = WidthButton.LineWidth;
      // The spinner is limited to 1 to 256, so the cast to ushort keeps the value unchanged.
      m_LineProperties.m_nFactor   = (ushort)FactorUpDown.Value;
      if( PredefinedRadioButton.Checked ){
        m_LineProperties.m_nPattern  = PredefinedLineStyleButton.LinePattern;
      }else{
        m_LineProperties.m_nPattern  = nLinePatternImageSelector1.LinePattern;
      }
      OnUpdatePreview();
      m_nUpdating--;
    }
    /// <summary>
    /// Switching modes fires both radio handlers; each one reads the current Checked state, so the
    /// last call leaves the controls and the pattern consistent.
    /// </summary>
    private void PredefinedRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
      if( PredefinedRadioButton.Checked == true ){
        EnablePredefinedControl(true);
      }else{
        EnablePredefinedControl(false);
      }
      UpdateLineProperties();
    }

    private void CustomRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
      if( CustomRadioButton.Checked == true ){
        EnablePredefinedControl(false);
      }else{
        EnablePredefinedControl(true);
      }
      UpdateLineProperties();
    }
    #endregion
    #region Control handling
    void UpdateControls()
    {
      m_nUpdating++;
      ColorButton.Color						= m_LineProperties.m_Color;
      WidthButton.LineWidth					= m_LineProperties.m_nWidth;
      // The spinner only accepts values from 1 to 256, so the stored factor must lie in that range
      // when this runs.
      FactorUpDown.Value						= m_LineProperties.m_nFactor;
      // Switches the style button from the width images set in the designer to pattern images.
      PredefinedLineStyleButton.LineImageType	= LineImageType.litPatterns;
      nLinePatternImageSelector1.AllowMultipleSelection = true;

      bool bIsPredefined = false;

      // A pattern counts as predefined when it equals any public static field of LinePattern. For
      // example, a matching value checks Predefined and shows that value on the style button; any
      // other value checks Custom and resets the style button to 65535, the designer default.
      FieldInfo[] fields = typeof( LinePattern ).GetFields( BindingFlags.Static|BindingFlags.Public );
      foreach( FieldInfo field in fields )
      {
        if( ((int)field.GetValue(null))==m_LineProperties.m_nPattern ){
          bIsPredefined = true;
          break;
        }
      }
      // The selector always receives the pattern, so switching to Custom starts from the current
      // pattern.
      nLinePatternImageSelector1.LinePattern		= (ushort)m_LineProperties.m_nPattern;
      if( bIsPredefined ){
        PredefinedLineStyleButton.LinePattern	= (ushort)m_LineProperties.m_nPattern;
        PredefinedRadioButton.Checked			= true;
      }else{
        PredefinedLineStyleButton.LinePattern	= 65535;
        CustomRadioButton.Checked				= true;
      }

      m_nUpdating--;
    }
    #endregion

    private void LinePropertiesUC_Load(object sender, EventArgs e)
    {
      UpdateControls();
      OnUpdatePreview();
    }

  }
}
