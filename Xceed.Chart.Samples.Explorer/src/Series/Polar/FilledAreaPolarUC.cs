/*
 * Builds and drives a sample panel that shows a polar chart with two filled, closed polar series,
 * plus a column of WinForms controls that restyle it. The Load handler sets up the chart control,
 * stores the first chart and both series in fields, and seeds the marker style and size controls.
 * The event handlers read those fields, so none of them may run before Load has finished. Most
 * handlers copy one control's value onto both series alike; the two fill-effect buttons each
 * target one series, and the round-to-tick box targets the polar axis. Every handler ends by
 * refreshing the chart control so the change is redrawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms; 
using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

using Xceed.Chart.Samples.Explorer;

namespace Xceed.Chart.Samples.Explorer.Series.Polar
{
public class FilledAreaPolarUC : ExampleBaseUC
{
  /// <summary>
  /// First chart of the chart control, set in Load; the round-to-tick handler reads its polar axis
  /// through it.
  /// </summary>
  private Xceed.Chart.Core.Chart m_Chart;

  /// <summary>
  /// Both series are created in Load. The marker, label, margin and transparency handlers write the
  /// same value to each, so the two stay in step.
  /// </summary>
  private Xceed.Chart.Core.PolarSeries   m_Polar1;
  private Xceed.Chart.Core.PolarSeries   m_Polar2;

  private System.Windows.Forms.CheckBox InflateMargins;
  private System.Windows.Forms.CheckBox AxisRoundToTickCheck;
  private System.Windows.Forms.CheckBox ShowDataLabels;
    private System.Windows.Forms.HScrollBar MarkerSizeScroll;
    private System.Windows.Forms.CheckBox ShowMarkersCheck;
    private System.Windows.Forms.ComboBox MarkerStyleCombo;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox AutoDepthCheck;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.HScrollBar TransparencyScrollBar;
    private System.Windows.Forms.Label label6;
  private System.Windows.Forms.Button PolarArea2Button;
  private System.Windows.Forms.Button PolarAreaButton;

  internal override string GetDescription()
  {
    return @"This example demonstrates a filled area polar chart.
- ""Increase Chart Width"" button (on the example's toolbar, just above the chart): Increases the X-radius of the chart.
- ""Increase Chart Height"" toolbar button: Increases the Y-radius of the chart.
- ""Increase Chart Depth"" toolbar button: Increases the depth of the chart.
- ""Polar Area Fill Effect"" buttons: Control the area color of the polar series.
- ""Transparency"" scrollbar: Controls the transparency of the polar areas.
- ""Show data labels"" checkbox: Displays a label for each data point.
- ""Axis round to tick"" checkbox: Causes the polar axis to begin and end on exact tick mark values.
- ""Markers control"" group: Defines the appearance of the data point markers.
- ""Inflate margins"" checkbox: Scales the series to fit the markers inside the polar area.
Note that the polar axis supports constant lines (the blue line at value 50), but only with line style.";
  }

  /// <summary>
  /// Does nothing with tbc, so the toolbar configuration is left as it was passed in.
  /// </summary>
  internal override void GetToolbarConfig(ToolbarConfig tbc)
  {
  }

  private System.ComponentModel.Container components = null;

  public FilledAreaPolarUC()
  {        
    // InitializeComponent sets the default Checked states before it subscribes the handlers, so no
    // handler runs here while the series fields are still null.
    this.InitializeComponent();

    // Item order matters: MarkerStyleCombo_SelectedIndexChanged casts the selected index straight
    // to PointStyle, so position N in this list must line up with PointStyle value N.
    this.MarkerStyleCombo.Items.Add("Bar");
    this.MarkerStyleCombo.Items.Add("Cylinder");
    this.MarkerStyleCombo.Items.Add("Cone");
    this.MarkerStyleCombo.Items.Add("Inverted Cone");
    this.MarkerStyleCombo.Items.Add("Pyramid");
    this.MarkerStyleCombo.Items.Add("Inverted Pyramid");
    this.MarkerStyleCombo.Items.Add("Sphere");
    this.MarkerStyleCombo.Items.Add("Ellipse");
    this.MarkerStyleCombo.Items.Add("Cross");
    this.MarkerStyleCombo.Items.Add("Diagonal Cross");
    this.MarkerStyleCombo.Items.Add("Star");
  }

  /// <summary> 
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
    // Owned components are released only on an explicit Dispose, while the base class is called in
    // both cases.
    if( disposing )
    {
      if(this.components != null)
      {
        this.components.Dispose();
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
      this.InflateMargins = new System.Windows.Forms.CheckBox();
      this.AxisRoundToTickCheck = new System.Windows.Forms.CheckBox();
      this.ShowDataLabels = new System.Windows.Forms.CheckBox();
      this.MarkerSizeScroll = new System.Windows.Forms.HScrollBar();
      this.ShowMarkersCheck = new System.Windows.Forms.CheckBox();
      this.MarkerStyleCombo = new System.Windows.Forms.ComboBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.AutoDepthCheck = new System.Windows.Forms.CheckBox();
      this.label5 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.TransparencyScrollBar = new System.Windows.Forms.HScrollBar();
      this.label6 = new System.Windows.Forms.Label();
      this.PolarArea2Button = new System.Windows.Forms.Button();
      this.PolarAreaButton = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // InflateMargins
      // 
      this.InflateMargins.Checked = true;
      this.InflateMargins.CheckState = System.Windows.Forms.CheckState.Checked;
      this.InflateMargins.Location = new System.Drawing.Point(9, 184);
      this.InflateMargins.Name = "InflateMargins";
      this.InflateMargins.Size = new System.Drawing.Size(161, 18);
      this.InflateMargins.TabIndex = 6;
      this.InflateMargins.Text = "Inflate Margins";
      this.InflateMargins.CheckedChanged += new System.EventHandler(this.InflateMargins_CheckedChanged);
      // 
      // AxisRoundToTickCheck
      // 
      this.AxisRoundToTickCheck.Checked = true;
      this.AxisRoundToTickCheck.CheckState = System.Windows.Forms.CheckState.Checked;
      this.AxisRoundToTickCheck.Location = new System.Drawing.Point(9, 158);
      this.AxisRoundToTickCheck.Name = "AxisRoundToTickCheck";
      this.AxisRoundToTickCheck.Size = new System.Drawing.Size(161, 18);
      this.AxisRoundToTickCheck.TabIndex = 5;
      this.AxisRoundToTickCheck.Text = "Axis Round To Tick";
      this.AxisRoundToTickCheck.CheckedChanged += new System.EventHandler(this.AxisRoundToTickCheck_CheckedChanged);
      // 
      // ShowDataLabels
      // 
      this.ShowDataLabels.Location = new System.Drawing.Point(9, 137);
      this.ShowDataLabels.Name = "ShowDataLabels";
      this.ShowDataLabels.Size = new System.Drawing.Size(161, 13);
      this.ShowDataLabels.TabIndex = 4;
      this.ShowDataLabels.Text = "Show Data Labels";
      this.ShowDataLabels.CheckedChanged += new System.EventHandler(this.ShowDataLabels_CheckedChanged);
      // 
      // MarkerSizeScroll
      // 
      this.MarkerSizeScroll.LargeChange = 1;
      this.MarkerSizeScroll.Location = new System.Drawing.Point(10, 129);
      this.MarkerSizeScroll.Name = "MarkerSizeScroll";
      this.MarkerSizeScroll.Size = new System.Drawing.Size(138, 16);
      this.MarkerSizeScroll.TabIndex = 5;
      this.MarkerSizeScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.MarkerSizeScroll_Scroll);
      // 
      // ShowMarkersCheck
      // 
      this.ShowMarkersCheck.Checked = true;
      this.ShowMarkersCheck.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ShowMarkersCheck.Location = new System.Drawing.Point(10, 20);
      this.ShowMarkersCheck.Name = "ShowMarkersCheck";
      this.ShowMarkersCheck.Size = new System.Drawing.Size(138, 16);
      this.ShowMarkersCheck.TabIndex = 0;
      this.ShowMarkersCheck.Text = "Show Markers";
      this.ShowMarkersCheck.CheckedChanged += new System.EventHandler(this.ShowMarkersCheck_CheckedChanged);
      // 
      // MarkerStyleCombo
      // 
      this.MarkerStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.MarkerStyleCombo.Location = new System.Drawing.Point(10, 84);
      this.MarkerStyleCombo.Name = "MarkerStyleCombo";
      this.MarkerStyleCombo.Size = new System.Drawing.Size(138, 21);
      this.MarkerStyleCombo.TabIndex = 3;
      this.MarkerStyleCombo.SelectedIndexChanged += new System.EventHandler(this.MarkerStyleCombo_SelectedIndexChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.AutoDepthCheck);
      this.groupBox1.Controls.Add(this.label5);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.MarkerSizeScroll);
      this.groupBox1.Controls.Add(this.ShowMarkersCheck);
      this.groupBox1.Controls.Add(this.MarkerStyleCombo);
      this.groupBox1.Location = new System.Drawing.Point(9, 225);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(161, 157);
      this.groupBox1.TabIndex = 7;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Markers";
      // 
      // AutoDepthCheck
      // 
      this.AutoDepthCheck.Checked = true;
      this.AutoDepthCheck.CheckState = System.Windows.Forms.CheckState.Checked;
      this.AutoDepthCheck.Location = new System.Drawing.Point(10, 40);
      this.AutoDepthCheck.Name = "AutoDepthCheck";
      this.AutoDepthCheck.Size = new System.Drawing.Size(138, 16);
      this.AutoDepthCheck.TabIndex = 1;
      this.AutoDepthCheck.Text = "Auto Depth";
      this.AutoDepthCheck.CheckedChanged += new System.EventHandler(this.AutoDepthCheck_CheckedChanged);
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(10, 112);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(138, 16);
      this.label5.TabIndex = 4;
      this.label5.Text = "Marker Size:";
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(10, 64);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(138, 14);
      this.label4.TabIndex = 2;
      this.label4.Text = "Marker Style:";
      // 
      // TransparencyScrollBar
      // 
      this.TransparencyScrollBar.Location = new System.Drawing.Point(9, 96);
      this.TransparencyScrollBar.Name = "TransparencyScrollBar";
      this.TransparencyScrollBar.Size = new System.Drawing.Size(161, 16);
      this.TransparencyScrollBar.TabIndex = 3;
      this.TransparencyScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.TransparencyScrollBar_Scroll);
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(9, 77);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(161, 13);
      this.label6.TabIndex = 2;
      this.label6.Text = "Transparency:";
      // 
      // PolarArea2Button
      // 
      this.PolarArea2Button.Location = new System.Drawing.Point(9, 39);
      this.PolarArea2Button.Name = "PolarArea2Button";
      this.PolarArea2Button.Size = new System.Drawing.Size(161, 21);
      this.PolarArea2Button.TabIndex = 1;
      this.PolarArea2Button.Text = "Polar Area 2 Fill Effect...";
      this.PolarArea2Button.Click += new System.EventHandler(this.PolarArea2Button_Click);
      // 
      // PolarAreaButton
      // 
      this.PolarAreaButton.Location = new System.Drawing.Point(9, 10);
      this.PolarAreaButton.Name = "PolarAreaButton";
      this.PolarAreaButton.Size = new System.Drawing.Size(161, 21);
      this.PolarAreaButton.TabIndex = 0;
      this.PolarAreaButton.Text = "Polar Area 1 Fill Effect ...";
      this.PolarAreaButton.Click += new System.EventHandler(this.PolarAreaButton_Click);
      // 
      // FilledAreaPolarUC
      // 
      this.Controls.Add(this.InflateMargins);
      this.Controls.Add(this.AxisRoundToTickCheck);
      this.Controls.Add(this.ShowDataLabels);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.TransparencyScrollBar);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.PolarArea2Button);
      this.Controls.Add(this.PolarAreaButton);
      this.Name = "FilledAreaPolarUC";
      this.Size = new System.Drawing.Size(180, 394);
      this.Load += new System.EventHandler(this.FilledAreaPolarUC_Load);
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

  }
  #endregion

  /// <summary>
  /// Runs once when the control loads. It must come before any handler fires, because every handler
  /// dereferences m_Chart, m_Polar1 or m_Polar2.
  /// </summary>
  private void FilledAreaPolarUC_Load(object sender, System.EventArgs e)
  {
    this.m_ChartControl.Settings.RenderDevice = RenderDevice.Software;

    this.m_ChartControl.Background.FillEffect.SetGradient( GradientStyle.DiagonalUp,
                                                           GradientVariant.Variant1,
                                                           Color.LightSteelBlue,
                                                           Color.White );

    ChartLabel headerLabel = this.m_ChartControl.Labels.AddHeader("Filled Area Polar");
    
    headerLabel.TextProps.Backplane.Visible = false;
    headerLabel.TextProps.FillEffect.Color = Color.DarkOrchid;
    headerLabel.TextProps.Shadow.Type = ShadowType.Solid;
    headerLabel.TextProps.Shadow.Offset = new PointF(2, 2);
    headerLabel.TextProps.Shadow.Color = Color.FromArgb(128, 255, 255, 255);
    headerLabel.TextProps.HorzAlign = HorzAlign.Center;
    headerLabel.TextProps.VertAlign = VertAlign.Center;

    headerLabel.HorizontalMargin = 2;
    headerLabel.VerticalMargin = 2;

    // Stored here so the handlers can reach the axis later without looking the chart up again.
    this.m_Chart = this.m_ChartControl.Charts[0];

    this.m_Chart.Axis(StandardAxis.Polar).MajorGridLine.Pattern = (LinePattern)0x3333;
    this.m_Chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );

    this.m_Chart.Depth  = 0;
    this.m_Chart.Width  = 70;
    this.m_Chart.Height = 70;

    // The cast to PolarAxis reaches the numeric scale. Both round-to-tick flags start true to
    // match the checked AxisRoundToTickCheck box.
    PolarAxis polarAxis = (PolarAxis)this.m_Chart.Axis(StandardAxis.Polar);  
    polarAxis.NumericScale.RoundToTickMax = true;
    polarAxis.NumericScale.RoundToTickMin = true;

    // Each series is a closed, filled contour with 1.5-unit cylinder markers. These settings
    // mirror the initial state of the InflateMargins, ShowMarkersCheck and AutoDepthCheck boxes,
    // all of which start checked.
    this.m_Polar1 = ( PolarSeries )m_Chart.Series.Add( SeriesType.Polar );
    this.m_Polar1.Name = "Series 1";
    this.m_Polar1.CloseContour = true;
    this.m_Polar1.Style = PolarStyle.Fill;
    this.m_Polar1.InflateMargins = true;

    this.m_Polar1.Markers.Visible   = true;
    this.m_Polar1.Markers.Style     = PointStyle.Cylinder;
    this.m_Polar1.Markers.AutoDepth = true;
    this.m_Polar1.Markers.Width     = 1.5f;
    this.m_Polar1.Markers.Height    = 1.5f;
    // Eight points, each given as value first and angle second, at 45-degree steps from 0 to 315.
    // CloseContour joins the 315 point back to the 0 point, so the fill forms a closed shape.
    this.m_Polar1.AddPolar(18, 0);
    this.m_Polar1.AddPolar(26, 45);
    this.m_Polar1.AddPolar(17, 90);
    this.m_Polar1.AddPolar(34, 135);
    this.m_Polar1.AddPolar(36, 180);
    this.m_Polar1.AddPolar(23, 225);
    this.m_Polar1.AddPolar(35, 270);
    this.m_Polar1.AddPolar(24, 315);
    
    this.m_Polar2 = ( PolarSeries )m_Chart.Series.Add( SeriesType.Polar );
    this.m_Polar2.Name = "Series 2";	  
    this.m_Polar2.CloseContour = true;
    this.m_Polar2.Style = PolarStyle.Fill;
    this.m_Polar2.InflateMargins = true;    

    this.m_Polar2.Markers.Visible   = true;
    this.m_Polar2.Markers.Style     = PointStyle.Cylinder;
    this.m_Polar2.Markers.AutoDepth = true;
    this.m_Polar2.Markers.Width     = 1.5f;
    this.m_Polar2.Markers.Height    = 1.5f;
    this.m_Polar2.AddPolar(10, 0);
    this.m_Polar2.AddPolar(20, 45);
    this.m_Polar2.AddPolar(12, 90);
    this.m_Polar2.AddPolar(24, 135);
    this.m_Polar2.AddPolar(25, 180);
    this.m_Polar2.AddPolar(13, 225);
    this.m_Polar2.AddPolar(15, 270);
    this.m_Polar2.AddPolar(14, 315);        
    
    // Labels start hidden to match the unchecked ShowDataLabels box.
    this.m_Polar1.DataLabels.Mode = DataLabelsMode.None;
    this.m_Polar2.DataLabels.Mode = DataLabelsMode.None;    

    // Each series gets a matching border and fill on both its area and its markers: green for the
    // first series and orange for the second.
    this.m_Polar1.PolarBorder.Color = Color.Green;
    this.m_Polar1.PolarFillEffect.SetSolidColor(Color.LightGreen);        
    this.m_Polar1.Markers.FillEffect.SetSolidColor(Color.LightGreen);
    this.m_Polar1.Markers.Border.Color = Color.Green;

    this.m_Polar2.PolarBorder.Color = Color.Chocolate;
    this.m_Polar2.PolarFillEffect.SetSolidColor(Color.Orange);            
    this.m_Polar2.Markers.FillEffect.SetSolidColor(Color.Orange);
    this.m_Polar2.Markers.Border.Color = Color.Chocolate;
    
    // Changing SelectedIndex from its initial -1 raises SelectedIndexChanged, which overwrites
    // both series' marker style with (PointStyle)1. This line must therefore come after both
    // series exist.
    this.MarkerStyleCombo.SelectedIndex = 1;
    // Assigning Value from code does not raise Scroll, so the markers stay at 1.5 until the user
    // moves the bar. The bar holds the size on the scroll handler's scale (size * 20, so 30).
    this.MarkerSizeScroll.Value = ( int )( this.m_Polar1.Markers.Width * 20 );
  }

  /// <summary>
  /// ShowEditor lets the user edit only the first series' area fill. The refresh afterwards redraws
  /// with whatever the editor left.
  /// </summary>
  private void PolarAreaButton_Click(object sender, System.EventArgs e)
  {
    m_Polar1.PolarFillEffect.ShowEditor();
    m_ChartControl.Refresh();
  }
 
  private void PolarArea2Button_Click(object sender, System.EventArgs e)
  {
    m_Polar2.PolarFillEffect.ShowEditor();
    m_ChartControl.Refresh();    
  }
  
  /// <summary>
  /// The bar's Value is passed as a percentage to both area fills; the markers keep their own fill.
  /// </summary>
  private void TransparencyScrollBar_Scroll(object sender, ScrollEventArgs e)
  {        
    m_Polar1.PolarFillEffect.SetTransparencyPercent(TransparencyScrollBar.Value);
    m_Polar2.PolarFillEffect.SetTransparencyPercent(TransparencyScrollBar.Value);
    m_ChartControl.Refresh();
  }
  
  /// <summary>
  /// Every shows a label at each point; None hides them all.
  /// </summary>
  private void ShowDataLabels_CheckedChanged(object sender, System.EventArgs e)
  {
    if(this.ShowDataLabels.Checked)
    {
      this.m_Polar1.DataLabels.Mode     = DataLabelsMode.Every;
      this.m_Polar2.DataLabels.Mode     = DataLabelsMode.Every;
    }
    else
    {
      this.m_Polar1.DataLabels.Mode     = DataLabelsMode.None;
      this.m_Polar2.DataLabels.Mode     = DataLabelsMode.None;
    }
    this.m_ChartControl.Refresh();
  }
  
  /// <summary>
  /// Both ends of the scale follow the one checkbox, so the axis snaps either both its minimum and
  /// maximum to ticks or neither.
  /// </summary>
  private void AxisRoundToTickCheck_CheckedChanged(object sender, System.EventArgs e)
  {
    this.m_Chart.Axis( StandardAxis.Polar ).NumericScale.RoundToTickMax = this.AxisRoundToTickCheck.Checked;
    this.m_Chart.Axis( StandardAxis.Polar ).NumericScale.RoundToTickMin = this.AxisRoundToTickCheck.Checked;
    this.m_ChartControl.Refresh();
  }
  
  /// <summary>
  /// Applies the checkbox to both series so they scale together.
  /// </summary>
  private void InflateMargins_CheckedChanged(object sender, System.EventArgs e)
  {
    this.m_Polar1.InflateMargins = this.InflateMargins.Checked;    
    this.m_Polar2.InflateMargins = this.InflateMargins.Checked;    
    this.m_ChartControl.Refresh();
  }

  /// <summary>
  /// Hiding markers leaves their style and size settings intact, so showing them again restores the
  /// last choice.
  /// </summary>
  private void ShowMarkersCheck_CheckedChanged(object sender, System.EventArgs e)
  {
    this.m_Polar1.Markers.Visible = this.ShowMarkersCheck.Checked;    
    this.m_Polar2.Markers.Visible = this.ShowMarkersCheck.Checked;    
    this.m_ChartControl.Refresh();
  }

  /// <summary>
  /// Applies to both series' markers together.
  /// </summary>
  private void AutoDepthCheck_CheckedChanged(object sender, System.EventArgs e)
  {
    this.m_Polar1.Markers.AutoDepth = this.AutoDepthCheck.Checked;    
    this.m_Polar2.Markers.AutoDepth = this.AutoDepthCheck.Checked;    
    this.m_ChartControl.Refresh();
  }

  /// <summary>
  /// The index is cast rather than matched by text, so index 2 applies (PointStyle)2 to both series
  /// whatever the item reads.
  /// </summary>
  private void MarkerStyleCombo_SelectedIndexChanged(object sender, System.EventArgs e)
  {
    this.m_Polar1.Markers.Style = (PointStyle)this.MarkerStyleCombo.SelectedIndex;    
    this.m_Polar2.Markers.Style = (PointStyle)this.MarkerStyleCombo.SelectedIndex;    
    this.m_ChartControl.Refresh();
  }

  /// <summary>
  /// Value is divided by 20 as a float so sizes keep their fractions: Value 30 gives 30/20 = 1.5,
  /// where integer division would give 1. With LargeChange 1 and the default maximum of 100, sizes
  /// run from 0 to 5. Width, height and depth all get the same size, whereas Load sets only width
  /// and height.
  /// </summary>
  private void MarkerSizeScroll_Scroll(object sender, ScrollEventArgs e)
  {
    this.m_Polar1.Markers.Height = (float)this.MarkerSizeScroll.Value / 20;
    this.m_Polar1.Markers.Width  = (float)this.MarkerSizeScroll.Value / 20;
    this.m_Polar1.Markers.Depth  = (float)this.MarkerSizeScroll.Value / 20;

    this.m_Polar2.Markers.Height = (float)this.MarkerSizeScroll.Value / 20;
    this.m_Polar2.Markers.Width  = (float)this.MarkerSizeScroll.Value / 20;
    this.m_Polar2.Markers.Depth  = (float)this.MarkerSizeScroll.Value / 20;
    this.m_ChartControl.Refresh();
  }
}
}
