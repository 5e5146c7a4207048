/*
 * A modal dialog for picking one of four image filter kinds from a single-select list. On load it
 * adds one column and the four rows, then selects the first row. OK stores the chosen row,
 * converted to ImageFilterType, in the public field. The caller reads that field once the dialog
 * closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
[System.ComponentModel.ToolboxItem(false)]
public class AddFilterForm : System.Windows.Forms.Form
{
	/// <summary>
	/// Holds the choice for the caller; it is only written when OK is clicked with a row selected.
	/// </summary>
	public Xceed.Chart.GraphicsCore.ImageFilterType m_nSelectedFilter;
  private System.Windows.Forms.Button ButtonOK;
  private System.Windows.Forms.Label label1;
  private System.Windows.Forms.Button ButtonCancel;
  private System.Windows.Forms.ListView NewFilterTypeView;
  private System.Windows.Forms.ImageList FilterImageList;
  private System.ComponentModel.IContainer components;

  public AddFilterForm()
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
    this.components = new System.ComponentModel.Container();
    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Xceed.Chart.Standard.AddFilterForm));
    this.ButtonOK = new System.Windows.Forms.Button();
    this.NewFilterTypeView = new System.Windows.Forms.ListView();
    this.FilterImageList = new System.Windows.Forms.ImageList(this.components);
    this.label1 = new System.Windows.Forms.Label();
    this.ButtonCancel = new System.Windows.Forms.Button();
    this.SuspendLayout();
    // 
    // ButtonOK
    // 
    this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
    this.ButtonOK.Location = new System.Drawing.Point(102, 250);
    this.ButtonOK.Name = "ButtonOK";
    this.ButtonOK.TabIndex = 11;
    this.ButtonOK.Text = "OK";
    this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
    // 
    // NewFilterTypeView
    // 
    this.NewFilterTypeView.FullRowSelect = true;
    this.NewFilterTypeView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
    this.NewFilterTypeView.HideSelection = false;
    this.NewFilterTypeView.Location = new System.Drawing.Point(7, 25);
    this.NewFilterTypeView.MultiSelect = false;
    this.NewFilterTypeView.Name = "NewFilterTypeView";
    this.NewFilterTypeView.Size = new System.Drawing.Size(250, 217);
    this.NewFilterTypeView.SmallImageList = this.FilterImageList;
    this.NewFilterTypeView.TabIndex = 9;
    this.NewFilterTypeView.View = System.Windows.Forms.View.Details;
    // 
    // FilterImageList
    // 
    this.FilterImageList.ImageSize = new System.Drawing.Size(16, 16);
    this.FilterImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FilterImageList.ImageStream")));
    this.FilterImageList.TransparentColor = System.Drawing.Color.Transparent;
    // 
    // label1
    // 
    this.label1.Location = new System.Drawing.Point(7, 7);
    this.label1.Name = "label1";
    this.label1.Size = new System.Drawing.Size(119, 13);
    this.label1.TabIndex = 12;
    this.label1.Text = "Filters:";
    // 
    // ButtonCancel
    // 
    this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.ButtonCancel.Location = new System.Drawing.Point(182, 250);
    this.ButtonCancel.Name = "ButtonCancel";
    this.ButtonCancel.TabIndex = 10;
    this.ButtonCancel.Text = "Cancel";
    // 
    // AddFilterForm
    // 
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
    this.ClientSize = new System.Drawing.Size(264, 281);
    this.Controls.Add(this.NewFilterTypeView);
    this.Controls.Add(this.label1);
    this.Controls.Add(this.ButtonCancel);
    this.Controls.Add(this.ButtonOK);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "AddFilterForm";
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    this.Text = "Add Filter";
    this.Load += new System.EventHandler(this.AddFilterForm_Load);
    this.ResumeLayout(false);

  }
  #endregion

  private void ButtonOK_Click(object sender, System.EventArgs e)
  {
    if( NewFilterTypeView.SelectedIndices.Count != 0 )
    {
      // The row index is cast straight to the enum, so rows map to values by position: "Blur" is 0
      // and "Bevel and Emboss" is 3.
      m_nSelectedFilter = (Xceed.Chart.GraphicsCore.ImageFilterType)NewFilterTypeView.SelectedIndices[0];
      DialogResult = System.Windows.Forms.DialogResult.OK;
      Close();
    }
  }

  private void AddFilterForm_Load(object sender, System.EventArgs e)
  {
    ColumnHeader column = new ColumnHeader();
    // The one headerless column spans nearly the whole list width, so each entry shows as a full
    // row.
    column.Width = NewFilterTypeView.Width-4;
    NewFilterTypeView.Columns.Add(column);
    // The second argument is the icon's index in FilterImageList.
    NewFilterTypeView.Items.Add( "Blur", 0 );
    NewFilterTypeView.Items.Add( "Glow", 1 );
    NewFilterTypeView.Items.Add( "Lighting", 2 );
    NewFilterTypeView.Items.Add( "Bevel and Emboss", 3 );
    // Preselecting row 0 means OK yields "Blur" unless the user changes it.
    NewFilterTypeView.Items[0].Selected = true;
  }
}
}
