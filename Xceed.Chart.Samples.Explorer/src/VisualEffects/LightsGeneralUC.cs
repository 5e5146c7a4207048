/*
 * Provides a sample panel that edits the lighting of the first chart in the host chart control. On
 * load it builds a bubble chart with sphere-style bubbles and fills the scheme combo. Selecting
 * the first item then runs the combo handler, which stores the chart's light model in
 * m_LightModel, applies a predefined scheme and rebuilds the controls from it. Picking a light in
 * the list copies that light's values into the up-down and check controls. Editing any of those
 * controls writes all of them back to that light and refreshes the chart, with m_bUpdating keeping
 * the two directions apart. The other handlers read m_LightModel, so they need the combo handler
 * to have run first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.UIControls;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.VisualEffects
{
	/// <summary>
	///    Summary description for LightsGeneralUC.
	/// </summary>
	public class LightsGeneralUC : Xceed.Chart.Samples.Explorer.ExampleBaseUC
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TabControl LightPropertiesTabControl;
		private System.Windows.Forms.TabPage ColorTabPage;
		private System.Windows.Forms.TabPage PositionTabPage;
		private System.Windows.Forms.TabPage DirectionTabPage;
		private System.Windows.Forms.TabPage SettingsTabPage;
		private System.Windows.Forms.Button AmbientColorButton;
		private System.Windows.Forms.Button DiffuseColorButton;
		private System.Windows.Forms.Button SpecularColorButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown XPosUpDown;
		private System.Windows.Forms.NumericUpDown YPosUpDown;
		private System.Windows.Forms.NumericUpDown ZPosUpDown;
		private System.Windows.Forms.NumericUpDown ZDirectionUpDown;
		private System.Windows.Forms.NumericUpDown YDirectionUpDown;
		private System.Windows.Forms.NumericUpDown XDirectionUpDown;
		private System.Windows.Forms.CheckBox EnableLocalviewpointLightingCheckBox;
		private System.Windows.Forms.ComboBox PredefinedLightsComboBox;
		private System.Windows.Forms.ListBox LightsListBox;
		private System.Windows.Forms.NumericUpDown SpotExponentUpDown;
		private System.Windows.Forms.NumericUpDown QuadraticAttenuationUpDown;
		private System.Windows.Forms.NumericUpDown LinearAttenuationUpDown;
		private System.Windows.Forms.NumericUpDown ConstantAttenuationUpDown;
		private System.Windows.Forms.NumericUpDown SpotCutoffAngleUpDown;
		private System.Windows.Forms.CheckBox EnableLightingCheckBox;
		private System.Windows.Forms.CheckBox DirectionalCheck;
		private System.Windows.Forms.Button GlobalAmbientLightButton;
		private System.Windows.Forms.Button AddLightButton;
		private System.Windows.Forms.Button DeleteLightButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Assigned only in PredefinedLightsComboBox_SelectedIndexChanged. Every other handler
		/// reads it, so Load's selection of the first scheme is what makes it usable.
		/// </summary>
		private LightModel m_LightModel;
		/// <summary>
		/// Guard against re-entry: setting an up-down's Value fires its ValueChanged handler, which
		/// calls UpdateCurrentLightFromControls. Without the flag, setting XPosUpDown would write
		/// the still-stale Y, Z and other control values back into the light before the next lines
		/// read them.
		/// </summary>
		private bool m_bUpdating;

		public LightsGeneralUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_bUpdating = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		internal override string GetDescription()
		{
			return "Lighting is one of the most impressive features of Xceed Chart for .NET because components that do not use a 3D engine to display charts cannot fully reproduce this effect.\r\nXceed Chart for .NET supports several predefined lighting scheme that you can choose from. From the \"Load predefined\" combo, just select a lighting scheme, and the control will reflect the change.\r\nYou can also modify the scheme or create a new scheme from scratch by using the controls in the form.\r\nNote: The controls on the \"Settings\" tab only effect positional light sources (the \"Directional Source\" checkbox on the \"Position\" tab must be unchecked).";
		}
	
		/// <summary>
		/// Leaves tbc untouched, so this sample adds nothing to the toolbar configuration.
		/// </summary>
		internal override void GetToolbarConfig( ToolbarConfig tbc )
		{
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.EnableLightingCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.EnableLocalviewpointLightingCheckBox = new System.Windows.Forms.CheckBox();
			this.GlobalAmbientLightButton = new System.Windows.Forms.Button();
			this.LightsListBox = new System.Windows.Forms.ListBox();
			this.LightPropertiesTabControl = new System.Windows.Forms.TabControl();
			this.ColorTabPage = new System.Windows.Forms.TabPage();
			this.SpecularColorButton = new System.Windows.Forms.Button();
			this.DiffuseColorButton = new System.Windows.Forms.Button();
			this.AmbientColorButton = new System.Windows.Forms.Button();
			this.PositionTabPage = new System.Windows.Forms.TabPage();
			this.DirectionalCheck = new System.Windows.Forms.CheckBox();
			this.ZPosUpDown = new System.Windows.Forms.NumericUpDown();
			this.YPosUpDown = new System.Windows.Forms.NumericUpDown();
			this.XPosUpDown = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.DirectionTabPage = new System.Windows.Forms.TabPage();
			this.ZDirectionUpDown = new System.Windows.Forms.NumericUpDown();
			this.YDirectionUpDown = new System.Windows.Forms.NumericUpDown();
			this.XDirectionUpDown = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.SettingsTabPage = new System.Windows.Forms.TabPage();
			this.SpotExponentUpDown = new System.Windows.Forms.NumericUpDown();
			this.LinearAttenuationUpDown = new System.Windows.Forms.NumericUpDown();
			this.QuadraticAttenuationUpDown = new System.Windows.Forms.NumericUpDown();
			this.ConstantAttenuationUpDown = new System.Windows.Forms.NumericUpDown();
			this.SpotCutoffAngleUpDown = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.PredefinedLightsComboBox = new System.Windows.Forms.ComboBox();
			this.AddLightButton = new System.Windows.Forms.Button();
			this.DeleteLightButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.LightPropertiesTabControl.SuspendLayout();
			this.ColorTabPage.SuspendLayout();
			this.PositionTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ZPosUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.YPosUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.XPosUpDown)).BeginInit();
			this.DirectionTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ZDirectionUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.YDirectionUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.XDirectionUpDown)).BeginInit();
			this.SettingsTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SpotExponentUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LinearAttenuationUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.QuadraticAttenuationUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ConstantAttenuationUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SpotCutoffAngleUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// EnableLightingCheckBox
			// 
			this.EnableLightingCheckBox.Location = new System.Drawing.Point(10, 24);
			this.EnableLightingCheckBox.Name = "EnableLightingCheckBox";
			this.EnableLightingCheckBox.Size = new System.Drawing.Size(175, 24);
			this.EnableLightingCheckBox.TabIndex = 0;
			this.EnableLightingCheckBox.Text = "Enable lighting";
			this.EnableLightingCheckBox.CheckedChanged += new System.EventHandler(this.EnableLightingCheckBox_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.EnableLocalviewpointLightingCheckBox,
																					this.GlobalAmbientLightButton,
																					this.EnableLightingCheckBox});
			this.groupBox1.Location = new System.Drawing.Point(7, 61);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(199, 111);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Light model settings";
			// 
			// EnableLocalviewpointLightingCheckBox
			// 
			this.EnableLocalviewpointLightingCheckBox.Location = new System.Drawing.Point(10, 50);
			this.EnableLocalviewpointLightingCheckBox.Name = "EnableLocalviewpointLightingCheckBox";
			this.EnableLocalviewpointLightingCheckBox.Size = new System.Drawing.Size(175, 24);
			this.EnableLocalviewpointLightingCheckBox.TabIndex = 1;
			this.EnableLocalviewpointLightingCheckBox.Text = "Enable local viewpoint lighting";
			this.EnableLocalviewpointLightingCheckBox.CheckedChanged += new System.EventHandler(this.EnableLocalviewpointLightingCheckBox_CheckedChanged);
			// 
			// GlobalAmbientLightButton
			// 
			this.GlobalAmbientLightButton.Location = new System.Drawing.Point(9, 79);
			this.GlobalAmbientLightButton.Name = "GlobalAmbientLightButton";
			this.GlobalAmbientLightButton.Size = new System.Drawing.Size(180, 23);
			this.GlobalAmbientLightButton.TabIndex = 2;
			this.GlobalAmbientLightButton.Text = "Global ambient light";
			this.GlobalAmbientLightButton.Click += new System.EventHandler(this.GlobalAmbientLightButton_Click);
			// 
			// LightsListBox
			// 
			this.LightsListBox.Location = new System.Drawing.Point(7, 183);
			this.LightsListBox.Name = "LightsListBox";
			this.LightsListBox.Size = new System.Drawing.Size(199, 108);
			this.LightsListBox.TabIndex = 3;
			this.LightsListBox.SelectedIndexChanged += new System.EventHandler(this.LightsListBox_SelectedIndexChanged);
			// 
			// LightPropertiesTabControl
			// 
			this.LightPropertiesTabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																									this.ColorTabPage,
																									this.PositionTabPage,
																									this.DirectionTabPage,
																									this.SettingsTabPage});
			this.LightPropertiesTabControl.Location = new System.Drawing.Point(7, 337);
			this.LightPropertiesTabControl.Name = "LightPropertiesTabControl";
			this.LightPropertiesTabControl.SelectedIndex = 0;
			this.LightPropertiesTabControl.Size = new System.Drawing.Size(199, 155);
			this.LightPropertiesTabControl.TabIndex = 6;
			// 
			// ColorTabPage
			// 
			this.ColorTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.SpecularColorButton,
																					   this.DiffuseColorButton,
																					   this.AmbientColorButton});
			this.ColorTabPage.Location = new System.Drawing.Point(4, 22);
			this.ColorTabPage.Name = "ColorTabPage";
			this.ColorTabPage.Size = new System.Drawing.Size(191, 129);
			this.ColorTabPage.TabIndex = 0;
			this.ColorTabPage.Text = "Color";
			// 
			// SpecularColorButton
			// 
			this.SpecularColorButton.Location = new System.Drawing.Point(16, 80);
			this.SpecularColorButton.Name = "SpecularColorButton";
			this.SpecularColorButton.Size = new System.Drawing.Size(104, 23);
			this.SpecularColorButton.TabIndex = 2;
			this.SpecularColorButton.Text = "Specular color";
			this.SpecularColorButton.Click += new System.EventHandler(this.SpecularColorButton_Click);
			// 
			// DiffuseColorButton
			// 
			this.DiffuseColorButton.Location = new System.Drawing.Point(16, 48);
			this.DiffuseColorButton.Name = "DiffuseColorButton";
			this.DiffuseColorButton.Size = new System.Drawing.Size(104, 23);
			this.DiffuseColorButton.TabIndex = 1;
			this.DiffuseColorButton.Text = "Diffuse color";
			this.DiffuseColorButton.Click += new System.EventHandler(this.DiffuseColorButton_Click);
			// 
			// AmbientColorButton
			// 
			this.AmbientColorButton.Location = new System.Drawing.Point(16, 16);
			this.AmbientColorButton.Name = "AmbientColorButton";
			this.AmbientColorButton.Size = new System.Drawing.Size(104, 23);
			this.AmbientColorButton.TabIndex = 0;
			this.AmbientColorButton.Text = "Ambient color";
			this.AmbientColorButton.Click += new System.EventHandler(this.AmbientColorButton_Click);
			// 
			// PositionTabPage
			// 
			this.PositionTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.DirectionalCheck,
																						  this.ZPosUpDown,
																						  this.YPosUpDown,
																						  this.XPosUpDown,
																						  this.label3,
																						  this.label2,
																						  this.label1});
			this.PositionTabPage.Location = new System.Drawing.Point(4, 22);
			this.PositionTabPage.Name = "PositionTabPage";
			this.PositionTabPage.Size = new System.Drawing.Size(191, 129);
			this.PositionTabPage.TabIndex = 1;
			this.PositionTabPage.Text = "Position";
			// 
			// DirectionalCheck
			// 
			this.DirectionalCheck.Location = new System.Drawing.Point(16, 108);
			this.DirectionalCheck.Name = "DirectionalCheck";
			this.DirectionalCheck.Size = new System.Drawing.Size(157, 16);
			this.DirectionalCheck.TabIndex = 6;
			this.DirectionalCheck.Text = "Directional Source";
			this.DirectionalCheck.CheckedChanged += new System.EventHandler(this.DirectionalCheck_CheckedChanged);
			// 
			// ZPosUpDown
			// 
			this.ZPosUpDown.DecimalPlaces = 2;
			this.ZPosUpDown.Location = new System.Drawing.Point(64, 80);
			this.ZPosUpDown.Maximum = new System.Decimal(new int[] {
																	   500,
																	   0,
																	   0,
																	   0});
			this.ZPosUpDown.Minimum = new System.Decimal(new int[] {
																	   500,
																	   0,
																	   0,
																	   -2147483648});
			this.ZPosUpDown.Name = "ZPosUpDown";
			this.ZPosUpDown.Size = new System.Drawing.Size(64, 20);
			this.ZPosUpDown.TabIndex = 5;
			this.ZPosUpDown.ValueChanged += new System.EventHandler(this.ZPosUpDown_ValueChanged);
			// 
			// YPosUpDown
			// 
			this.YPosUpDown.DecimalPlaces = 2;
			this.YPosUpDown.Location = new System.Drawing.Point(64, 48);
			this.YPosUpDown.Maximum = new System.Decimal(new int[] {
																	   500,
																	   0,
																	   0,
																	   0});
			this.YPosUpDown.Minimum = new System.Decimal(new int[] {
																	   500,
																	   0,
																	   0,
																	   -2147483648});
			this.YPosUpDown.Name = "YPosUpDown";
			this.YPosUpDown.Size = new System.Drawing.Size(64, 20);
			this.YPosUpDown.TabIndex = 4;
			this.YPosUpDown.ValueChanged += new System.EventHandler(this.YPosUpDown_ValueChanged);
			// 
			// XPosUpDown
			// 
			this.XPosUpDown.DecimalPlaces = 2;
			this.XPosUpDown.Location = new System.Drawing.Point(64, 16);
			this.XPosUpDown.Maximum = new System.Decimal(new int[] {
																	   500,
																	   0,
																	   0,
																	   0});
			this.XPosUpDown.Minimum = new System.Decimal(new int[] {
																	   500,
																	   0,
																	   0,
																	   -2147483648});
			this.XPosUpDown.Name = "XPosUpDown";
			this.XPosUpDown.Size = new System.Drawing.Size(64, 20);
			this.XPosUpDown.TabIndex = 3;
			this.XPosUpDown.ValueChanged += new System.EventHandler(this.XPosUpDown_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 83);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 20);
			this.label3.TabIndex = 2;
			this.label3.Text = "Z:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "Y:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "X:";
			// 
			// DirectionTabPage
			// 
			this.DirectionTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.ZDirectionUpDown,
																						   this.YDirectionUpDown,
																						   this.XDirectionUpDown,
																						   this.label4,
																						   this.label5,
																						   this.label6});
			this.DirectionTabPage.Location = new System.Drawing.Point(4, 22);
			this.DirectionTabPage.Name = "DirectionTabPage";
			this.DirectionTabPage.Size = new System.Drawing.Size(191, 129);
			this.DirectionTabPage.TabIndex = 2;
			this.DirectionTabPage.Text = "Direction";
			// 
			// ZDirectionUpDown
			// 
			this.ZDirectionUpDown.DecimalPlaces = 2;
			this.ZDirectionUpDown.Location = new System.Drawing.Point(64, 80);
			this.ZDirectionUpDown.Maximum = new System.Decimal(new int[] {
																			 500,
																			 0,
																			 0,
																			 0});
			this.ZDirectionUpDown.Minimum = new System.Decimal(new int[] {
																			 500,
																			 0,
																			 0,
																			 -2147483648});
			this.ZDirectionUpDown.Name = "ZDirectionUpDown";
			this.ZDirectionUpDown.Size = new System.Drawing.Size(64, 20);
			this.ZDirectionUpDown.TabIndex = 11;
			this.ZDirectionUpDown.ValueChanged += new System.EventHandler(this.ZDirectionUpDown_ValueChanged);
			// 
			// YDirectionUpDown
			// 
			this.YDirectionUpDown.DecimalPlaces = 2;
			this.YDirectionUpDown.Location = new System.Drawing.Point(64, 48);
			this.YDirectionUpDown.Maximum = new System.Decimal(new int[] {
																			 500,
																			 0,
																			 0,
																			 0});
			this.YDirectionUpDown.Minimum = new System.Decimal(new int[] {
																			 500,
																			 0,
																			 0,
																			 -2147483648});
			this.YDirectionUpDown.Name = "YDirectionUpDown";
			this.YDirectionUpDown.Size = new System.Drawing.Size(64, 20);
			this.YDirectionUpDown.TabIndex = 10;
			this.YDirectionUpDown.ValueChanged += new System.EventHandler(this.YDirectionUpDown_ValueChanged);
			// 
			// XDirectionUpDown
			// 
			this.XDirectionUpDown.DecimalPlaces = 2;
			this.XDirectionUpDown.Location = new System.Drawing.Point(64, 16);
			this.XDirectionUpDown.Maximum = new System.Decimal(new int[] {
																			 500,
																			 0,
																			 0,
																			 0});
			this.XDirectionUpDown.Minimum = new System.Decimal(new int[] {
																			 500,
																			 0,
																			 0,
																			 -2147483648});
			this.XDirectionUpDown.Name = "XDirectionUpDown";
			this.XDirectionUpDown.Size = new System.Drawing.Size(64, 20);
			this.XDirectionUpDown.TabIndex = 9;
			this.XDirectionUpDown.ValueChanged += new System.EventHandler(this.XDirectionUpDown_ValueChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 85);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(24, 20);
			this.label4.TabIndex = 8;
			this.label4.Text = "Z:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(24, 20);
			this.label5.TabIndex = 7;
			this.label5.Text = "Y:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 19);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(16, 20);
			this.label6.TabIndex = 6;
			this.label6.Text = "X:";
			// 
			// SettingsTabPage
			// 
			this.SettingsTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.SpotExponentUpDown,
																						  this.LinearAttenuationUpDown,
																						  this.QuadraticAttenuationUpDown,
																						  this.ConstantAttenuationUpDown,
																						  this.SpotCutoffAngleUpDown,
																						  this.label11,
																						  this.label10,
																						  this.label9,
																						  this.label8,
																						  this.label7});
			this.SettingsTabPage.Location = new System.Drawing.Point(4, 22);
			this.SettingsTabPage.Name = "SettingsTabPage";
			this.SettingsTabPage.Size = new System.Drawing.Size(191, 129);
			this.SettingsTabPage.TabIndex = 3;
			this.SettingsTabPage.Text = "Settings";
			// 
			// SpotExponentUpDown
			// 
			this.SpotExponentUpDown.DecimalPlaces = 2;
			this.SpotExponentUpDown.Increment = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 65536});
			this.SpotExponentUpDown.Location = new System.Drawing.Point(123, 102);
			this.SpotExponentUpDown.Name = "SpotExponentUpDown";
			this.SpotExponentUpDown.Size = new System.Drawing.Size(56, 20);
			this.SpotExponentUpDown.TabIndex = 9;
			this.SpotExponentUpDown.ValueChanged += new System.EventHandler(this.SpotExponentUpDown_ValueChanged);
			// 
			// LinearAttenuationUpDown
			// 
			this.LinearAttenuationUpDown.DecimalPlaces = 2;
			this.LinearAttenuationUpDown.Increment = new System.Decimal(new int[] {
																					  1,
																					  0,
																					  0,
																					  65536});
			this.LinearAttenuationUpDown.Location = new System.Drawing.Point(123, 56);
			this.LinearAttenuationUpDown.Name = "LinearAttenuationUpDown";
			this.LinearAttenuationUpDown.Size = new System.Drawing.Size(56, 20);
			this.LinearAttenuationUpDown.TabIndex = 7;
			this.LinearAttenuationUpDown.ValueChanged += new System.EventHandler(this.LinearAttenuationUpDown_ValueChanged);
			// 
			// QuadraticAttenuationUpDown
			// 
			this.QuadraticAttenuationUpDown.DecimalPlaces = 2;
			this.QuadraticAttenuationUpDown.Increment = new System.Decimal(new int[] {
																						 1,
																						 0,
																						 0,
																						 65536});
			this.QuadraticAttenuationUpDown.Location = new System.Drawing.Point(123, 79);
			this.QuadraticAttenuationUpDown.Name = "QuadraticAttenuationUpDown";
			this.QuadraticAttenuationUpDown.Size = new System.Drawing.Size(56, 20);
			this.QuadraticAttenuationUpDown.TabIndex = 8;
			this.QuadraticAttenuationUpDown.ValueChanged += new System.EventHandler(this.QuadraticAttenuationUpDown_ValueChanged);
			// 
			// ConstantAttenuationUpDown
			// 
			this.ConstantAttenuationUpDown.DecimalPlaces = 2;
			this.ConstantAttenuationUpDown.Increment = new System.Decimal(new int[] {
																						1,
																						0,
																						0,
																						65536});
			this.ConstantAttenuationUpDown.Location = new System.Drawing.Point(123, 33);
			this.ConstantAttenuationUpDown.Name = "ConstantAttenuationUpDown";
			this.ConstantAttenuationUpDown.Size = new System.Drawing.Size(56, 20);
			this.ConstantAttenuationUpDown.TabIndex = 6;
			this.ConstantAttenuationUpDown.ValueChanged += new System.EventHandler(this.ConstantAttenuationUpDown_ValueChanged);
			// 
			// SpotCutoffAngleUpDown
			// 
			this.SpotCutoffAngleUpDown.DecimalPlaces = 2;
			this.SpotCutoffAngleUpDown.Increment = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					65536});
			this.SpotCutoffAngleUpDown.Location = new System.Drawing.Point(123, 10);
			this.SpotCutoffAngleUpDown.Maximum = new System.Decimal(new int[] {
																				  180,
																				  0,
																				  0,
																				  0});
			this.SpotCutoffAngleUpDown.Name = "SpotCutoffAngleUpDown";
			this.SpotCutoffAngleUpDown.Size = new System.Drawing.Size(56, 20);
			this.SpotCutoffAngleUpDown.TabIndex = 5;
			this.SpotCutoffAngleUpDown.ValueChanged += new System.EventHandler(this.SpotCutoffAngleUpDown_ValueChanged);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(4, 106);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(116, 15);
			this.label11.TabIndex = 4;
			this.label11.Text = "Spot exponent:";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(4, 83);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(116, 15);
			this.label10.TabIndex = 3;
			this.label10.Text = "Quadratic attenuation:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(4, 60);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(116, 15);
			this.label9.TabIndex = 2;
			this.label9.Text = "Linear attenuation:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(4, 37);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(116, 15);
			this.label8.TabIndex = 1;
			this.label8.Text = "Constant attenuation:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(4, 14);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(116, 15);
			this.label7.TabIndex = 0;
			this.label7.Text = "Spot cutoff angle:";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(7, 10);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(199, 16);
			this.label12.TabIndex = 0;
			this.label12.Text = "Load predefined lighting scheme:";
			// 
			// PredefinedLightsComboBox
			// 
			this.PredefinedLightsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PredefinedLightsComboBox.Location = new System.Drawing.Point(7, 30);
			this.PredefinedLightsComboBox.Name = "PredefinedLightsComboBox";
			this.PredefinedLightsComboBox.Size = new System.Drawing.Size(199, 21);
			this.PredefinedLightsComboBox.TabIndex = 1;
			this.PredefinedLightsComboBox.SelectedIndexChanged += new System.EventHandler(this.PredefinedLightsComboBox_SelectedIndexChanged);
			// 
			// AddLightButton
			// 
			this.AddLightButton.Location = new System.Drawing.Point(7, 298);
			this.AddLightButton.Name = "AddLightButton";
			this.AddLightButton.Size = new System.Drawing.Size(99, 23);
			this.AddLightButton.TabIndex = 4;
			this.AddLightButton.Text = "Add";
			this.AddLightButton.Click += new System.EventHandler(this.AddLightButton_Click);
			// 
			// DeleteLightButton
			// 
			this.DeleteLightButton.Location = new System.Drawing.Point(112, 298);
			this.DeleteLightButton.Name = "DeleteLightButton";
			this.DeleteLightButton.Size = new System.Drawing.Size(94, 23);
			this.DeleteLightButton.TabIndex = 5;
			this.DeleteLightButton.Text = "Delete";
			this.DeleteLightButton.Click += new System.EventHandler(this.DeleteLightButton_Click);
			// 
			// LightsGeneralUC
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.DeleteLightButton,
																		  this.AddLightButton,
																		  this.PredefinedLightsComboBox,
																		  this.label12,
																		  this.LightPropertiesTabControl,
																		  this.LightsListBox,
																		  this.groupBox1});
			this.Name = "LightsGeneralUC";
			this.Size = new System.Drawing.Size(213, 501);
			this.Load += new System.EventHandler(this.LightsGeneralUC_Load);
			this.groupBox1.ResumeLayout(false);
			this.LightPropertiesTabControl.ResumeLayout(false);
			this.ColorTabPage.ResumeLayout(false);
			this.PositionTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ZPosUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.YPosUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.XPosUpDown)).EndInit();
			this.DirectionTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ZDirectionUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.YDirectionUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.XDirectionUpDown)).EndInit();
			this.SettingsTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SpotExponentUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LinearAttenuationUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.QuadraticAttenuationUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ConstantAttenuationUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SpotCutoffAngleUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Events
		/// <summary>
		/// The selected index is cast directly to LightScheme, so the item order added in Load must
		/// line up with the enum's numeric values.
		/// </summary>
		private void PredefinedLightsComboBox_SelectedIndexChanged(
			object sender, System.EventArgs e )
		{
			// The model is re-read from Charts[0] on every selection, so later handlers always act
			// on the model the chart actually uses.
			m_LightModel = this.m_ChartControl.Charts[0].LightModel;
			this.m_LightModel.SetPredefinedScheme( (LightScheme)this.PredefinedLightsComboBox.SelectedIndex );
			this.UpdateControlsFromLightModel();
			this.m_ChartControl.Refresh();
		}

		/// <summary>
		/// Pushes model-wide settings into the controls and rebuilds the light list. Setting the
		/// two check boxes fires their CheckedChanged handlers, which write the same value back to
		/// the model and refresh the chart.
		/// </summary>
		private void UpdateControlsFromLightModel()
		{
			this.EnableLightingCheckBox.Checked =
				this.m_LightModel.EnableLighting;

			this.EnableLocalviewpointLightingCheckBox.Checked =
				this.m_LightModel.LocalViewpointLighting;

			this.LightsListBox.Items.Clear();
			for( int i = 0; i < this.m_LightModel.LightSources.Count; i++ )
			{
				// The StringBuilder itself becomes the list item and is displayed through its
				// ToString, so for i = 2 the entry reads "Light 3".
				StringBuilder sb = new StringBuilder();
				this.LightsListBox.Items.Add( sb.AppendFormat( "Light {0}", i + 1 ) );
			}

			// With no lights, the property tabs are disabled and nothing is selected. Otherwise,
			// selecting index 0 fires SelectedIndexChanged, which loads the first light into the
			// controls.
			if( this.m_LightModel.LightSources.Count == 0 )
			{
				this.LightPropertiesTabControl.Enabled = false;
			}
			else
			{
				this.LightPropertiesTabControl.Enabled = true;
				this.LightsListBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Maps the list selection to a light by index. It returns null when nothing is selected
		/// (-1) or when the index is not below the model's light count, which keeps callers from
		/// indexing out of range.
		/// </summary>
		private LightSource GetCurrentLight()
		{
			if( ( this.LightsListBox.SelectedIndex >= this.m_LightModel.LightSources.Count ) ||
				( this.LightsListBox.SelectedIndex < 0 ) )
				return null;

			return this.m_LightModel.LightSources[ this.LightsListBox.SelectedIndex ];
		}

		/// <summary>
		/// Copies the selected light into the controls. It does nothing while a sync is already
		/// running. Each value must fall inside its control's range or setting Value throws: ±500
		/// for position and direction, 0–180 for spot cutoff, and the control's default range for
		/// the others.
		/// </summary>
		private void UpdateCurrentLightControls()
		{
			LightSource ls = this.GetCurrentLight();
			if( ( ls == null ) || ( m_bUpdating ) )
				return;

			// Set before any Value assignment because each assignment raises ValueChanged, and the
			// guard turns those calls into no-ops.
			m_bUpdating = true;

			this.XPosUpDown.Value = (decimal)ls.Position.x;
			this.YPosUpDown.Value = (decimal)ls.Position.y;
			this.ZPosUpDown.Value = (decimal)ls.Position.z;
			this.XDirectionUpDown.Value = (decimal)ls.Direction.x;
			this.YDirectionUpDown.Value = (decimal)ls.Direction.y;
			this.ZDirectionUpDown.Value = (decimal)ls.Direction.z;
			this.DirectionalCheck.Checked = ( ls.LightSourceType == LightSourceType.Directional );
			this.SpotCutoffAngleUpDown.Value = (decimal)ls.SpotCutoff;
			this.ConstantAttenuationUpDown.Value = (decimal)ls.ConstantAttenuation;
			this.LinearAttenuationUpDown.Value = (decimal)ls.LinearAttenuation;
			this.QuadraticAttenuationUpDown.Value = (decimal)ls.QuadraticAttenuation;
			this.SpotExponentUpDown.Value = (decimal)ls.SpotExponent;

			m_bUpdating = false;
		}

		/// <summary>
		/// Called by every up-down and by the directional check box. It rewrites all position,
		/// direction, type, spot and attenuation values of the selected light at once, not only the
		/// one that changed. Colors are set separately by the color buttons.
		/// </summary>
		private void UpdateCurrentLightFromControls()
		{
			LightSource ls = this.GetCurrentLight();
			if( ( ls == null ) || ( m_bUpdating ) )
				return;

			m_bUpdating = true;
			ls.Position = new Vector( (float)this.XPosUpDown.Value,
				(float)this.YPosUpDown.Value, (float)this.ZPosUpDown.Value );
			ls.Direction = new Vector( (float)this.XDirectionUpDown.Value,
				(float)this.YDirectionUpDown.Value, (float)this.ZDirectionUpDown.Value );
			// The check box only distinguishes two cases, so leaving it unchecked writes
			// Positional.
			ls.LightSourceType = this.DirectionalCheck.Checked ? LightSourceType.Directional :
				LightSourceType.Positional;
			ls.SpotCutoff = (float)this.SpotCutoffAngleUpDown.Value;
			ls.ConstantAttenuation = (float)this.ConstantAttenuationUpDown.Value;
			ls.LinearAttenuation = (float)this.LinearAttenuationUpDown.Value;
			ls.QuadraticAttenuation = (float)this.QuadraticAttenuationUpDown.Value;
			ls.SpotExponent = (float)this.SpotExponentUpDown.Value;
			// The guard is cleared before Refresh, and the early return above means no refresh
			// happens while controls are being filled from a light.
			m_bUpdating = false;

			this.m_ChartControl.Refresh();
		}

		/// <summary>
		/// Builds the demo chart first, then populates the scheme combo. The combo selection must
		/// come last because it runs the handler that reads Charts[0] and sets m_LightModel.
		/// </summary>
		private void LightsGeneralUC_Load(object sender, System.EventArgs e)
		{
			this.m_ChartControl.Settings.RenderDevice = RenderDevice.Raze;

			ChartLabel header = this.m_ChartControl.Labels.AddHeader( "Lights General Example" );

			header.TextProps.Backplane.Visible = false;
			header.TextProps.Shadow.Type = ShadowType.LowerRight;
			header.TextProps.HorzAlign = HorzAlign.Center;
			header.TextProps.VertAlign = VertAlign.Top;
			header.HorizontalMargin = 2;
			header.VerticalMargin = 2;

			//make background look very pretty
			this.m_ChartControl.Background.FillEffect.SetGradient( GradientStyle.Vertical,
				GradientVariant.Centered, Color.LightSteelBlue, Color.White );

			this.m_ChartControl.InteractivityOperations.Add( new TrackballDragOperation() );

			//add some data
			Xceed.Chart.Core.Chart chart = this.m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Axis( StandardAxis.Z ).Visible = false;

			BubbleSeries bs = (BubbleSeries)chart.Series.Add( SeriesType.Bubble );
			bs.AddBubble( 10, 0, 10, "1", new FillEffect( Color.BurlyWood ), null );
			bs.AddBubble( 15, 0, 20, "2", new FillEffect( Color.DarkGoldenrod ), null );
			bs.AddBubble( 12, 0, 25, "3", new FillEffect( Color.DarkMagenta ), null );
			bs.AddBubble( 8, 0, 15, "4", new FillEffect( Color.DarkOrchid ), null );
			bs.MinSize = 10;
			bs.MaxSize = 14;
			bs.DataLabels.Mode = DataLabelsMode.None;
			bs.Legend.Mode = SeriesLegendMode.DataPoints;
			bs.BubbleStyle = PointStyle.Sphere;
			bs.InflateMargins = true;
			bs.Appearance.FillMode = AppearanceFillMode.Series;

			this.PredefinedLightsComboBox.Items.Add( "None" );
			this.PredefinedLightsComboBox.Items.Add( "SoftTopLeft" );
			this.PredefinedLightsComboBox.Items.Add( "SoftFrontal" );
			this.PredefinedLightsComboBox.Items.Add( "SoftTopRight" );
			this.PredefinedLightsComboBox.Items.Add( "ShinyTopLeft" );
			this.PredefinedLightsComboBox.Items.Add( "ShinyFrontal" );
			this.PredefinedLightsComboBox.Items.Add( "ShinyTopRight" );
			this.PredefinedLightsComboBox.Items.Add( "MetallicLustre" );
			this.PredefinedLightsComboBox.Items.Add( "NorthernLights" );

			// The freshly filled combo starts with index -1, so setting 0 raises
			// SelectedIndexChanged and loads the "None" scheme entry.
			this.PredefinedLightsComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Writes straight to the model. This handler also runs when UpdateControlsFromLightModel
		/// sets Checked.
		/// </summary>
		private void EnableLightingCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.m_LightModel.EnableLighting = this.EnableLightingCheckBox.Checked;
			this.m_ChartControl.Refresh();
		}

		private void EnableLocalviewpointLightingCheckBox_CheckedChanged(
			object sender, System.EventArgs e )
		{
			this.m_LightModel.LocalViewpointLighting =
				this.EnableLocalviewpointLightingCheckBox.Checked;
			this.m_ChartControl.Refresh();
		}

		/// <summary>
		/// The dialog starts at the current global ambient color. Cancelling leaves the model
		/// unchanged and skips the refresh.
		/// </summary>
		private void GlobalAmbientLightButton_Click(object sender, System.EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			cd.Color = this.m_LightModel.GlobalAmbientLight;

			if( cd.ShowDialog() != DialogResult.OK )
				return;

			this.m_LightModel.GlobalAmbientLight = cd.Color;
			this.m_ChartControl.Refresh();
		}

		/// <summary>
		/// Does nothing when no light is selected. Otherwise it edits the light's ambient color the
		/// same way the global ambient button edits the model's color.
		/// </summary>
		private void AmbientColorButton_Click(object sender, System.EventArgs e)
		{
			LightSource ls = this.GetCurrentLight();
			if( ls == null )
				return;

			ColorDialog cd = new ColorDialog();
			cd.Color = ls.Ambient;

			if( cd.ShowDialog() != DialogResult.OK )
				return;

			ls.Ambient = cd.Color;
			this.m_ChartControl.Refresh();
		}

		private void DiffuseColorButton_Click(object sender, System.EventArgs e)
		{
			LightSource ls = this.GetCurrentLight();
			if( ls == null )
				return;

			ColorDialog cd = new ColorDialog();
			cd.Color = ls.Diffuse;

			if( cd.ShowDialog() != DialogResult.OK )
				return;

			ls.Diffuse = cd.Color;
			this.m_ChartControl.Refresh();
		}

		private void SpecularColorButton_Click(object sender, System.EventArgs e)
		{
			LightSource ls = this.GetCurrentLight();
			if( ls == null )
				return;

			ColorDialog cd = new ColorDialog();
			cd.Color = ls.Specular;

			if( cd.ShowDialog() != DialogResult.OK )
				return;

			ls.Specular = cd.Color;
			this.m_ChartControl.Refresh();
		}

		/// <summary>
		/// This handler and every ValueChanged handler below funnel into the same full write-back,
		/// which is skipped while m_bUpdating is set.
		/// </summary>
		private void DirectionalCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		private void XDirectionUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		/// <summary>
		/// A selection change, including the one made by Add, Delete or a scheme load, copies the
		/// chosen light into the controls.
		/// </summary>
		private void LightsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightControls();
		}

		private void XPosUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		private void YPosUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		private void ZPosUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		private void YDirectionUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		private void ZDirectionUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		private void SpotCutoffAngleUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		private void ConstantAttenuationUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		private void LinearAttenuationUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		private void QuadraticAttenuationUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		private void SpotExponentUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateCurrentLightFromControls();
		}

		/// <summary>
		/// i is the light count before adding, which equals the new entry's index: with 2 lights,
		/// the new list item reads "Light 3" and index 2 is selected. The light must be added to
		/// the model before SelectedIndex is set, or GetCurrentLight would return null and the
		/// controls would keep showing the previous light's values.
		/// </summary>
		private void AddLightButton_Click(object sender, System.EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			LightSource newLS = new LightSource();
			int i = this.m_LightModel.LightSources.Count;
			this.LightsListBox.Items.Add( sb.AppendFormat( "Light {0}", i + 1 ) );
			this.m_LightModel.LightSources.Add( newLS );
			this.LightsListBox.SelectedIndex = i;
			this.LightPropertiesTabControl.Enabled = true;
			this.m_ChartControl.Refresh();
		}

		/// <summary>
		/// Removes the same index from the list and the model so the two stay in step, then selects
		/// the previous entry. Deleting index 0 of 3 gives -1, which is clamped to 0 and selects
		/// the new first light. Deleting the only light leaves a count of 0, so the tabs are
		/// disabled. Remaining list labels are not renumbered.
		/// </summary>
		private void DeleteLightButton_Click(object sender, System.EventArgs e)
		{
			int iRemove = this.LightsListBox.SelectedIndex;
			if( iRemove == -1 )
				return;

			this.LightsListBox.Items.RemoveAt( iRemove );
			this.m_LightModel.LightSources.RemoveAt( iRemove );
			iRemove--;
			if( iRemove < 0 )
				iRemove = 0;
			if( iRemove < this.m_LightModel.LightSources.Count )
			{
				this.LightPropertiesTabControl.Enabled = true;
				this.LightsListBox.SelectedIndex = iRemove;
			}
			else
			{
				this.LightPropertiesTabControl.Enabled = false;
			}

			this.m_ChartControl.Refresh();
		}
		#endregion
	}
}
