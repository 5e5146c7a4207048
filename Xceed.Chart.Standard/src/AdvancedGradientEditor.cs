/*
 * Provides a fixed-size dialog for editing an advanced gradient: an embedded AGEditorUC shows the
 * preview and holds the active point, while side controls edit that point's color, shape, angle,
 * X, Y and intensity. The caller sets AdvancedGradientDescription, and usually Alias and
 * StoreInGallery, before showing the form. Load then sizes the point-index box and loads the
 * active point into the controls. Edits to any point control go through UpdatePreview, which
 * writes all of them into the active point and redraws. Changes of the selected point, from the
 * index box or the editor control's GradientChanged event, go the other way through
 * UpdateAPControls(false), and m_bUpdatingPointControls stops that loading path from feeding back
 * into the saving one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// After ShowDialog returns, Alias and StoreInGallery hold the user's entries only when
	/// DialogResult is OK.
	/// </summary>
	internal class AdvancedGradientEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox PointPropertiesGroupBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox PointStyleComboBox;
		private System.Windows.Forms.GroupBox CurrentPointGroupBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown PointAngleNumericUpDown;
		private System.Windows.Forms.NumericUpDown PointXNumericUpDown;
		private System.Windows.Forms.NumericUpDown PointYNumericUpDown;
		private Xceed.Chart.GraphicsCore.AdvancedGradientFill m_AdvancedGradientDescription;
		/// <summary>
		/// Draws the preview and owns the active point, its index and the Add and Delete operations
		/// that this form calls.
		/// </summary>
		private AGEditorUC nAGEditorUC;
		/// <summary>
		/// Shows the active point's index. Load, Add and Delete keep its range at 0 to Count - 1,
		/// and 0 to 0 when there are no points.
		/// </summary>
		private System.Windows.Forms.NumericUpDown CurrrentPointNumericUpDown;
		private System.Windows.Forms.NumericUpDown IntensityNumericUpDown;
		/// <summary>
		/// Set while UpdateAPControls is copying between the point and the controls.
		/// </summary>
		private bool m_bUpdatingPointControls;
		private System.Windows.Forms.TextBox AliasTextBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox StoreInGalleryCheckBox;
		private string m_sAlias;
		private ColorButton nBackgroundColorButton;
		private ColorButton nPointColorButton;
		private bool m_bStoreInGallery;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public AdvancedGradientEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_bUpdatingPointControls = false;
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

		
		public string Alias
		{
			get
			{
				return m_sAlias;
			}
			set
			{
				m_sAlias = value;
			}
		}

		public bool StoreInGallery
		{
			get
			{
				return m_bStoreInGallery;
			}
			set
			{
				m_bStoreInGallery = value;
			}
		}

		/// <summary>
		/// Must be non-null before the form loads, since Load and the Delete, Add and background
		/// color handlers all read the editor control's copy without a null check.
		/// </summary>
		public Xceed.Chart.GraphicsCore.AdvancedGradientFill AdvancedGradientDescription
		{
			get
			{
				return m_AdvancedGradientDescription;
			}
			set
			{
				m_AdvancedGradientDescription = value;
				// The editor control receives the same object. Set this before the form loads,
				// because Load reads its Points.
				nAGEditorUC.AdvancedGradientDescription = m_AdvancedGradientDescription;
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdvancedGradientEditor));
			this.ButtonOK = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.nBackgroundColorButton = new Xceed.Chart.Standard.ColorButton();
			this.nAGEditorUC = new Xceed.Chart.Standard.AGEditorUC();
			this.label8 = new System.Windows.Forms.Label();
			this.PointPropertiesGroupBox = new System.Windows.Forms.GroupBox();
			this.nPointColorButton = new Xceed.Chart.Standard.ColorButton();
			this.IntensityNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.PointYNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.PointXNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.PointAngleNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.PointStyleComboBox = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.CurrentPointGroupBox = new System.Windows.Forms.GroupBox();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.AddButton = new System.Windows.Forms.Button();
			this.CurrrentPointNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.AliasTextBox = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.StoreInGalleryCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.PointPropertiesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.IntensityNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PointYNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PointXNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PointAngleNumericUpDown)).BeginInit();
			this.CurrentPointGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CurrrentPointNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(286, 327);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 0;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(367, 327);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 1;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.nBackgroundColorButton);
			this.groupBox1.Controls.Add(this.nAGEditorUC);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Location = new System.Drawing.Point(5, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(253, 287);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Preview";
			// 
			// nBackgroundColorButton
			// 
			this.nBackgroundColorButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
			this.nBackgroundColorButton.DrawImageBoundRect = true;
			this.nBackgroundColorButton.Location = new System.Drawing.Point(160, 257);
			this.nBackgroundColorButton.Name = "nBackgroundColorButton";
			this.nBackgroundColorButton.TabIndex = 6;
			this.nBackgroundColorButton.ColorChanged += new System.EventHandler(this.nBackgroundColorButton_ColorChanged);
			// 
			// nAGEditorUC
			// 
			this.nAGEditorUC.ActivePointIndex = 0;
			this.nAGEditorUC.AdvancedGradientDescription = null;
			this.nAGEditorUC.Location = new System.Drawing.Point(11, 17);
			this.nAGEditorUC.Name = "nAGEditorUC";
			this.nAGEditorUC.Size = new System.Drawing.Size(234, 229);
			this.nAGEditorUC.TabIndex = 5;
			this.nAGEditorUC.GradientChanged += new System.EventHandler(this.nAGEditorUC_GradientChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(53, 262);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(95, 18);
			this.label8.TabIndex = 4;
			this.label8.Text = "Background color:";
			// 
			// PointPropertiesGroupBox
			// 
			this.PointPropertiesGroupBox.Controls.Add(this.nPointColorButton);
			this.PointPropertiesGroupBox.Controls.Add(this.IntensityNumericUpDown);
			this.PointPropertiesGroupBox.Controls.Add(this.PointYNumericUpDown);
			this.PointPropertiesGroupBox.Controls.Add(this.PointXNumericUpDown);
			this.PointPropertiesGroupBox.Controls.Add(this.PointAngleNumericUpDown);
			this.PointPropertiesGroupBox.Controls.Add(this.PointStyleComboBox);
			this.PointPropertiesGroupBox.Controls.Add(this.label6);
			this.PointPropertiesGroupBox.Controls.Add(this.label5);
			this.PointPropertiesGroupBox.Controls.Add(this.label4);
			this.PointPropertiesGroupBox.Controls.Add(this.label3);
			this.PointPropertiesGroupBox.Controls.Add(this.label2);
			this.PointPropertiesGroupBox.Controls.Add(this.label1);
			this.PointPropertiesGroupBox.Location = new System.Drawing.Point(267, 7);
			this.PointPropertiesGroupBox.Name = "PointPropertiesGroupBox";
			this.PointPropertiesGroupBox.Size = new System.Drawing.Size(175, 195);
			this.PointPropertiesGroupBox.TabIndex = 4;
			this.PointPropertiesGroupBox.TabStop = false;
			this.PointPropertiesGroupBox.Text = "Point properties";
			// 
			// nPointColorButton
			// 
			this.nPointColorButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.Arrow;
			this.nPointColorButton.DrawImageBoundRect = true;
			this.nPointColorButton.Location = new System.Drawing.Point(90, 20);
			this.nPointColorButton.Name = "nPointColorButton";
			this.nPointColorButton.TabIndex = 12;
			this.nPointColorButton.ColorChanged += new System.EventHandler(this.nPointColorButton_ColorChanged);
			// 
			// IntensityNumericUpDown
			// 
			this.IntensityNumericUpDown.Location = new System.Drawing.Point(90, 160);
			this.IntensityNumericUpDown.Name = "IntensityNumericUpDown";
			this.IntensityNumericUpDown.Size = new System.Drawing.Size(58, 20);
			this.IntensityNumericUpDown.TabIndex = 11;
			this.IntensityNumericUpDown.ValueChanged += new System.EventHandler(this.IntensityNumericUpDown_ValueChanged);
			// 
			// PointYNumericUpDown
			// 
			this.PointYNumericUpDown.Location = new System.Drawing.Point(90, 133);
			this.PointYNumericUpDown.Name = "PointYNumericUpDown";
			this.PointYNumericUpDown.Size = new System.Drawing.Size(58, 20);
			this.PointYNumericUpDown.TabIndex = 10;
			this.PointYNumericUpDown.ValueChanged += new System.EventHandler(this.PointYNumericUpDown_ValueChanged);
			// 
			// PointXNumericUpDown
			// 
			this.PointXNumericUpDown.Location = new System.Drawing.Point(90, 104);
			this.PointXNumericUpDown.Name = "PointXNumericUpDown";
			this.PointXNumericUpDown.Size = new System.Drawing.Size(58, 20);
			this.PointXNumericUpDown.TabIndex = 9;
			this.PointXNumericUpDown.ValueChanged += new System.EventHandler(this.PointXNumericUpDown_ValueChanged);
			// 
			// PointAngleNumericUpDown
			// 
			this.PointAngleNumericUpDown.Location = new System.Drawing.Point(90, 77);
			this.PointAngleNumericUpDown.Maximum = new System.Decimal(new int[] {
																				    360,
																				    0,
																				    0,
																				    0});
			this.PointAngleNumericUpDown.Name = "PointAngleNumericUpDown";
			this.PointAngleNumericUpDown.Size = new System.Drawing.Size(58, 20);
			this.PointAngleNumericUpDown.TabIndex = 8;
			this.PointAngleNumericUpDown.ValueChanged += new System.EventHandler(this.PointAngleNumericUpDown_ValueChanged);
			// 
			// PointStyleComboBox
			// 
			this.PointStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PointStyleComboBox.Items.AddRange(new object[] {
																	"Circle",
																	"Rectangle",
																	"Line"});
			this.PointStyleComboBox.Location = new System.Drawing.Point(90, 49);
			this.PointStyleComboBox.Name = "PointStyleComboBox";
			this.PointStyleComboBox.Size = new System.Drawing.Size(75, 21);
			this.PointStyleComboBox.TabIndex = 7;
			this.PointStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.PointStyleComboBox_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(9, 162);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(62, 16);
			this.label6.TabIndex = 5;
			this.label6.Text = "Intensity:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(9, 135);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(62, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Y:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(9, 108);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(62, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "X:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(9, 81);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(62, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Angle:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Style:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Color:";
			// 
			// CurrentPointGroupBox
			// 
			this.CurrentPointGroupBox.Controls.Add(this.DeleteButton);
			this.CurrentPointGroupBox.Controls.Add(this.AddButton);
			this.CurrentPointGroupBox.Controls.Add(this.CurrrentPointNumericUpDown);
			this.CurrentPointGroupBox.Controls.Add(this.label7);
			this.CurrentPointGroupBox.Location = new System.Drawing.Point(267, 210);
			this.CurrentPointGroupBox.Name = "CurrentPointGroupBox";
			this.CurrentPointGroupBox.Size = new System.Drawing.Size(175, 83);
			this.CurrentPointGroupBox.TabIndex = 5;
			this.CurrentPointGroupBox.TabStop = false;
			this.CurrentPointGroupBox.Text = "Current point";
			// 
			// DeleteButton
			// 
			this.DeleteButton.Location = new System.Drawing.Point(92, 50);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.TabIndex = 3;
			this.DeleteButton.Text = "Delete";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// AddButton
			// 
			this.AddButton.Location = new System.Drawing.Point(11, 50);
			this.AddButton.Name = "AddButton";
			this.AddButton.TabIndex = 2;
			this.AddButton.Text = "Add";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// CurrrentPointNumericUpDown
			// 
			this.CurrrentPointNumericUpDown.Location = new System.Drawing.Point(90, 16);
			this.CurrrentPointNumericUpDown.Name = "CurrrentPointNumericUpDown";
			this.CurrrentPointNumericUpDown.Size = new System.Drawing.Size(58, 20);
			this.CurrrentPointNumericUpDown.TabIndex = 1;
			this.CurrrentPointNumericUpDown.ValueChanged += new System.EventHandler(this.CurrrentPointNumericUpDown_ValueChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(9, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(77, 23);
			this.label7.TabIndex = 0;
			this.label7.Text = "Current point:";
			// 
			// AliasTextBox
			// 
			this.AliasTextBox.Location = new System.Drawing.Point(50, 305);
			this.AliasTextBox.Name = "AliasTextBox";
			this.AliasTextBox.Size = new System.Drawing.Size(206, 20);
			this.AliasTextBox.TabIndex = 6;
			this.AliasTextBox.Text = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(10, 306);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(41, 18);
			this.label9.TabIndex = 7;
			this.label9.Text = "Alias:";
			// 
			// StoreInGalleryCheckBox
			// 
			this.StoreInGalleryCheckBox.Location = new System.Drawing.Point(50, 328);
			this.StoreInGalleryCheckBox.Name = "StoreInGalleryCheckBox";
			this.StoreInGalleryCheckBox.Size = new System.Drawing.Size(104, 21);
			this.StoreInGalleryCheckBox.TabIndex = 8;
			this.StoreInGalleryCheckBox.Text = "Store in gallery";
			// 
			// AdvancedGradientEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(452, 355);
			this.Controls.Add(this.StoreInGalleryCheckBox);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.AliasTextBox);
			this.Controls.Add(this.CurrentPointGroupBox);
			this.Controls.Add(this.PointPropertiesGroupBox);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AdvancedGradientEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Advanced Gradient Editor";
			this.Load += new System.EventHandler(this.AdvancedGradientEditor_Load);
			this.groupBox1.ResumeLayout(false);
			this.PointPropertiesGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.IntensityNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PointYNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PointXNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PointAngleNumericUpDown)).EndInit();
			this.CurrentPointGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CurrrentPointNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Moves values between the active point and the point controls: true writes the controls
		/// into the point, false loads the point into the controls. While loading, each control's
		/// ValueChanged handler calls back in; the flag makes those nested calls return at once, so
		/// half-loaded controls are never written back into the point.
		/// </summary>
		private void UpdateAPControls(bool bSaveAndValidate)
		{
			// A nested call made during a load returns here before touching enablement, so the
			// outer call's settings stand.
			if(m_bUpdatingPointControls)
				return;

			bool bEnabled;
			AdvancedGradientPoint oAP = nAGEditorUC.ActivePoint;
			// With no active point, all six point controls are disabled and nothing is copied in
			// either direction.
			bEnabled = (oAP != null);

			nPointColorButton.Enabled = bEnabled;
			PointStyleComboBox.Enabled = bEnabled;
			PointAngleNumericUpDown.Enabled = bEnabled;
			PointXNumericUpDown.Enabled = bEnabled;
			PointYNumericUpDown.Enabled = bEnabled;
			IntensityNumericUpDown.Enabled = bEnabled;

			if(!bEnabled)
				return;

			m_bUpdatingPointControls = true;

			if(bSaveAndValidate)
			{
				oAP.Color = nPointColorButton.Color;
				// The combo items are Circle, Rectangle and Line, in that order, so the index is
				// cast straight to AGPointShape; the item order must match the enum.
				oAP.Shape = (AGPointShape)PointStyleComboBox.SelectedIndex;
				oAP.Angle = (float)PointAngleNumericUpDown.Value;
				// The (int) cast drops any fraction, so 12.7 becomes 12. The angle above keeps its
				// fraction.
				oAP.X = (float)(int)PointXNumericUpDown.Value;
				oAP.Y = (float)(int)PointYNumericUpDown.Value;
				oAP.Intensity = (float)(int)IntensityNumericUpDown.Value;
			}
			else
			{
				nPointColorButton.Color = oAP.Color;
				// This is the reverse of the index-to-shape cast used when saving, so both depend
				// on the same item order.
				PointStyleComboBox.SelectedIndex = (int)oAP.Shape;
				PointAngleNumericUpDown.Value = (decimal)oAP.Angle;
				// The point values must lie within each control's Minimum and Maximum, or setting
				// Value throws. The angle allows 0 to 360.
				PointXNumericUpDown.Value = (decimal)oAP.X;
				PointYNumericUpDown.Value = (decimal)oAP.Y;
				IntensityNumericUpDown.Value = (decimal)oAP.Intensity;
			}

			m_bUpdatingPointControls = false;
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
            // The box is kept equal to the editor control's active index, so this names the point
            // the user sees selected.
            int nCurrentpointIndex = (int)CurrrentPointNumericUpDown.Value;

			nAGEditorUC.DeletePoint(nCurrentpointIndex);

			if(nAGEditorUC.AdvancedGradientDescription.Points.Count > 0)
			{
				// Value is set while the old, larger Maximum still holds, and only then is Maximum
				// lowered. Changing Value also fires the index handler, which reselects the point.
				CurrrentPointNumericUpDown.Value     = nAGEditorUC.ActivePointIndex;
				CurrrentPointNumericUpDown.Maximum = nAGEditorUC.AdvancedGradientDescription.Points.Count - 1;
			}
			else
			{
				CurrrentPointNumericUpDown.Value = 0;
				CurrrentPointNumericUpDown.Maximum = 0;
			}

			// Reloads the point controls for whichever point is now active, or disables them if
			// none is.
			UpdateAPControls(false);

			if(nAGEditorUC.AdvancedGradientDescription.Points.Count == 0)
			{
				DeleteButton.Enabled = false;
				CurrrentPointNumericUpDown.Enabled = false;
			}

			CurrrentPointNumericUpDown.Minimum = 0;
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			// The new point becomes the active one, which is why its index is copied into the box
			// below.
			nAGEditorUC.AddPoint();

			// Maximum is raised first so the new point's index is within range when Value is set.
			CurrrentPointNumericUpDown.Maximum = nAGEditorUC.AdvancedGradientDescription.Points.Count - 1;
			CurrrentPointNumericUpDown.Minimum = 0;
			CurrrentPointNumericUpDown.Value = nAGEditorUC.ActivePointIndex;

			// Re-enables what Load or Delete disabled when the point count had reached zero.
			DeleteButton.Enabled = true;
			CurrrentPointNumericUpDown.Enabled = true;
			// If the new index equals the box's current value, no ValueChanged fires, so this call
			// is what loads the controls. An example is the first point added while the box
			// already shows 0.
			UpdateAPControls(false);
		}

		private void PointStyleComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Like the color, angle and X and Y handlers below, this saves every point control
			// into the active point, not just the one that changed, and then redraws.
			UpdatePreview();
		}

		private void nBackgroundColorButton_ColorChanged(object sender, System.EventArgs e)
		{
			// The background color belongs to the whole gradient, so it is written to the
			// description directly rather than through the point controls.
			nAGEditorUC.AdvancedGradientDescription.BackgroundColor = nBackgroundColorButton.Color;
			UpdatePreview();
		}	

		private void nPointColorButton_ColorChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void PointAngleNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void PointXNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void PointYNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void AdvancedGradientEditor_Load(object sender, System.EventArgs e)
		{
			// Selects the last point, or -1 when the gradient has no points. In that case Maximum
			// becomes -1, then Minimum 0 pushes it back to 0, leaving a range of 0 to 0.
			nAGEditorUC.ActivePointIndex = nAGEditorUC.AdvancedGradientDescription.Points.Count - 1;;
			// Must come before any Value is set, because Value has to lie within the current
			// Minimum and Maximum.
			CurrrentPointNumericUpDown.Maximum = nAGEditorUC.AdvancedGradientDescription.Points.Count - 1;
			CurrrentPointNumericUpDown.Minimum = 0;

			// The box names the selected point, as after Add, so Delete removes the point shown.
			if(nAGEditorUC.AdvancedGradientDescription.Points.Count > 0)
				CurrrentPointNumericUpDown.Value = nAGEditorUC.ActivePointIndex;

			UpdateAPControls(false);

			// With no points there is nothing to delete or select (Minimum 0 has set the index to 0).
			if(nAGEditorUC.AdvancedGradientDescription.Points.Count == 0)
			{
				DeleteButton.Enabled = false;
				CurrrentPointNumericUpDown.Enabled = false;
			}
			
			 nBackgroundColorButton.Color = nAGEditorUC.AdvancedGradientDescription.BackgroundColor;
			// Writes the just-loaded controls back into the active point and draws the first
			// preview.
			UpdatePreview();

			// Alias and StoreInGallery are loaded into the controls here, so they must be set
			// before the dialog is shown.
			StoreInGalleryCheckBox.Checked = m_bStoreInGallery;
            AliasTextBox.Text = m_sAlias;
        }
		
		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			// These are copied back only on OK; Cancel leaves both properties unchanged.
			m_bStoreInGallery = StoreInGalleryCheckBox.Checked;
			m_sAlias = AliasTextBox.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;			
			this.Close();
		}

		private void IntensityNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// Unlike the other point handlers, this writes the active point itself and is not
			// guarded by the loading flag. A loaded intensity such as 40.6 can therefore be stored
			// back as 40.
			nAGEditorUC.ActivePoint.Intensity = (float)(int)IntensityNumericUpDown.Value;
			UpdatePreview();
		}

		private void nAGEditorUC_GradientChanged(object sender, System.EventArgs e)
		{
			// Keeps the index box in step when the editor control changes the active point.
			CurrrentPointNumericUpDown.Value = nAGEditorUC.ActivePointIndex;		
			UpdateAPControls(false);
		}

		private void CurrrentPointNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// The box's range keeps this index between 0 and the last point.
			nAGEditorUC.ActivePointIndex = (int)CurrrentPointNumericUpDown.Value;
			UpdateAPControls(false);
		}


		/// <summary>
		/// Saves the controls into the active point, then redraws. The flag is still set only when
		/// this runs nested inside a load, so the redraw is skipped until loading is done.
		/// </summary>
		private void UpdatePreview()
		{
			UpdateAPControls(true);

			if(!m_bUpdatingPointControls)
			{			
				nAGEditorUC.UpdatePreview();
			}
		}
	}
}
