/*
 * Shows a fixed-size dialog where the user picks one chart series type from a single-select list.
 * On load it builds one full-width column, fills the list with fourteen named types and selects
 * the first. Each type uses the image at the same position in the resource image list. Every
 * selection change copies the selected list position into m_nNewSeriesIndex, which is -1 when
 * nothing is selected, so the field holds a position and not a name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class AddSeriesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ImageList SeriesImageList;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView NewSeriesTypeView;

		/// <summary>
		/// Zero-based position of the chosen type in the list, so Bar is 0 and HighLow is 13;
		/// reordering the Items.Add calls changes which number means which type.
		/// </summary>
		public int m_nNewSeriesIndex;

		public AddSeriesForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// SeriesImageList was created with components as its container, so disposing
				// components also releases the images.
				if(components != null)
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
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddSeriesForm));
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SeriesImageList = new System.Windows.Forms.ImageList(this.components);
			this.NewSeriesTypeView = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(215, 307);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 1;
			this.ButtonCancel.Text = "Cancel";
			// 
			// ButtonOK
			// 
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(133, 307);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 2;
			this.ButtonOK.Text = "OK";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(141, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Select New Series Type:";
			// 
			// SeriesImageList
			// 
			this.SeriesImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.SeriesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SeriesImageList.ImageStream")));
			this.SeriesImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// NewSeriesTypeView
			// 
			this.NewSeriesTypeView.FullRowSelect = true;
			this.NewSeriesTypeView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.NewSeriesTypeView.HideSelection = false;
			this.NewSeriesTypeView.Location = new System.Drawing.Point(9, 26);
			this.NewSeriesTypeView.MultiSelect = false;
			this.NewSeriesTypeView.Name = "NewSeriesTypeView";
			this.NewSeriesTypeView.Size = new System.Drawing.Size(281, 273);
			this.NewSeriesTypeView.SmallImageList = this.SeriesImageList;
			this.NewSeriesTypeView.TabIndex = 4;
			this.NewSeriesTypeView.View = System.Windows.Forms.View.Details;
			this.NewSeriesTypeView.SelectedIndexChanged += new System.EventHandler(this.NewSeriesTypeView_SelectedIndexChanged);
			// 
			// AddSeriesForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(298, 335);
			this.Controls.Add(this.NewSeriesTypeView);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.ButtonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.Name = "AddSeriesForm";
			this.Text = "Add Series";
			this.Load += new System.EventHandler(this.AddSeriesForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void AddSeriesForm_Load(object sender, System.EventArgs e) 
		{
            try
            {
                ColumnHeader Column = new ColumnHeader();

                Column.Width = NewSeriesTypeView.Width - 4;
                NewSeriesTypeView.Columns.Add(Column);

                m_nNewSeriesIndex = 0;

                NewSeriesTypeView.SmallImageList = this.SeriesImageList;
                // The second argument is the image index, kept equal to the item's position so
                // each row shows its own icon from SeriesImageList.
                NewSeriesTypeView.Items.Add(new ListViewItem("Bar", 0));
                NewSeriesTypeView.Items.Add(new ListViewItem("Line", 1));
                NewSeriesTypeView.Items.Add(new ListViewItem("Area", 2));
                NewSeriesTypeView.Items.Add(new ListViewItem("Pie", 3));
                NewSeriesTypeView.Items.Add(new ListViewItem("Point", 4));
                NewSeriesTypeView.Items.Add(new ListViewItem("Bubble", 5));
                NewSeriesTypeView.Items.Add(new ListViewItem("Stock", 6));
                NewSeriesTypeView.Items.Add(new ListViewItem("Float Bar", 7));
                NewSeriesTypeView.Items.Add(new ListViewItem("Grid Surface", 8));
                NewSeriesTypeView.Items.Add(new ListViewItem("Mesh Surface", 9));
                NewSeriesTypeView.Items.Add(new ListViewItem("Radar", 10));
                NewSeriesTypeView.Items.Add(new ListViewItem("Polar", 11));
                NewSeriesTypeView.Items.Add(new ListViewItem("Shape", 12));
                NewSeriesTypeView.Items.Add(new ListViewItem("HighLow", 13));
                // Selecting the first item raises SelectedIndexChanged, which stores 0 in
                // m_nNewSeriesIndex, the same value set above.
                NewSeriesTypeView.Items[0].Selected = true;
            }
            catch (Exception ex)
            {
                // Any failure while filling the list is reported in a message box, and the dialog
                // still opens, possibly with fewer items.
                MessageBox.Show(ex.Message);
            }
		}

		private void NewSeriesTypeView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With MultiSelect off, at most one index is selected; moving from one item to another
			// can fire this once with no selection (giving -1) and again with the new index.
			if( NewSeriesTypeView.SelectedIndices.Count == 0 )
				m_nNewSeriesIndex = -1;
			else m_nNewSeriesIndex = NewSeriesTypeView.SelectedIndices[0];
		}

		// end of class
	}
}
