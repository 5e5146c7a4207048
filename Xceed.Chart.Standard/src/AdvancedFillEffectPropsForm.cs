/*
 * A modal dialog that edits the texture-mapping and material settings held in a
 * FillEffectTypeDependentState. A caller can read or replace m_FETypeDependentState around showing
 * the form. On Load the controls are filled from that state. OK copies the control values back
 * into it and closes with DialogResult.OK, while Cancel closes without writing anything. Each tab
 * has a "use default" check box that disables that tab's editors, and the layout list is enabled
 * only while the first mapping type is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	internal class AdvancedFillEffectPropsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox	UseDefaultMaterialCheckBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		
		/// <summary>
		/// The object being edited. The constructor creates a fresh one, so Load shows its defaults
		/// unless a caller assigns another before the form loads; OK writes the results back into
		/// this same object.
		/// </summary>
		internal FillEffectTypeDependentState m_FETypeDependentState;
		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Button ButtonCancel;
		private ColorButton AmbientColorButton;
		private ColorButton DiffuseColorButton;
		private ColorButton SpecularColorButton;
		private ColorButton EmissiveColorButton;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage TextureMappingTabPage;
		private System.Windows.Forms.TabPage MaterialTabPage;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox UseDefaultTextureMappingCheckBox;
		private System.Windows.Forms.ComboBox MappingTypeComboBox;
		private System.Windows.Forms.ComboBox LayoutComboBox;
		private System.Windows.Forms.NumericUpDown XScaleNumericUpDown;
		private System.Windows.Forms.NumericUpDown YScaleNumericUpDown;
		private System.Windows.Forms.NumericUpDown ShininessNumericUpDown;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AdvancedFillEffectPropsForm ()
		{
			m_FETypeDependentState = new FillEffectTypeDependentState ();
			InitializeComponent ();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdvancedFillEffectPropsForm));
			this.UseDefaultMaterialCheckBox = new System.Windows.Forms.CheckBox();
			this.UseDefaultTextureMappingCheckBox = new System.Windows.Forms.CheckBox();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.MappingTypeComboBox = new System.Windows.Forms.ComboBox();
			this.LayoutComboBox = new System.Windows.Forms.ComboBox();
			this.XScaleNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.YScaleNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.ShininessNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.TextureMappingTabPage = new System.Windows.Forms.TabPage();
			this.label11 = new System.Windows.Forms.Label();
			this.MaterialTabPage = new System.Windows.Forms.TabPage();
			this.EmissiveColorButton = new Xceed.Chart.Standard.ColorButton();
			this.DiffuseColorButton = new Xceed.Chart.Standard.ColorButton();
			this.SpecularColorButton = new Xceed.Chart.Standard.ColorButton();
			this.AmbientColorButton = new Xceed.Chart.Standard.ColorButton();
			((System.ComponentModel.ISupportInitialize)(this.XScaleNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.YScaleNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShininessNumericUpDown)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.TextureMappingTabPage.SuspendLayout();
			this.MaterialTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// UseDefaultMaterialCheckBox
			// 
			this.UseDefaultMaterialCheckBox.Location = new System.Drawing.Point(7, 11);
			this.UseDefaultMaterialCheckBox.Name = "UseDefaultMaterialCheckBox";
			this.UseDefaultMaterialCheckBox.Size = new System.Drawing.Size(208, 20);
			this.UseDefaultMaterialCheckBox.TabIndex = 1;
			this.UseDefaultMaterialCheckBox.Text = "Use Default Material";
			this.UseDefaultMaterialCheckBox.CheckedChanged += new System.EventHandler(this.UseDefaultMaterialCheckBox_CheckedChanged);
			// 
			// UseDefaultTextureMappingCheckBox
			// 
			this.UseDefaultTextureMappingCheckBox.Location = new System.Drawing.Point(15, 6);
			this.UseDefaultTextureMappingCheckBox.Name = "UseDefaultTextureMappingCheckBox";
			this.UseDefaultTextureMappingCheckBox.Size = new System.Drawing.Size(189, 25);
			this.UseDefaultTextureMappingCheckBox.TabIndex = 1;
			this.UseDefaultTextureMappingCheckBox.Text = "Use Default Texture Mapping";
			this.UseDefaultTextureMappingCheckBox.CheckedChanged += new System.EventHandler(this.UseDefaultTextureMappingCheckBox_CheckedChanged);
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(160, 203);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 15;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(242, 203);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 16;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 18);
			this.label1.TabIndex = 2;
			this.label1.Text = "Mapping type:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(15, 67);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(76, 18);
			this.label2.TabIndex = 4;
			this.label2.Text = "Layout:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(15, 94);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(76, 18);
			this.label3.TabIndex = 6;
			this.label3.Text = "X Scale:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 42);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(49, 18);
			this.label5.TabIndex = 2;
			this.label5.Text = "Ambient:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(157, 42);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 18);
			this.label6.TabIndex = 4;
			this.label6.Text = "Diffuse:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(7, 80);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(53, 18);
			this.label7.TabIndex = 6;
			this.label7.Text = "Specular:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(7, 115);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(58, 18);
			this.label8.TabIndex = 11;
			this.label8.Text = "Snininess:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(157, 80);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(53, 18);
			this.label9.TabIndex = 9;
			this.label9.Text = "Emissive:";
			// 
			// MappingTypeComboBox
			// 
			this.MappingTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MappingTypeComboBox.Items.AddRange(new object[] {
																	 "Object Linear",
																	 "Eye Linear",
																	 "Sphere map"});
			this.MappingTypeComboBox.Location = new System.Drawing.Point(99, 36);
			this.MappingTypeComboBox.Name = "MappingTypeComboBox";
			this.MappingTypeComboBox.Size = new System.Drawing.Size(129, 21);
			this.MappingTypeComboBox.TabIndex = 3;
			this.MappingTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.MappingTypeComboBox_SelectedIndexChanged);
			// 
			// LayoutComboBox
			// 
			this.LayoutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LayoutComboBox.Items.AddRange(new object[] {
																"Stretched",
																"Fitted",
																"Centered",
																"Tiled",
																"Stretched To Width",
																"Stretched To Height",
																"Crop Fitted"});
			this.LayoutComboBox.Location = new System.Drawing.Point(99, 64);
			this.LayoutComboBox.Name = "LayoutComboBox";
			this.LayoutComboBox.Size = new System.Drawing.Size(129, 21);
			this.LayoutComboBox.TabIndex = 5;
			// 
			// XScaleNumericUpDown
			// 
			this.XScaleNumericUpDown.DecimalPlaces = 2;
			this.XScaleNumericUpDown.Increment = new System.Decimal(new int[] {
																				  1,
																				  0,
																				  0,
																				  65536});
			this.XScaleNumericUpDown.Location = new System.Drawing.Point(99, 92);
			this.XScaleNumericUpDown.Name = "XScaleNumericUpDown";
			this.XScaleNumericUpDown.Size = new System.Drawing.Size(62, 20);
			this.XScaleNumericUpDown.TabIndex = 7;
			// 
			// YScaleNumericUpDown
			// 
			this.YScaleNumericUpDown.DecimalPlaces = 2;
			this.YScaleNumericUpDown.Increment = new System.Decimal(new int[] {
																				  1,
																				  0,
																				  0,
																				  65536});
			this.YScaleNumericUpDown.Location = new System.Drawing.Point(99, 119);
			this.YScaleNumericUpDown.Name = "YScaleNumericUpDown";
			this.YScaleNumericUpDown.Size = new System.Drawing.Size(62, 20);
			this.YScaleNumericUpDown.TabIndex = 9;
			// 
			// ShininessNumericUpDown
			// 
			this.ShininessNumericUpDown.Location = new System.Drawing.Point(66, 113);
			this.ShininessNumericUpDown.Maximum = new System.Decimal(new int[] {
																				   128,
																				   0,
																				   0,
																				   0});
			this.ShininessNumericUpDown.Name = "ShininessNumericUpDown";
			this.ShininessNumericUpDown.Size = new System.Drawing.Size(62, 20);
			this.ShininessNumericUpDown.TabIndex = 12;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.TextureMappingTabPage);
			this.tabControl1.Controls.Add(this.MaterialTabPage);
			this.tabControl1.Location = new System.Drawing.Point(3, 3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(314, 192);
			this.tabControl1.TabIndex = 0;
			// 
			// TextureMappingTabPage
			// 
			this.TextureMappingTabPage.Controls.Add(this.label3);
			this.TextureMappingTabPage.Controls.Add(this.XScaleNumericUpDown);
			this.TextureMappingTabPage.Controls.Add(this.MappingTypeComboBox);
			this.TextureMappingTabPage.Controls.Add(this.label1);
			this.TextureMappingTabPage.Controls.Add(this.UseDefaultTextureMappingCheckBox);
			this.TextureMappingTabPage.Controls.Add(this.LayoutComboBox);
			this.TextureMappingTabPage.Controls.Add(this.YScaleNumericUpDown);
			this.TextureMappingTabPage.Controls.Add(this.label2);
			this.TextureMappingTabPage.Controls.Add(this.label11);
			this.TextureMappingTabPage.Location = new System.Drawing.Point(4, 22);
			this.TextureMappingTabPage.Name = "TextureMappingTabPage";
			this.TextureMappingTabPage.Size = new System.Drawing.Size(306, 166);
			this.TextureMappingTabPage.TabIndex = 0;
			this.TextureMappingTabPage.Text = "Texture Mapping";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(15, 121);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(76, 18);
			this.label11.TabIndex = 8;
			this.label11.Text = "Y Scale:";
			// 
			// MaterialTabPage
			// 
			this.MaterialTabPage.Controls.Add(this.EmissiveColorButton);
			this.MaterialTabPage.Controls.Add(this.DiffuseColorButton);
			this.MaterialTabPage.Controls.Add(this.SpecularColorButton);
			this.MaterialTabPage.Controls.Add(this.AmbientColorButton);
			this.MaterialTabPage.Controls.Add(this.label5);
			this.MaterialTabPage.Controls.Add(this.UseDefaultMaterialCheckBox);
			this.MaterialTabPage.Controls.Add(this.label7);
			this.MaterialTabPage.Controls.Add(this.label9);
			this.MaterialTabPage.Controls.Add(this.label6);
			this.MaterialTabPage.Controls.Add(this.ShininessNumericUpDown);
			this.MaterialTabPage.Controls.Add(this.label8);
			this.MaterialTabPage.Location = new System.Drawing.Point(4, 22);
			this.MaterialTabPage.Name = "MaterialTabPage";
			this.MaterialTabPage.Size = new System.Drawing.Size(306, 166);
			this.MaterialTabPage.TabIndex = 1;
			this.MaterialTabPage.Text = "Material";
			// 
			// EmissiveColorButton
			// 
			this.EmissiveColorButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
			this.EmissiveColorButton.DrawImageBoundRect = true;
			this.EmissiveColorButton.Location = new System.Drawing.Point(215, 75);
			this.EmissiveColorButton.Name = "EmissiveColorButton";
			this.EmissiveColorButton.TabIndex = 10;
			// 
			// DiffuseColorButton
			// 
			this.DiffuseColorButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
			this.DiffuseColorButton.DrawImageBoundRect = true;
			this.DiffuseColorButton.Location = new System.Drawing.Point(215, 37);
			this.DiffuseColorButton.Name = "DiffuseColorButton";
			this.DiffuseColorButton.TabIndex = 5;
			// 
			// SpecularColorButton
			// 
			this.SpecularColorButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
			this.SpecularColorButton.DrawImageBoundRect = true;
			this.SpecularColorButton.Location = new System.Drawing.Point(66, 75);
			this.SpecularColorButton.Name = "SpecularColorButton";
			this.SpecularColorButton.TabIndex = 7;
			// 
			// AmbientColorButton
			// 
			this.AmbientColorButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
			this.AmbientColorButton.DrawImageBoundRect = true;
			this.AmbientColorButton.Location = new System.Drawing.Point(66, 37);
			this.AmbientColorButton.Name = "AmbientColorButton";
			this.AmbientColorButton.TabIndex = 3;
			// 
			// AdvancedFillEffectPropsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 231);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AdvancedFillEffectPropsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Advanced fill effect properties";
			this.Load += new System.EventHandler(this.AdvancedFillEffectPropsForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.XScaleNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.YScaleNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShininessNumericUpDown)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.TextureMappingTabPage.ResumeLayout(false);
			this.MaterialTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Checked means the default mapper is used, so the four mapping editors are disabled.
		/// </summary>
		private void UseDefaultTextureMappingCheckBox_CheckedChanged (object sender, System.EventArgs e)
		{
			bool bEnable = ( ! UseDefaultTextureMappingCheckBox.Checked );
			this.MappingTypeComboBox.Enabled = bEnable;
			this.LayoutComboBox.Enabled      = bEnable;
			this.XScaleNumericUpDown.Enabled = bEnable;
			this.YScaleNumericUpDown.Enabled = bEnable;
			
			// When the editors are re-enabled, the layout list must follow the mapping type again;
			// without this call it would stay enabled even with Eye Linear or Sphere map selected.
			if ( ! UseDefaultTextureMappingCheckBox.Checked )
				MappingTypeComboBox_SelectedIndexChanged( null, null );
		}

		/// <summary>
		/// Material counterpart of the texture handler; no control here depends on another, so
		/// nothing else needs re-evaluating.
		/// </summary>
		private void UseDefaultMaterialCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			bool bEnable = ( ! UseDefaultMaterialCheckBox.Checked );
			this.AmbientColorButton.Enabled   = bEnable;
			this.DiffuseColorButton.Enabled   = bEnable;
			this.SpecularColorButton.Enabled  = bEnable;
			this.EmissiveColorButton.Enabled  = bEnable;
			this.ShininessNumericUpDown.Enabled = bEnable;
		}

		/// <summary>
		/// The combo indices are cast directly from the enum values, so the item order in
		/// InitializeComponent must match the MapMode and MapLayout enum order.
		/// </summary>
		private void AdvancedFillEffectPropsForm_Load (object sender, System.EventArgs e)
		{
			UseDefaultTextureMappingCheckBox.Checked = m_FETypeDependentState.m_bUseDefaultTextureMapper;
			UseDefaultMaterialCheckBox.Checked       = m_FETypeDependentState.m_bUseDefaultMaterial;
			MappingTypeComboBox.SelectedIndex = (int)m_FETypeDependentState.m_Mapping.MapMode;
			LayoutComboBox.SelectedIndex      = (int)m_FETypeDependentState.m_Mapping.MapLayout;
			// NumericUpDown throws if Value falls outside Minimum..Maximum. The scale boxes keep
			// the default range of 0 to 100, and shininess allows 0 to 128.
			XScaleNumericUpDown.Value = (decimal)m_FETypeDependentState.m_Mapping.HorizontalScale;
			YScaleNumericUpDown.Value = (decimal)m_FETypeDependentState.m_Mapping.VerticalScale;
			ShininessNumericUpDown.Value = (decimal)m_FETypeDependentState.m_Material.Shininess;
			this.AmbientColorButton.Color  = m_FETypeDependentState.m_Material.Ambient.Color;
			this.DiffuseColorButton.Color  = m_FETypeDependentState.m_Material.Diffuse.Color;
			this.SpecularColorButton.Color = m_FETypeDependentState.m_Material.Specular.Color;
			this.EmissiveColorButton.Color = m_FETypeDependentState.m_Material.Emissive.Color;
			// Setting Checked raises CheckedChanged only when the value actually changes, and
			// setting MappingTypeComboBox.SelectedIndex may re-enable the layout list. These
			// explicit calls, made last, restore the correct enabled states in every case.
			this.UseDefaultTextureMappingCheckBox_CheckedChanged( null, null );
			this.UseDefaultMaterialCheckBox_CheckedChanged( null, null );
		}

		/// <summary>
		/// All values are saved even when a default box is checked, so edits made before ticking it
		/// are kept alongside the flag.
		/// </summary>
		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			m_FETypeDependentState.m_bUseDefaultTextureMapper = UseDefaultTextureMappingCheckBox.Checked;
			m_FETypeDependentState.m_bUseDefaultMaterial      = UseDefaultMaterialCheckBox.Checked;
			// This is the reverse of the Load casts, turning the list position back into the enum
			// value; for example, Eye Linear at index 1 becomes MapMode value 1.
			m_FETypeDependentState.m_Mapping.MapMode = (Xceed.Chart.GraphicsCore.MapMode)this.MappingTypeComboBox.SelectedIndex;
			m_FETypeDependentState.m_Mapping.MapLayout = (Xceed.Chart.GraphicsCore.MapLayout)this.LayoutComboBox.SelectedIndex;
			m_FETypeDependentState.m_Mapping.HorizontalScale = (float)this.XScaleNumericUpDown.Value;
			m_FETypeDependentState.m_Mapping.VerticalScale = (float)this.YScaleNumericUpDown.Value;
			m_FETypeDependentState.m_Material.Shininess = (float)this.ShininessNumericUpDown.Value;
			m_FETypeDependentState.m_Material.Ambient.Color = this.AmbientColorButton.Color;
			m_FETypeDependentState.m_Material.Diffuse.Color = this.DiffuseColorButton.Color;
			m_FETypeDependentState.m_Material.Specular.Color = this.SpecularColorButton.Color;
			m_FETypeDependentState.m_Material.Emissive.Color = this.EmissiveColorButton.Color;
			// Setting DialogResult ends ShowDialog and returns the result to the caller.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void MappingTypeComboBox_SelectedIndexChanged (object sender, System.EventArgs e)
		{
			// Only index 0, Object Linear, uses the layout setting, so for example index 2, Sphere
			// map, disables the layout list.
			this.LayoutComboBox.Enabled = ( this.MappingTypeComboBox.SelectedIndex == 0 );
		}
		#endregion
	}
}
