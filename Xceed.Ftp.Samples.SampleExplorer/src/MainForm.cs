/*
 * Builds the sample browser window: a tree of how-to entries on the left and, on the right, the
 * selected entry's description and its sample code in C# or Visual Basic, with buttons to switch
 * language, reset the code and run it. On load the tree is deserialized from an XML resource
 * embedded in the assembly, and the first leaf is selected. Selection, language and header/footer
 * changes, and admin changes while a node is shown, all go through UpdateSelectedNode, which
 * unbinds the previous node from the shared code box before binding the new one. Handlers that
 * rebuild the view clear m_activeNode first, so the old node is deactivated exactly once.
 */
namespace Xceed.Ftp.Samples.SampleExplorer
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.IO;
  using System.Resources;
  using System.Windows.Forms;
  using System.Xml;
  using System.Xml.Serialization;

  public class MainForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TreeView HowToTreeView;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Panel LeftPanel;
    private System.Windows.Forms.Panel RightPanel;
    private System.Windows.Forms.Panel TopPanel;
    private System.Windows.Forms.ImageList HowToImageList;
    private System.Windows.Forms.CheckBox AdminCheckBox;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label DescriptionLabel;
    private System.Windows.Forms.TextBox DescriptionTextBox;
    private System.Windows.Forms.RichTextBox CodeTextBox;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button ResetCodeButton;
    private System.Windows.Forms.Button VBButton;
    private System.Windows.Forms.Button CSharpButton;
    private System.Windows.Forms.Label LineNumberLabel;
    private System.Windows.Forms.Button ExecuteButton;
    private System.Windows.Forms.CheckBox HideHeaderFooterCheckBox;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.PictureBox pictureBox3;
    private System.Windows.Forms.PictureBox pictureBox4;

    /// <summary>
    ///    Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public MainForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    ///   Required method for Designer support - do not modify 
    ///   the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources =
              new System.Resources.ResourceManager(typeof(MainForm));
      this.LeftPanel = new System.Windows.Forms.Panel();
      this.HowToTreeView = new System.Windows.Forms.TreeView();
      this.HowToImageList = new System.Windows.Forms.ImageList(this.components);
      this.label1 = new System.Windows.Forms.Label();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.RightPanel = new System.Windows.Forms.Panel();
      this.CodeTextBox = new System.Windows.Forms.RichTextBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.label7 = new System.Windows.Forms.Label();
      this.HideHeaderFooterCheckBox = new System.Windows.Forms.CheckBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.pictureBox4 = new System.Windows.Forms.PictureBox();
      this.pictureBox3 = new System.Windows.Forms.PictureBox();
      this.label2 = new System.Windows.Forms.Label();
      this.ResetCodeButton = new System.Windows.Forms.Button();
      this.VBButton = new System.Windows.Forms.Button();
      this.CSharpButton = new System.Windows.Forms.Button();
      this.LineNumberLabel = new System.Windows.Forms.Label();
      this.ExecuteButton = new System.Windows.Forms.Button();
      this.DescriptionTextBox = new System.Windows.Forms.TextBox();
      this.DescriptionLabel = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.TopPanel = new System.Windows.Forms.Panel();
      this.AdminCheckBox = new System.Windows.Forms.CheckBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.LeftPanel.SuspendLayout();
      this.RightPanel.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.TopPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // LeftPanel
      // 
      this.LeftPanel.BackColor = System.Drawing.Color.Transparent;
      this.LeftPanel.Controls.Add(this.HowToTreeView);
      this.LeftPanel.Controls.Add(this.label1);
      this.LeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
      this.LeftPanel.DockPadding.Bottom = 8;
      this.LeftPanel.DockPadding.Left = 16;
      this.LeftPanel.DockPadding.Right = 4;
      this.LeftPanel.Location = new System.Drawing.Point(0, 84);
      this.LeftPanel.Name = "LeftPanel";
      this.LeftPanel.Size = new System.Drawing.Size(216, 446);
      this.LeftPanel.TabIndex = 1;
      // 
      // HowToTreeView
      // 
      this.HowToTreeView.BackColor = System.Drawing.Color.White;
      this.HowToTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.HowToTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.HowToTreeView.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), 
        ((System.Byte)(50)), ((System.Byte)(139)));
      this.HowToTreeView.HideSelection = false;
      this.HowToTreeView.ImageList = this.HowToImageList;
      this.HowToTreeView.Indent = 15;
      this.HowToTreeView.Location = new System.Drawing.Point(16, 16);
      this.HowToTreeView.Name = "HowToTreeView";
      this.HowToTreeView.ShowLines = false;
      this.HowToTreeView.ShowPlusMinus = false;
      this.HowToTreeView.ShowRootLines = false;
      this.HowToTreeView.Size = new System.Drawing.Size(196, 422);
      this.HowToTreeView.TabIndex = 1;
      this.HowToTreeView.KeyDown += 
        new System.Windows.Forms.KeyEventHandler(this.HowToTreeView_KeyDown);
      this.HowToTreeView.AfterSelect += 
        new System.Windows.Forms.TreeViewEventHandler(this.HowToTreeView_AfterSelect);
      // 
      // HowToImageList
      // 
      this.HowToImageList.ImageSize = new System.Drawing.Size(14, 14);
      this.HowToImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("HowToImageList.ImageStream")));
      this.HowToImageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // label1
      // 
      this.label1.Dock = System.Windows.Forms.DockStyle.Top;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, 
        System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
      this.label1.Location = new System.Drawing.Point(16, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(196, 16);
      this.label1.TabIndex = 0;
      this.label1.Text = "How do I...";
      // 
      // splitter1
      // 
      this.splitter1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), 
        ((System.Byte)(151)), ((System.Byte)(2)));
      this.splitter1.Location = new System.Drawing.Point(216, 84);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(4, 446);
      this.splitter1.TabIndex = 2;
      this.splitter1.TabStop = false;
      // 
      // RightPanel
      // 
      this.RightPanel.BackColor = System.Drawing.Color.Transparent;
      this.RightPanel.Controls.Add(this.CodeTextBox);
      this.RightPanel.Controls.Add(this.panel1);
      this.RightPanel.Controls.Add(this.panel2);
      this.RightPanel.Controls.Add(this.DescriptionTextBox);
      this.RightPanel.Controls.Add(this.DescriptionLabel);
      this.RightPanel.Controls.Add(this.label6);
      this.RightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.RightPanel.DockPadding.Bottom = 6;
      this.RightPanel.DockPadding.Left = 4;
      this.RightPanel.DockPadding.Right = 8;
      this.RightPanel.Location = new System.Drawing.Point(220, 84);
      this.RightPanel.Name = "RightPanel";
      this.RightPanel.Size = new System.Drawing.Size(532, 446);
      this.RightPanel.TabIndex = 2;
      // 
      // CodeTextBox
      // 
      this.CodeTextBox.AcceptsTab = true;
      this.CodeTextBox.BackColor = System.Drawing.Color.White;
      this.CodeTextBox.DetectUrls = false;
      this.CodeTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CodeTextBox.Font = new System.Drawing.Font("Lucida Console", 8.25F, 
        System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
      this.CodeTextBox.ForeColor = System.Drawing.Color.Black;
      this.CodeTextBox.HideSelection = false;
      this.CodeTextBox.Location = new System.Drawing.Point(4, 156);
      this.CodeTextBox.Name = "CodeTextBox";
      this.CodeTextBox.ReadOnly = true;
      this.CodeTextBox.Size = new System.Drawing.Size(520, 212);
      this.CodeTextBox.TabIndex = 6;
      this.CodeTextBox.Text = "";
      this.CodeTextBox.WordWrap = false;
      this.CodeTextBox.KeyPress += 
        new System.Windows.Forms.KeyPressEventHandler(this.CodeTextBox_KeyPress);
      this.CodeTextBox.SelectionChanged += 
        new System.EventHandler(this.CodeTextBox_SelectionChanged);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.label7);
      this.panel1.Controls.Add(this.HideHeaderFooterCheckBox);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(4, 136);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(520, 20);
      this.panel1.TabIndex = 8;
      // 
      // label7
      // 
      this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, 
        System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
      this.label7.Location = new System.Drawing.Point(0, 0);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(360, 20);
      this.label7.TabIndex = 6;
      this.label7.Text = "Code:";
      // 
      // HideHeaderFooterCheckBox
      // 
      this.HideHeaderFooterCheckBox.Checked = true;
      this.HideHeaderFooterCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.HideHeaderFooterCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
      this.HideHeaderFooterCheckBox.Location = new System.Drawing.Point(360, 0);
      this.HideHeaderFooterCheckBox.Name = "HideHeaderFooterCheckBox";
      this.HideHeaderFooterCheckBox.Size = new System.Drawing.Size(160, 20);
      this.HideHeaderFooterCheckBox.TabIndex = 3;
      this.HideHeaderFooterCheckBox.Text = "&Hide header and footer";
      this.HideHeaderFooterCheckBox.CheckedChanged += 
        new System.EventHandler(this.HideHeaderFooterCheckBox_CheckedChanged);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.pictureBox4);
      this.panel2.Controls.Add(this.pictureBox3);
      this.panel2.Controls.Add(this.label2);
      this.panel2.Controls.Add(this.ResetCodeButton);
      this.panel2.Controls.Add(this.VBButton);
      this.panel2.Controls.Add(this.CSharpButton);
      this.panel2.Controls.Add(this.LineNumberLabel);
      this.panel2.Controls.Add(this.ExecuteButton);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel2.Location = new System.Drawing.Point(4, 368);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(520, 72);
      this.panel2.TabIndex = 7;
      // 
      // pictureBox4
      // 
      this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
      this.pictureBox4.Location = new System.Drawing.Point(56, 48);
      this.pictureBox4.Name = "pictureBox4";
      this.pictureBox4.Size = new System.Drawing.Size(104, 16);
      this.pictureBox4.TabIndex = 7;
      this.pictureBox4.TabStop = false;
      // 
      // pictureBox3
      // 
      this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
      this.pictureBox3.Location = new System.Drawing.Point(56, 32);
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.Size = new System.Drawing.Size(104, 16);
      this.pictureBox3.TabIndex = 6;
      this.pictureBox3.TabStop = false;
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, 
        System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
      this.label2.Location = new System.Drawing.Point(56, 8);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(64, 16);
      this.label2.TabIndex = 5;
      this.label2.Text = "Legend:";
      // 
      // ResetCodeButton
      // 
      this.ResetCodeButton.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
      this.ResetCodeButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), 
        ((System.Byte)(151)), ((System.Byte)(2)));
      this.ResetCodeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.ResetCodeButton.ForeColor = System.Drawing.Color.White;
      this.ResetCodeButton.Location = new System.Drawing.Point(440, 8);
      this.ResetCodeButton.Name = "ResetCodeButton";
      this.ResetCodeButton.TabIndex = 2;
      this.ResetCodeButton.Text = "&Reset";
      this.ResetCodeButton.Click += new System.EventHandler(this.ResetCodeButton_Click);
      // 
      // VBButton
      // 
      this.VBButton.BackColor = System.Drawing.Color.Transparent;
      this.VBButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.VBButton.ForeColor = System.Drawing.Color.White;
      this.VBButton.Image = ((System.Drawing.Image)(resources.GetObject("VBButton.Image")));
      this.VBButton.Location = new System.Drawing.Point(8, 40);
      this.VBButton.Name = "VBButton";
      this.VBButton.Size = new System.Drawing.Size(32, 28);
      this.VBButton.TabIndex = 1;
      this.VBButton.Click += new System.EventHandler(this.VBButton_Click);
      // 
      // CSharpButton
      // 
      this.CSharpButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(249)), 
        ((System.Byte)(190)), ((System.Byte)(59)));
      this.CSharpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.CSharpButton.ForeColor = System.Drawing.Color.White;
      this.CSharpButton.Image = ((System.Drawing.Image)(resources.GetObject("CSharpButton.Image")));
      this.CSharpButton.Location = new System.Drawing.Point(8, 8);
      this.CSharpButton.Name = "CSharpButton";
      this.CSharpButton.Size = new System.Drawing.Size(32, 28);
      this.CSharpButton.TabIndex = 0;
      this.CSharpButton.Click += new System.EventHandler(this.CSharpButton_Click);
      // 
      // LineNumberLabel
      // 
      this.LineNumberLabel.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
      this.LineNumberLabel.ForeColor = System.Drawing.Color.White;
      this.LineNumberLabel.Location = new System.Drawing.Point(360, 48);
      this.LineNumberLabel.Name = "LineNumberLabel";
      this.LineNumberLabel.Size = new System.Drawing.Size(72, 16);
      this.LineNumberLabel.TabIndex = 3;
      // 
      // ExecuteButton
      // 
      this.ExecuteButton.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
      this.ExecuteButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), 
        ((System.Byte)(151)), ((System.Byte)(2)));
      this.ExecuteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.ExecuteButton.ForeColor = System.Drawing.Color.White;
      this.ExecuteButton.Location = new System.Drawing.Point(440, 40);
      this.ExecuteButton.Name = "ExecuteButton";
      this.ExecuteButton.Size = new System.Drawing.Size(75, 24);
      this.ExecuteButton.TabIndex = 4;
      this.ExecuteButton.Text = "&Execute";
      this.ExecuteButton.Click += new System.EventHandler(this.ExecuteButton_Click);
      // 
      // DescriptionTextBox
      // 
      this.DescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.DescriptionTextBox.Dock = System.Windows.Forms.DockStyle.Top;
      this.DescriptionTextBox.Location = new System.Drawing.Point(4, 72);
      this.DescriptionTextBox.Multiline = true;
      this.DescriptionTextBox.Name = "DescriptionTextBox";
      this.DescriptionTextBox.Size = new System.Drawing.Size(520, 64);
      this.DescriptionTextBox.TabIndex = 4;
      this.DescriptionTextBox.Text = "";
      this.DescriptionTextBox.Visible = false;
      this.DescriptionTextBox.TextChanged += 
        new System.EventHandler(this.DescriptionTextBox_TextChanged);
      // 
      // DescriptionLabel
      // 
      this.DescriptionLabel.Dock = System.Windows.Forms.DockStyle.Top;
      this.DescriptionLabel.Location = new System.Drawing.Point(4, 16);
      this.DescriptionLabel.Name = "DescriptionLabel";
      this.DescriptionLabel.Size = new System.Drawing.Size(520, 56);
      this.DescriptionLabel.TabIndex = 3;
      this.DescriptionLabel.Text = "This is the description";
      // 
      // label6
      // 
      this.label6.Dock = System.Windows.Forms.DockStyle.Top;
      this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, 
        System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
      this.label6.Location = new System.Drawing.Point(4, 0);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(520, 16);
      this.label6.TabIndex = 2;
      this.label6.Text = "Description:";
      // 
      // TopPanel
      // 
      this.TopPanel.BackColor = System.Drawing.Color.Transparent;
      this.TopPanel.Controls.Add(this.AdminCheckBox);
      this.TopPanel.Controls.Add(this.pictureBox1);
      this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.TopPanel.Location = new System.Drawing.Point(0, 0);
      this.TopPanel.Name = "TopPanel";
      this.TopPanel.Size = new System.Drawing.Size(752, 84);
      this.TopPanel.TabIndex = 0;
      // 
      // AdminCheckBox
      // 
      this.AdminCheckBox.Enabled = false;
      this.AdminCheckBox.Location = new System.Drawing.Point(272, 32);
      this.AdminCheckBox.Name = "AdminCheckBox";
      this.AdminCheckBox.Size = new System.Drawing.Size(88, 16);
      this.AdminCheckBox.TabIndex = 3;
      this.AdminCheckBox.Text = "Admin user";
      this.AdminCheckBox.Visible = false;
      this.AdminCheckBox.CheckedChanged += 
        new System.EventHandler(this.AdminCheckBox_CheckedChanged);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(0, 0);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(1600, 84);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox1.TabIndex = 0;
      this.pictureBox1.TabStop = false;
      // 
      // MainForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.ClientSize = new System.Drawing.Size(752, 530);
      this.Controls.Add(this.RightPanel);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.LeftPanel);
      this.Controls.Add(this.TopPanel);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, 
        System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
      this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(249)), 
        ((System.Byte)(190)), ((System.Byte)(58)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.MinimumSize = new System.Drawing.Size(600, 400);
      this.Name = "MainForm";
      this.Text = "FTP Sample Explorer - Xceed FTP for .NET";
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.LeftPanel.ResumeLayout(false);
      this.RightPanel.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.TopPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    ///   The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main() 
    {
      // * * * * * Sample license key. Make sure you remove this from here and from your code and 
      // * * * * * replace it with your own licensekey
      Licenser.LicenseKey = "SAMPLE-APPLICATION-KEY";
      // * * * * * End sample license key
      Application.Run( new MainForm() );
    }

    /// <summary>
    /// The node whose code is currently bound to CodeTextBox; null means nothing is bound, and
    /// UpdateSelectedNode then skips the deactivation step.
    /// </summary>
    private CodeTreeNode m_activeNode = null;
    /// <summary>
    /// 0 means C#, 1 means Visual Basic; ActivateCode receives m_language == 0, and
    /// ExecuteButton_Click runs Visual Basic only for 1, so any other value acts as C#.
    /// </summary>
    private int m_language = 0;
    /// <summary>
    /// Guard that is true while UpdateSelectedNode rewrites the controls, so that nested calls are
    /// dropped and DescriptionTextBox_TextChanged does not copy the text being loaded back into the
    /// node.
    /// </summary>
    private bool m_blockUpdates = false;

    /// <summary>
    /// Rebinds the code box to node: it unbinds the old node, then either clears the description
    /// and code (node is null) or has node fill the box for the current language, header/footer and
    /// admin settings. Calls made while m_blockUpdates is set are ignored, not queued.
    /// </summary>
    private void UpdateSelectedNode( CodeTreeNode node )
    {
      if( !m_blockUpdates )
      {
        m_blockUpdates = true;
        try
        {
          if( m_activeNode != null )
          {
            m_activeNode.DeactivateCode( CodeTextBox );
          }
          if( node == null )
          {
            this.DescriptionLabel.Text = "";
            this.DescriptionTextBox.Text = "";
            this.CodeTextBox.Text = "";
          }
          else
          {
            node.ActivateCode( CodeTextBox, m_language == 0, this.HideHeaderFooterCheckBox.Checked, 
              AdminCheckBox.Checked );
            this.DescriptionLabel.Text = node.Description;
            this.DescriptionTextBox.Text = node.Description;
          }
          m_activeNode = node;
          // Admin users keep every control enabled; for other users an empty code box, as when
          // node is null, disables the box, Execute and both language buttons.
          if( !AdminCheckBox.Checked ) // only disable for not admin users
          {
            this.CodeTextBox.Enabled = this.CodeTextBox.Text.Length > 0;
            this.ExecuteButton.Enabled = this.CodeTextBox.Enabled;
            this.CSharpButton.Enabled = this.CodeTextBox.Enabled;
            this.VBButton.Enabled = this.CodeTextBox.Enabled;
          }
        }
        finally
        {
          // This runs in finally so that an exception from ActivateCode or DeactivateCode cannot
          // leave all later updates blocked.
          m_blockUpdates = false;
        }
      }
    }

    /// <summary>
    /// Appends a new empty node, as a root when nothing is selected or as the last child of
    /// selected (which is expanded so the child shows), then starts label editing on it.
    /// </summary>
    private void AddNode( System.Windows.Forms.TreeNode selected )
    {
      CodeTreeNodeProxy proxy = new CodeTreeNodeProxy();
      if( selected == null )
      {
        this.HowToTreeView.Nodes.Add( proxy.TreeNode );
      }
      else
      {
        selected.Nodes.Add( proxy.TreeNode );
        selected.Expand();
      }
      proxy.TreeNode.BeginEdit();
    }

    /// <summary>
    /// Moves selected one place up among its siblings; when it is already first, or withParent is
    /// set, it moves out of its parent and lands just before it. Example: the first child of the
    /// root at index 2 gets index 2 + 1, then is inserted at 2 - 1 + 1 = 2 in the root list, ahead
    /// of its old parent. A top-level node with nothing to move past stays put.
    /// </summary>
    private void MoveNodeUp( System.Windows.Forms.TreeNode selected, bool withParent )
    {
      System.Windows.Forms.TreeNodeCollection parent = null;
      int index = selected.Index;
      System.Windows.Forms.TreeNode parentNode = selected.Parent;

      if( ( index > 0 ) && !withParent )
      {
        if( parentNode == null )
        {
          parent = selected.TreeView.Nodes;
        }
        else
        {
          parent = parentNode.Nodes;
        }
      }
      else if( parentNode != null )
      {
        // The + 1 cancels the shared "index - 1" below, so the node is inserted exactly at its
        // parent's index.
        index = parentNode.Index + 1;
        if( parentNode.Parent == null )
        {
          parent = parentNode.TreeView.Nodes;
        }
        else
        {
          parent = parentNode.Parent.Nodes;
        }
      }
      // Move node
      if( parent != null )
      {
        selected.Remove();
        parent.Insert( index - 1, selected );
        // selected.TreeView is read after Insert, once the node is attached to a tree again;
        // reselecting keeps it highlighted after the move.
        selected.ExpandAll();
        selected.TreeView.SelectedNode = selected;
      }
    }

    /// <summary>
    /// Moves selected one place down among its siblings, or, when it is the last child, out of its
    /// parent to just after it. Example with siblings [A, B, C]: removing B at index 1 gives [A,
    /// C], and inserting at 2 gives [A, C, B].
    /// </summary>
    private void MoveNodeDown( System.Windows.Forms.TreeNode selected )
    {
      System.Windows.Forms.TreeNodeCollection parent = null;
      int index = selected.Index;
      System.Windows.Forms.TreeNode parentNode = selected.Parent;

      if( selected.NextNode != null )
      {
        if( parentNode == null )
        {
          parent = selected.TreeView.Nodes;
        }
        else
        {
          parent = parentNode.Nodes;
        }
      }
      else if( parentNode != null )
      {
        // Removing selected does not shift its parent's index, so inserting at parentNode.Index +
        // 1 puts it right after the parent.
        index = parentNode.Index;
        if( parentNode.Parent == null )
        {
          parent = parentNode.TreeView.Nodes;
        }
        else
        {
          parent = parentNode.Parent.Nodes;
        }
      }
      // Move node
      if(  parent != null )
      {
        selected.Remove();
        parent.Insert( index + 1, selected );
        selected.ExpandAll();
        selected.TreeView.SelectedNode = selected;
      }
    }

    /// <summary>
    /// Makes selected the last child of its previous sibling; a node that is first among its
    /// siblings is left where it is.
    /// </summary>
    private void MoveNodeRight( System.Windows.Forms.TreeNode selected )
    {
      System.Windows.Forms.TreeNode prevNode = selected.PrevNode;
      if( prevNode != null )
      {
        selected.Remove();
        prevNode.Nodes.Add( selected );
        selected.ExpandAll();
        selected.TreeView.SelectedNode = selected;
      }
    }

    /// <summary>
    /// Writes the whole tree to Code.xml, two folders above the executable's folder, overwriting
    /// that file with two-space indented XML. It wraps one proxy per root node in a
    /// CodeTreeNodeGroupProxy. The active node is unbound from the code box first and rebound
    /// afterwards through UpdateSelectedNode.
    /// </summary>
    private void SerializeNodes()
    {
      // Deactivate current editor.
      CodeTreeNode saveNode = m_activeNode;
      // Clearing m_activeNode before the deactivation means the later UpdateSelectedNode call does
      // not deactivate saveNode a second time.
      m_activeNode = null;
      if( saveNode != null )
      {
        saveNode.DeactivateCode( this.CodeTextBox );
      }

      // Serialize the code.
      using( StreamWriter streamWriter = 
        new StreamWriter( Application.StartupPath + @"\..\..\Code.xml", false ) )
      {
        XmlTextWriter xmlWriter = new XmlTextWriter( streamWriter );
        xmlWriter.Formatting = Formatting.Indented;
        xmlWriter.Indentation = 2;
        xmlWriter.IndentChar = ' ';

        XmlSerializer serializer = new XmlSerializer( typeof( CodeTreeNodeGroupProxy ) );
        try
        {
          CodeTreeNodeGroupProxy proxy = new CodeTreeNodeGroupProxy();
          foreach( CodeTreeNode node in this.HowToTreeView.Nodes )
          {
            proxy.RootNodes.Add( node.GetProxy() );
          }
          serializer.Serialize( xmlWriter, proxy );
        }
        catch( Exception )
        {
        }
      }

      // Restore current editor.
      if( saveNode != null )
      {
        UpdateSelectedNode( saveNode );
      }
    }

    /// <summary>
    /// Scrolls the code box so that lastLine is back near the bottom of the view, then puts the
    /// caret at the start of currLine. The first loop is a binary search over character positions
    /// that begins at half the text length and halves its step each pass; for 1000 characters it
    /// probes 500, then moves by steps of 250, 125, 62, 31, 15, 7 and 3, and stops on a hit or when
    /// the step reaches 1.
    /// </summary>
    void RestorePosition( int currLine, int lastLine )
    {
      int increment = this.CodeTextBox.Text.Length / 2;
      int selectionStart = increment;
      int line;

      // Go to last line
      while( true )
      {
        line = CodeTextBox.GetLineFromCharIndex( selectionStart );
        if( line == lastLine )
        {
          break;
        }
        increment /= 2;
        if( line < lastLine )
        {
          selectionStart += increment;
        }
        else
        {
          selectionStart -= increment;
        }
        if( increment <= 1 )
        {
          break;
        }
      }

      // Go to first visible line
      while( ( selectionStart > 0 ) 
        && ( this.CodeTextBox.GetLineFromCharIndex( --selectionStart ) >= lastLine ) );
      // The walk back leaves selectionStart on the last character before lastLine, so
      // ScrollToCaret brings that boundary into view.
      this.CodeTextBox.SelectionStart = selectionStart;
      this.CodeTextBox.ScrollToCaret();

      // Go to first selected line
      while( ( selectionStart > 0 ) 
        && ( this.CodeTextBox.GetLineFromCharIndex( --selectionStart ) >= currLine ) );
      // The loop stops one character before currLine begins, so + 1 puts the caret on the first
      // character of currLine.
      this.CodeTextBox.SelectionStart = selectionStart + 1;
    }

    private void MainForm_Load( object sender, System.EventArgs e )
    {
      this.SuspendLayout();
      this.m_blockUpdates = true;

      this.m_blockUpdates = false;
      this.ResumeLayout( true );

      // Deserialize the code and load the nodes into the tree
      try
      {
        // The resource name is the default namespace plus the file name; if the resource is
        // absent, the stream is null, the StreamReader constructor throws, and the catch below
        // ends loading.
        System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream( 
          "Xceed.Ftp.Samples.SampleExplorer.Code.xml" );
        using( System.IO.StreamReader streamReader = new System.IO.StreamReader( stream ) )
        {
          XmlTextReader xmlReader = new XmlTextReader( streamReader );
          // With no resolver, the reader fetches no external DTDs or entities named in the XML.
          xmlReader.XmlResolver = null;
          XmlSerializer serializer = new XmlSerializer( typeof( CodeTreeNodeGroupProxy ) );

          CodeTreeNodeGroupProxy proxy = serializer.Deserialize( xmlReader ) 
            as CodeTreeNodeGroupProxy;
          if( proxy != null )
          {
            foreach( CodeTreeNodeProxy node in proxy.RootNodes )
            {
              node.AddToTreeView( this.HowToTreeView.Nodes );
              node.TreeNode.ExpandAll();
            }
          }
        }
        // Descending through first children reaches the first leaf; each SelectedNode assignment
        // raises AfterSelect, so the leaf's code is displayed. An empty tree throws on Nodes[0],
        // and the catch handles it.
        TreeNode node1 = this.HowToTreeView.Nodes[0];
        this.HowToTreeView.SelectedNode = node1;
        while( node1.Nodes.Count > 0 )
        {
          node1 = node1.Nodes[0];
        }
        this.HowToTreeView.SelectedNode = node1;
      }
      catch( Exception )
      {
      }
    }

    /// <summary>
    /// KeyPreview is on, so these shortcuts work whatever control has focus. Ctrl+Alt+C or V
    /// switches language, Ctrl+Alt+P or N moves to the previous or next visible node, and Shift
    /// must not be held.
    /// </summary>
    private void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if( e.Control && e.Alt && ( !e.Shift ) )
      {
        switch( e.KeyCode )
        {
          case Keys.O:
            break;
          case Keys.C:
            CSharpButton.PerformClick();
            e.Handled = true;
            break;
          case Keys.V:
            VBButton.PerformClick();
            e.Handled = true;
            break;
          case Keys.P:
            if( this.HowToTreeView.SelectedNode != null )
            {
              this.HowToTreeView.SelectedNode = this.HowToTreeView.SelectedNode.PrevVisibleNode;
            }
            e.Handled = true;
            break;
          case Keys.N:
            if( this.HowToTreeView.SelectedNode != null )
            {
              this.HowToTreeView.SelectedNode = this.HowToTreeView.SelectedNode.NextVisibleNode;
            }
            e.Handled = true;
            break;
        }
      }
      // Plain F5 with no modifier runs the current sample, the same as clicking Execute.
      if( ( e.Modifiers == Keys.None ) && ( e.KeyCode == Keys.F5 ) )
      {
        ExecuteButton.PerformClick();
        e.Handled = true;
      }
    }
    private void HowToTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      // The as cast turns any node that is not a CodeTreeNode into null, which clears the
      // description and code panes.
      UpdateSelectedNode( e.Node as CodeTreeNode );
    }

    private void HowToTreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
    }

    private void DescriptionTextBox_TextChanged(object sender, System.EventArgs e)
    {
      // Only admin edits are written back, and never while UpdateSelectedNode is loading the box's
      // text.
      if( AdminCheckBox.Checked && !m_blockUpdates )
      {
        if( m_activeNode != null )
        {
          m_activeNode.Description = this.DescriptionTextBox.Text;
        }
      }
    }

    /// <summary>
    /// Unbinds the active node, runs its code in the selected language with a new ResultsForm, and
    /// in finally closes that form and rebinds the node, so the code box is restored even if
    /// execution throws.
    /// </summary>
    private void ExecuteButton_Click(object sender, System.EventArgs e)
    {
      if( m_activeNode != null )
      {
        CodeTreeNode saveNode = m_activeNode;
        m_activeNode = null;
        saveNode.DeactivateCode( CodeTextBox );
        ResultsForm results = new ResultsForm();
        try
        {
          if( m_language == 1 ) // Visual Basic
          {
            saveNode.ExecuteVB( this, results, this.HideHeaderFooterCheckBox.Checked, 
              AdminCheckBox.Checked );
          }
          else // C#
          {
            saveNode.ExecuteCS( this, results, this.HideHeaderFooterCheckBox.Checked, 
              AdminCheckBox.Checked );
          }
        }
        finally
        {
          results.Close();
          UpdateSelectedNode( saveNode );
        }
      }
    }
    private void CodeTextBox_KeyPress(object sender, 
      System.Windows.Forms.KeyPressEventArgs e)
    {
      if( e.KeyChar == '\r' )
      {
        // Carriage return - move cursor to correct indentation
        try
        {
          // Inserts the line break with the part of the caret's line's leading spaces and tabs that
          // lies before the caret; the text after the caret keeps the rest. Where Lines has no such
          // line (an empty box), it throws and the catch leaves Enter to the box.
          int caret = this.CodeTextBox.SelectionStart + this.CodeTextBox.SelectionLength;
          int lastLine = this.CodeTextBox.GetLineFromCharIndex( caret );
          string line = this.CodeTextBox.Lines[lastLine];
          string trimmed = line.TrimStart( new char[] { ' ', '\t' } );
          string indentation = line.Substring( 0, Math.Min( line.Length - trimmed.Length,
            caret - this.CodeTextBox.GetFirstCharIndexFromLine( lastLine ) ) );

          this.CodeTextBox.SelectedText = "\n" + indentation;
          e.Handled = true;
        }
        catch
        {
        }
      }
      else if( e.KeyChar == '\t' )
      {
        // Tab - Spaces
        this.CodeTextBox.SelectedText = "  ";
        // Marking the key handled stops the box from inserting the tab character after the two
        // spaces.
        e.Handled = true;
      }
    }

    private void CodeTextBox_SelectionChanged(object sender, System.EventArgs e)
    {
      int curline = this.CodeTextBox.GetLineFromCharIndex( 
        this.CodeTextBox.SelectionStart + this.CodeTextBox.SelectionLength ) + 1;
      this.LineNumberLabel.Text = string.Format( "Line {0}", curline.ToString() );
    }

    /// <summary>
    /// Highlights the C# button, then records the line at the box's bottom-right corner and the
    /// caret line before reloading the code. RestorePosition uses them so the view and caret stay
    /// on the same line numbers after the language switch. Select puts focus back in the code box.
    /// </summary>
    private void CSharpButton_Click(object sender, System.EventArgs e)
    {
      m_language = 0;
      VBButton.BackColor = Color.Transparent;
      CSharpButton.BackColor = Color.FromArgb( 
        249, 190, 058 ) ;

      int lastLine = this.CodeTextBox.GetLineFromCharIndex( 
        this.CodeTextBox.GetCharIndexFromPosition( 
        new Point( CodeTextBox.ClientRectangle.Size ) ) );
      int curLine = this.CodeTextBox.GetLineFromCharIndex( 
        this.CodeTextBox.SelectionStart );
      
      UpdateSelectedNode( this.HowToTreeView.SelectedNode as CodeTreeNode );
      RestorePosition( curLine, lastLine );
      CodeTextBox.Select();
    }

    /// <summary>
    /// Mirror of CSharpButton_Click for Visual Basic: it highlights this button, keeps the same
    /// view and caret line, and reloads the code.
    /// </summary>
    private void VBButton_Click(object sender, System.EventArgs e)
    {
      m_language = 1;
      CSharpButton.BackColor = Color.Transparent;
      VBButton.BackColor = Color.FromArgb( 
        249, 190, 058 ) ;

      int lastLine = this.CodeTextBox.GetLineFromCharIndex( 
        this.CodeTextBox.GetCharIndexFromPosition( 
          new Point( CodeTextBox.ClientRectangle.Size ) ) );
      int curLine = this.CodeTextBox.GetLineFromCharIndex( 
        this.CodeTextBox.SelectionStart );
      
      UpdateSelectedNode( this.HowToTreeView.SelectedNode as CodeTreeNode );
      RestorePosition( curLine, lastLine );
      CodeTextBox.Select();
    }

    /// <summary>
    /// Unbinds the node before calling RestoreCode and rebinds it afterwards, so the code box
    /// displays the node's code as it is after RestoreCode.
    /// </summary>
    private void ResetCodeButton_Click(object sender, System.EventArgs e)
    {
      if( m_activeNode != null )
      {
        CodeTreeNode saveNode = m_activeNode;
        m_activeNode = null;
        saveNode.DeactivateCode( this.CodeTextBox );
        saveNode.RestoreCode();
        UpdateSelectedNode( saveNode );
      }
    }

    private void HideHeaderFooterCheckBox_CheckedChanged(object sender, 
      System.EventArgs e)
    {
      // UpdateSelectedNode unbinds the current node itself, so this only needs to rebind the
      // selected node with the new header/footer setting.
      UpdateSelectedNode( HowToTreeView.SelectedNode as CodeTreeNode );
    }

    /// <summary>
    /// While a node is shown, admin mode turns on label editing in the tree and swaps the read-only
    /// description label for the editable text box. It then rebinds the node so ActivateCode
    /// receives the new admin flag.
    /// </summary>
    private void AdminCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      if( m_activeNode != null )
      {
        CodeTreeNode saveNode = m_activeNode;
        m_activeNode = null;
        saveNode.DeactivateCode( this.CodeTextBox );

        this.HowToTreeView.LabelEdit = AdminCheckBox.Checked;
        this.DescriptionTextBox.Visible = AdminCheckBox.Checked;
        this.DescriptionTextBox.Enabled = AdminCheckBox.Checked;
        this.DescriptionLabel.Visible = !AdminCheckBox.Checked;

        UpdateSelectedNode( saveNode );
      }
    }
  }
}
