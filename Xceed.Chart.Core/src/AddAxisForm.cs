/*
 * A fixed-size dialog with OK and Cancel where the user picks a vertical or horizontal orientation
 * and then one of three positions that depend on it. The two combo boxes are internal, so the code
 * that shows the dialog can read their selected indices once it closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Asks for the orientation and predefined position of a new custom axis. The item order of
	/// both combo boxes is the one AxisCollectionForm.OnAddButtonClicked reads.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class AddAxisForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Label OrientationLabel;
		private System.Windows.Forms.Label PositionLabel;
		internal System.Windows.Forms.ComboBox OrientationComboBox;
		internal System.Windows.Forms.ComboBox PositionComboBox;

		public AddAxisForm()
		{
			InitializeComponent();

			OrientationComboBox.Items.Add("Vertical");
			OrientationComboBox.Items.Add("Horizontal");
			// Setting the index raises SelectedIndexChanged, which fills PositionComboBox; this
			// works because InitializeComponent has already attached the handler.
			OrientationComboBox.SelectedIndex = 0;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.OrientationLabel = new System.Windows.Forms.Label();
			this.PositionLabel = new System.Windows.Forms.Label();
			this.OrientationComboBox = new System.Windows.Forms.ComboBox();
			this.PositionComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(142, 112);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 5;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(60, 112);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 4;
			this.ButtonOK.Text = "OK";
			this.OrientationLabel.Location = new System.Drawing.Point(9, 8);
			this.OrientationLabel.Name = "OrientationLabel";
			this.OrientationLabel.Size = new System.Drawing.Size(200, 16);
			this.OrientationLabel.TabIndex = 0;
			this.OrientationLabel.Text = "Orientation:";
			this.OrientationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.OrientationComboBox.Location = new System.Drawing.Point(9, 26);
			this.OrientationComboBox.Name = "OrientationComboBox";
			this.OrientationComboBox.Size = new System.Drawing.Size(208, 21);
			this.OrientationComboBox.TabIndex = 1;
			this.OrientationComboBox.SelectedIndexChanged += new System.EventHandler(this.OrientationComboBox_SelectedIndexChanged);
			this.PositionLabel.Location = new System.Drawing.Point(9, 56);
			this.PositionLabel.Name = "PositionLabel";
			this.PositionLabel.Size = new System.Drawing.Size(200, 16);
			this.PositionLabel.TabIndex = 2;
			this.PositionLabel.Text = "Position:";
			this.PositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PositionComboBox.Location = new System.Drawing.Point(9, 74);
			this.PositionComboBox.Name = "PositionComboBox";
			this.PositionComboBox.Size = new System.Drawing.Size(208, 21);
			this.PositionComboBox.TabIndex = 3;
			this.AcceptButton = this.ButtonOK;
			this.CancelButton = this.ButtonCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(226, 143);
			this.Controls.Add(this.OrientationLabel);
			this.Controls.Add(this.OrientationComboBox);
			this.Controls.Add(this.PositionLabel);
			this.Controls.Add(this.PositionComboBox);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.ButtonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddAxisForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Custom Axis";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The positions offered follow the orientation.
		/// </summary>
		private void OrientationComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PositionComboBox.Items.Clear();

			// Index 1 is "Horizontal", the second item added in the constructor, and any other
			// index, including -1, gets the vertical positions.
			if (OrientationComboBox.SelectedIndex == 1)
			{
				PositionComboBox.Items.Add("Front Bottom");
				PositionComboBox.Items.Add("Front Top");
				PositionComboBox.Items.Add("Back Top");
			}
			else
			{
				PositionComboBox.Items.Add("Front Left");
				PositionComboBox.Items.Add("Front Right");
				PositionComboBox.Items.Add("Back Right");
			}

			// The list always holds three items, so a position is always selected after each
			// orientation change.
			PositionComboBox.SelectedIndex = 0;
		}
	}
}
