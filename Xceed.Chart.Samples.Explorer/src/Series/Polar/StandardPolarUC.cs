/*
 * Builds a demo page that draws one polar series on the first chart of m_ChartControl and lets
 * side controls change it live. The constructor fills the marker-style list. StandardPolar_Load
 * runs on the Load event: it styles the header, background and polar axis, adds a constant line
 * and an eight-point series, and then sets the starting state of the controls. Those assignments
 * fire the change handlers, which read m_Chart and m_Polar, so every handler relies on Load having
 * set both fields first. Each handler copies one control's state into an axis or series property
 * and calls m_ChartControl.Refresh to redraw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Samples.Explorer.Series.Polar
{
    /// <summary>
    /// This sample page builds one polar series in StandardPolar_Load. Each side control then
    /// changes one chart or series property and calls Refresh to redraw.
    /// </summary>
    public class StandardPolarUC : ExampleBaseUC
	{
		/// <summary>
		/// Set in StandardPolar_Load to the first chart of m_ChartControl, and null before that;
		/// the angle handlers fetch its polar axis from it on each call.
		/// </summary>
		private Xceed.Chart.Core.Chart m_Chart;
		/// <summary>
		/// The one series on the page, created in StandardPolar_Load; every marker, label and
		/// contour handler writes to it without a null check.
		/// </summary>
		private PolarSeries m_Polar;
        private System.Windows.Forms.Button Polar1BorderButton;
        private System.Windows.Forms.HScrollBar MarkerSizeScroll;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox ShowMarkersCheck;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox MarkerStyleCombo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox AngleStepCombo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.HScrollBar BeginAngleScroll;
        private System.Windows.Forms.CheckBox ShowDataLabels;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox RadianLineFormatCombo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox DataLabelsFormatCombo;
        private System.Windows.Forms.CheckBox CloseContourCheck;
        private System.Windows.Forms.CheckBox AutoDepthCheck;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox AxisRoundToTickCheck;
        private System.Windows.Forms.CheckBox InflateMarginsCheck;

        /// <summary>
        /// Returns the help text, which lists each side control and its effect; its note about a
        /// blue line at value 50 matches the AxisConstLine that StandardPolar_Load adds.
        /// </summary>
        internal override string GetDescription()
		{
			return "This example demonstrates a standard polar chart.\r\n- \"Increase Chart Width\" button (on the example's toolbar, just above the chart): Increases the X-radius of the chart.\r\n- \"Increase Chart Height\" toolbar button: Increases the Y-radius of the chart.\r\n- \"Begin angle\" scrollbar: Controls the beginning angle of the polar chart. By default, 0.\r\n- \"Polar Line\" button: Controls the line properties of the polar series.\r\n- \"Close contour\" checkbox: Makes the series connect the first and last data points.\r\n- \"Radian angle step\" combo box: Controls the step of the polar radian lines.\r\n- \"Radian angle format\" combo box: Controls whether the labels display the radian line angle in degrees or radians.\r\n- \"Show data labels\" checkbox: Makes the series display a label for each data point.\r\n- \"Data labels format\" combo box: Controls the format of the data labels.\r\n- \"Axis round to tick\" checkbox: Makes the polar axis begin and end on exact tick mark values.\r\n- \"Markers\" control group: Defines the appearance of the data point markers.\r\n- \"Inflate margins\" checkbox: Makes the series scale to fit the markers inside the polar area.\r\n\r\nNote that the polar axis supports constant lines (the blue line at value 50), but only with line style.";
        }

		/// <summary>
		/// The empty body leaves the ToolbarConfig as it was passed in.
		/// </summary>
		internal override void GetToolbarConfig(ToolbarConfig tbc)
		{
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// No SelectedIndex or Checked is set here, so no change handler runs while m_Polar is
		/// still null; that work waits for StandardPolar_Load.
		/// </summary>
		public StandardPolarUC()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

            // Populate comboboxes
            MarkerStyleCombo.Items.Add("Bar");
            // Items take indices 0 to 10 in the order added ("Bar" is 0, "Star" is 10), and
            // StandardPolar_Load selects index 1.
            MarkerStyleCombo.Items.Add("Cylinder");
            MarkerStyleCombo.Items.Add("Cone");
            MarkerStyleCombo.Items.Add("Inverted Cone");
            MarkerStyleCombo.Items.Add("Pyramid");
            MarkerStyleCombo.Items.Add("Inverted Pyramid");
            MarkerStyleCombo.Items.Add("Sphere");
            MarkerStyleCombo.Items.Add("Ellipse");
            MarkerStyleCombo.Items.Add("Cross");
            MarkerStyleCombo.Items.Add("Diagonal Cross");
            MarkerStyleCombo.Items.Add("Star");
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the chart objects held in m_Chart and
			// m_Polar are left to the base class and the chart control.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            this.Polar1BorderButton = new System.Windows.Forms.Button();
            this.MarkerSizeScroll = new System.Windows.Forms.HScrollBar();
            this.label5 = new System.Windows.Forms.Label();
            this.ShowMarkersCheck = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.MarkerStyleCombo = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AutoDepthCheck = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.AngleStepCombo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.BeginAngleScroll = new System.Windows.Forms.HScrollBar();
            this.ShowDataLabels = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.RadianLineFormatCombo = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.DataLabelsFormatCombo = new System.Windows.Forms.ComboBox();
            this.CloseContourCheck = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.AxisRoundToTickCheck = new System.Windows.Forms.CheckBox();
            this.InflateMarginsCheck = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Polar1BorderButton
            // 
            this.Polar1BorderButton.Location = new System.Drawing.Point(9, 52);
            this.Polar1BorderButton.Name = "Polar1BorderButton";
            this.Polar1BorderButton.Size = new System.Drawing.Size(162, 23);
            this.Polar1BorderButton.TabIndex = 2;
            this.Polar1BorderButton.Text = "Polar Line...";
            this.Polar1BorderButton.Click += new System.EventHandler(this.Polar1BorderButton_Click);
            // 
            // MarkerSizeScroll
            // 
            this.MarkerSizeScroll.LargeChange = 1;
            this.MarkerSizeScroll.Location = new System.Drawing.Point(9, 122);
            this.MarkerSizeScroll.Name = "MarkerSizeScroll";
            this.MarkerSizeScroll.Size = new System.Drawing.Size(143, 16);
            this.MarkerSizeScroll.TabIndex = 5;
            this.MarkerSizeScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.MarkerSizeScroll_Scroll);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(9, 105);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(143, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Marker Size:";
            // 
            // ShowMarkersCheck
            // 
            this.ShowMarkersCheck.Location = new System.Drawing.Point(9, 17);
            this.ShowMarkersCheck.Name = "ShowMarkersCheck";
            this.ShowMarkersCheck.Size = new System.Drawing.Size(143, 16);
            this.ShowMarkersCheck.TabIndex = 0;
            this.ShowMarkersCheck.Text = "Show Markers";
            this.ShowMarkersCheck.CheckedChanged += new System.EventHandler(this.ShowMarkersCheck_CheckedChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Marker Style:";
            // 
            // MarkerStyleCombo
            // 
            this.MarkerStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MarkerStyleCombo.Location = new System.Drawing.Point(9, 78);
            this.MarkerStyleCombo.Name = "MarkerStyleCombo";
            this.MarkerStyleCombo.Size = new System.Drawing.Size(143, 21);
            this.MarkerStyleCombo.TabIndex = 3;
            this.MarkerStyleCombo.SelectedIndexChanged += new System.EventHandler(this.MarkerStyleCombo_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.AutoDepthCheck);
            this.groupBox1.Controls.Add(this.MarkerStyleCombo);
            this.groupBox1.Controls.Add(this.ShowMarkersCheck);
            this.groupBox1.Controls.Add(this.MarkerSizeScroll);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(9, 260);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(162, 149);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Markers";
            // 
            // AutoDepthCheck
            // 
            this.AutoDepthCheck.Location = new System.Drawing.Point(9, 37);
            this.AutoDepthCheck.Name = "AutoDepthCheck";
            this.AutoDepthCheck.Size = new System.Drawing.Size(143, 16);
            this.AutoDepthCheck.TabIndex = 1;
            this.AutoDepthCheck.Text = "Auto Depth";
            this.AutoDepthCheck.CheckedChanged += new System.EventHandler(this.AutoDepthCheck_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 159);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(162, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Radian Angle Step:";
            // 
            // AngleStepCombo
            // 
            this.AngleStepCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AngleStepCombo.Items.AddRange(new object[] {
            "15",
            "30",
            "45",
            "90"});
            this.AngleStepCombo.Location = new System.Drawing.Point(9, 177);
            this.AngleStepCombo.Name = "AngleStepCombo";
            this.AngleStepCombo.Size = new System.Drawing.Size(162, 21);
            this.AngleStepCombo.TabIndex = 7;
            this.AngleStepCombo.SelectedIndexChanged += new System.EventHandler(this.AngleStepCombo_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(9, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(162, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "Begin Angle:";
            // 
            // BeginAngleScroll
            // 
            this.BeginAngleScroll.LargeChange = 1;
            this.BeginAngleScroll.Location = new System.Drawing.Point(9, 27);
            this.BeginAngleScroll.Maximum = 360;
            this.BeginAngleScroll.Name = "BeginAngleScroll";
            this.BeginAngleScroll.Size = new System.Drawing.Size(162, 16);
            this.BeginAngleScroll.TabIndex = 1;
            this.BeginAngleScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.BeginAngleScroll_Scroll);
            // 
            // ShowDataLabels
            // 
            this.ShowDataLabels.Location = new System.Drawing.Point(11, 21);
            this.ShowDataLabels.Name = "ShowDataLabels";
            this.ShowDataLabels.Size = new System.Drawing.Size(140, 13);
            this.ShowDataLabels.TabIndex = 0;
            this.ShowDataLabels.Text = "Show Data Labels";
            this.ShowDataLabels.CheckedChanged += new System.EventHandler(this.ShowDataLabels_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(9, 206);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(162, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Radian Angle Format:";
            // 
            // RadianLineFormatCombo
            // 
            this.RadianLineFormatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RadianLineFormatCombo.Items.AddRange(new object[] {
            "degrees",
            "radians"});
            this.RadianLineFormatCombo.Location = new System.Drawing.Point(9, 224);
            this.RadianLineFormatCombo.Name = "RadianLineFormatCombo";
            this.RadianLineFormatCombo.Size = new System.Drawing.Size(162, 21);
            this.RadianLineFormatCombo.TabIndex = 9;
            this.RadianLineFormatCombo.SelectedIndexChanged += new System.EventHandler(this.RadianLineFormatCombo_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(11, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(140, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Data Labels Format:";
            // 
            // DataLabelsFormatCombo
            // 
            this.DataLabelsFormatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataLabelsFormatCombo.Items.AddRange(new object[] {
            "value",
            "angle in degrees",
            "angle in radians"});
            this.DataLabelsFormatCombo.Location = new System.Drawing.Point(11, 61);
            this.DataLabelsFormatCombo.Name = "DataLabelsFormatCombo";
            this.DataLabelsFormatCombo.Size = new System.Drawing.Size(140, 21);
            this.DataLabelsFormatCombo.TabIndex = 2;
            this.DataLabelsFormatCombo.SelectedIndexChanged += new System.EventHandler(this.DataLabelsFormatCombo_SelectedIndexChanged);
            // 
            // CloseContourCheck
            // 
            this.CloseContourCheck.Location = new System.Drawing.Point(9, 87);
            this.CloseContourCheck.Name = "CloseContourCheck";
            this.CloseContourCheck.Size = new System.Drawing.Size(162, 13);
            this.CloseContourCheck.TabIndex = 3;
            this.CloseContourCheck.Text = "Close Contour";
            this.CloseContourCheck.CheckedChanged += new System.EventHandler(this.CloseContourCheck_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.DataLabelsFormatCombo);
            this.groupBox2.Controls.Add(this.ShowDataLabels);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(9, 420);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(162, 92);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Data Labels";
            // 
            // AxisRoundToTickCheck
            // 
            this.AxisRoundToTickCheck.Location = new System.Drawing.Point(9, 107);
            this.AxisRoundToTickCheck.Name = "AxisRoundToTickCheck";
            this.AxisRoundToTickCheck.Size = new System.Drawing.Size(162, 18);
            this.AxisRoundToTickCheck.TabIndex = 4;
            this.AxisRoundToTickCheck.Text = "Axis Round To Tick";
            this.AxisRoundToTickCheck.CheckedChanged += new System.EventHandler(this.AxisRoundToTickCheck_CheckedChanged);
            // 
            // InflateMarginsCheck
            // 
            this.InflateMarginsCheck.Location = new System.Drawing.Point(9, 130);
            this.InflateMarginsCheck.Name = "InflateMarginsCheck";
            this.InflateMarginsCheck.Size = new System.Drawing.Size(162, 19);
            this.InflateMarginsCheck.TabIndex = 5;
            this.InflateMarginsCheck.Text = "Inflate Margins";
            this.InflateMarginsCheck.CheckedChanged += new System.EventHandler(this.InflateMarginsCheck_CheckedChanged);
            // 
            // StandardPolarUC
            // 
            this.Controls.Add(this.AxisRoundToTickCheck);
            this.Controls.Add(this.InflateMarginsCheck);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.CloseContourCheck);
            this.Controls.Add(this.RadianLineFormatCombo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.BeginAngleScroll);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.AngleStepCombo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Polar1BorderButton);
            this.Name = "StandardPolarUC";
            this.Size = new System.Drawing.Size(181, 523);
            this.Load += new System.EventHandler(this.StandardPolar_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void StandardPolar_Load(object sender, System.EventArgs e)
		{
            // FILLING CHART 

            // Chart 1
            // Use the managed renderer
            m_ChartControl.Settings.RenderDevice = RenderDevice.ManagedOnly;

            // AddHeader returns the new label, so the lines below style that label directly.
            ChartLabel headerLbl = m_ChartControl.Labels.AddHeader("Standard Polar Chart");
            headerLbl.TextProps.Backplane.Visible = false;
            headerLbl.TextProps.FillEffect.Color = Color.DarkOrchid;
            // The shadow is white at alpha 128 of 255, about half opacity, and is offset by 2 in
            // both directions.
            headerLbl.TextProps.Shadow.Type     = ShadowType.Bitmap;
            headerLbl.TextProps.Shadow.Offset   = new PointF(2, 2);
            headerLbl.TextProps.Shadow.Color    = Color.FromArgb(128, 255, 255, 255);
            headerLbl.TextProps.HorzAlign       = Xceed.Chart.GraphicsCore.HorzAlign.Center;
            headerLbl.TextProps.VertAlign       = Xceed.Chart.GraphicsCore.VertAlign.Center;
            headerLbl.HorizontalMargin          = 2;
            headerLbl.VerticalMargin            = 2;

            // Set background
            m_ChartControl.Background.FillEffect.SetGradient(GradientStyle.BackwardDiagonal,
                                                    GradientVariant.Variant1,
                                                    Color.LightSteelBlue, Color.White);
		
			// The sample uses the first chart in the control's collection.
			m_Chart = m_ChartControl.Charts[0];
			((ViewBase)m_Chart.View).SetPredefinedProjection(PredefinedProjection.Planar);

			// With the planar projection set above and no depth, the polar area is drawn flat.
			m_Chart.Depth				= 0;
			// The width and height are changed by the toolbar buttons described in GetDescription.
			// 70 is the starting size.
			m_Chart.Width				= 70;
			// Width and Height start equal, so the X and Y radii match until a toolbar button
			// changes one of them.
			m_Chart.Height				= 70;
            
			// Configure polar axis
			PolarAxis polarAxis = (PolarAxis)m_Chart.Axis(StandardAxis.Value);
            // This caps the number of radial ticks and grid circles at 6.
            polarAxis.NumericScale.MaxTickCount = 6;
			// Dotted major grid lines keep the value circles light against the series border.
			polarAxis.MajorGridLine.Pattern = Xceed.Chart.GraphicsCore.LinePattern.Dot;					
			// CustomNumber is what makes the CustomFormat below take effect for the angle labels.
			polarAxis.AngleLabelsValueFormatting.Format			= ValueFormat.CustomNumber;
			// Two decimals are kept so that radian angle labels, for example 0.79, stay readable.
			// Whole degrees print as 45.00.
			polarAxis.AngleLabelsValueFormatting.CustomFormat	= "0.00";
			
			// Const line
			AxisConstLine constLine = polarAxis.ConstLines.Add();
			// The value is on the polar (radial) value scale, not an angle.
			constLine.Value = 50;									
			// SlateBlue at width 1 keeps the constant line thinner than the width-2 series border.
			constLine.LineProperties.Color = Color.SlateBlue;
			constLine.LineProperties.Width = 1;
			
			// Add a polar series
			this.m_Polar = (PolarSeries)m_Chart.Series.Add(SeriesType.Polar);
			// The name is only a label for the series; no handler looks the series up by name.
			this.m_Polar.Name = "Series 1";
			m_Polar.Angles.ValueFormatting.Format			= ValueFormat.CustomNumber;
			// This uses the same two-decimal format as the axis angle labels, so point angles
			// shown in data labels match the axis.
			m_Polar.Angles.ValueFormatting.CustomFormat	= "0.00";
			// Labels start hidden to match the unchecked "Show Data Labels" box.
			m_Polar.DataLabels.Mode	= DataLabelsMode.None;

			// Polar border
			m_Polar.PolarBorder.Width = 2;
			// The series border and the marker border share one color, so markers read as part of
			// the line; the border button edits only PolarBorder.
			m_Polar.PolarBorder.Color               = Color.MediumVioletRed;
			m_Polar.Markers.Border.Color			= Color.MediumVioletRed;
			// These sizes drive the marker bar's start position: 2 * 20 = 40, assigned to
			// MarkerSizeScroll further down.
			m_Polar.Markers.Width				= 2;
			m_Polar.Markers.Height				= 2;
					
			// Eight angles are added, and FillRandomRange below must add the same count of values,
			// so each point gets one angle and one value.
			m_Polar.Angles.Add(0d);
			// The steps of 45 place points evenly around the circle; 360 is left out because it
			// would land on the same direction as 0.
			m_Polar.Angles.Add(45d);
			m_Polar.Angles.Add(90d);
			m_Polar.Angles.Add(135d);
			m_Polar.Angles.Add(180d);
			m_Polar.Angles.Add(225d);
			m_Polar.Angles.Add(270d);
			m_Polar.Angles.Add(315d);
			// Values are random in 0 to 100, so each run draws a different shape. The const line
			// at 50 sits in the middle of this range.
			this.m_Polar.Values.FillRandomRange(8, 0, 100);
			
			// Setting SelectedIndex and Checked here raises the change handlers, which use m_Polar
			// and m_Chart. These lines must therefore stay after the series is created above. Each
			// checkbox starts unchecked, so setting it to true fires its handler once.
			MarkerStyleCombo.SelectedIndex       = 1;
			// Index 0 is "15", so the axis starts with a 15 step; RadianLineFormatCombo index 0 is
			// "degrees" and DataLabelsFormatCombo index 0 is "value".
			AngleStepCombo.SelectedIndex         = 0;
			RadianLineFormatCombo.SelectedIndex  = 0;
			DataLabelsFormatCombo.SelectedIndex  = 0;
            // the marker size is the scroll value divided by 20
			MarkerSizeScroll.Value               = (int)(m_Polar.Markers.Width * 20);
            // Assigning MarkerSizeScroll.Value raises ValueChanged, not Scroll, so
            // MarkerSizeScroll_Scroll has not run; Width and Height stay at 2, and Depth is not
            // set by this page yet.
            AxisRoundToTickCheck.Checked         = true;
            AutoDepthCheck.Checked               = true;
            ShowMarkersCheck.Checked             = true;
		}//StandardPolar_Load***********************************************

		/// <summary>
		/// Only the polar border line is edited here; Markers.Border keeps the color set in
		/// StandardPolar_Load.
		/// </summary>
		private void Polar1BorderButton_Click(object sender, System.EventArgs e)
		{
			// ShowEditor opens a modal line-property editor. Refresh runs after it closes so the
			// edited border is drawn.
			m_Polar.PolarBorder.ShowEditor();
			m_ChartControl.Refresh();
		}//Polar1BorderButton_Click*****************************************

		private void ShowMarkersCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// Hiding the markers leaves their style, size and AutoDepth settings in place, so they
			// come back unchanged when the box is checked again.
			m_Polar.Markers.Visible = ShowMarkersCheck.Checked;
			m_ChartControl.Refresh();
		}//ShowMarkersCheck_CheckedChanged**********************************

		private void MarkerStyleCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo index is cast straight to PointStyle, so the item order filled in the
			// constructor must follow the PointStyle enum order. Inserting or reordering an item
			// would pick a different marker shape.
			m_Polar.Markers.Style = (PointStyle) MarkerStyleCombo.SelectedIndex;
			m_ChartControl.Refresh();
		}//MarkerStyleCombo_SelectedIndexChanged****************************

		/// <summary>
		/// Maximum is the default 100 and LargeChange is 1, so Value spans 0 to 100 and marker size
		/// spans 0 to 5; at 0 the markers have no size.
		/// </summary>
		private void MarkerSizeScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The float division keeps fractional sizes, for example 41 / 20.0f = 2.05. Integer
			// division would snap the size to whole numbers. All three dimensions are kept equal.
			m_Polar.Markers.Height = MarkerSizeScroll.Value / 20.0f;
			m_Polar.Markers.Width = MarkerSizeScroll.Value / 20.0f;
			m_Polar.Markers.Depth = MarkerSizeScroll.Value / 20.0f;			
			m_ChartControl.Refresh();
		}//MarkerSizeScroll_Scroll******************************************

		private void AngleStepCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each listed step divides 360 evenly, for example 360 / 15 = 24 and 360 / 90 = 4.
			switch(AngleStepCombo.SelectedIndex)
			{
				// Cases match the items "15", "30", "45", "90" in order. Any other index leaves
				// AngleStep unchanged but still refreshes.
				case 0: ((PolarAxis)m_Chart.Axis(StandardAxis.Value)).AngleStep = 15; break;
				case 1: ((PolarAxis)m_Chart.Axis(StandardAxis.Value)).AngleStep = 30; break;
				case 2: ((PolarAxis)m_Chart.Axis(StandardAxis.Value)).AngleStep = 45; break;
				case 3: ((PolarAxis)m_Chart.Axis(StandardAxis.Value)).AngleStep = 90; break;
			}
			m_ChartControl.Refresh();
		}//AngleStepCombo_SelectedIndexChanged******************************

		
		/// <summary>
		/// Maximum is 360 and LargeChange is 1, so the value spans 0 to 360 in whole steps and is
		/// passed straight to BeginAngle; 0 and 360 are both reachable.
		/// </summary>
		private void BeginAngleScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			((PolarAxis)m_Chart.Axis(StandardAxis.Value)).BeginAngle = BeginAngleScroll.Value;
			m_ChartControl.Refresh();
		}//BeginAngleScroll_Scroll******************************************

		private void ShowDataLabels_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked maps to Above and unchecked to None, the mode StandardPolar_Load starts
			// with. The box is not set in Load, so this handler first runs on the user's click.
			if(ShowDataLabels.Checked)
			{
				m_Polar.DataLabels.Mode = DataLabelsMode.Above;
			}
			else
			{
				m_Polar.DataLabels.Mode = DataLabelsMode.None;
			}
			m_ChartControl.Refresh();
		}//ShowDataLabels_CheckedChanged*************************************

		private void RadianLineFormatCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(RadianLineFormatCombo.SelectedIndex)
			{
				// These are format tokens that the chart expands per radian line. Indices follow
				// the "degrees" / "radians" items.
				case 0: ((PolarAxis)m_Chart.Axis(StandardAxis.Value)).AngleLabelsFormat = "<degree>"; break;
				case 1: ((PolarAxis)m_Chart.Axis(StandardAxis.Value)).AngleLabelsFormat = "<radian>"; break;
			}
			m_ChartControl.Refresh();
		}//RadianLineFormatCombo_SelectedIndexChanged***********************
		
		private void DataLabelsFormatCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(DataLabelsFormatCombo.SelectedIndex)
			{
				// The tokens are chosen per point. Indices follow the "value", "angle in degrees",
				// "angle in radians" items.
				case 0: m_Polar.DataLabels.Format = "<value>"; break;
				case 1: m_Polar.DataLabels.Format = "<angle_in_degrees>"; break;
				case 2: m_Polar.DataLabels.Format = "<angle_in_radians>"; break;
			}
			m_ChartControl.Refresh();
		}//DataLabelsFormatCombo_SelectedIndexChanged***********************
		
		/// <summary>
		/// When checked, the series also joins the last point (315) back to the first (0). The box
		/// is not set in Load, so the series keeps its own default until it is clicked.
		/// </summary>
		private void CloseContourCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			m_Polar.CloseContour = CloseContourCheck.Checked;
			m_ChartControl.Refresh();
		}//CloseContourCheck_CheckedChanged*********************************

		private void AutoDepthCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// When AutoDepth is set, the chart sizes marker depth itself, so the Depth set by the
			// size bar may not show.
			m_Polar.Markers.AutoDepth = AutoDepthCheck.Checked;
			m_ChartControl.Refresh();
		}//AutoDepthCheck_CheckedChanged************************************

        /// <summary>
        /// Both ends of the scale follow the same box, so they are rounded together. Load checks
        /// the box, so rounding starts switched on.
        /// </summary>
        private void AxisRoundToTickCheck_CheckedChanged(object sender, EventArgs e)
        {
            ((PolarAxis)m_Chart.Axis(StandardAxis.Value)).NumericScale.RoundToTickMax 
                = AxisRoundToTickCheck.Checked;
            ((PolarAxis)m_Chart.Axis(StandardAxis.Value)).NumericScale.RoundToTickMin 
                = AxisRoundToTickCheck.Checked;
            m_ChartControl.Refresh();
        }

        /// <summary>
        /// StandardPolar_Load does not set this box, so the series keeps its own InflateMargins
        /// default until the first click.
        /// </summary>
        private void InflateMarginsCheck_CheckedChanged(object sender, EventArgs e)
        {
            m_Polar.InflateMargins = InflateMarginsCheck.Checked;
            m_ChartControl.Refresh();
        }
	} //StandardPolarUC class*****************************************************


} //Xceed.Chart.Samples.Explorer.Series.Polar namespace*****************************
