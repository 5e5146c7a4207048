/*
 * Provides a sample-browser window: a navigation tree lists example user controls, and selecting
 * one builds that control and connects it to a single shared chart control and chart toolbar
 * created at load time. Each example node carries a user-control type. The form creates that type
 * with Activator, hands it the form and the chart, then asks it for a description, a toolbar
 * configuration and a layout. InitExampleLayout rearranges the shared chart, command bar,
 * description box, splitters and panels inside the Example tab, and rebuilds that control tree
 * only when the requested layout differs from the one recorded in m_CurrentExampleLayout. Before
 * each new example, the previous one is detached from chart events and disposed, and the chart is
 * cleared. The code tab and web tab load their content only when they are shown.
 */
namespace Xceed.Chart.Samples.Explorer
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;
	using Xceed.Chart.Core;
	using Xceed.Chart.GraphicsCore;
	using Xceed.Chart;
	using Xceed.Chart.Standard;
	using Xceed.Chart.UIControls;
	using Xceed.Chart.Samples.Explorer.RealTimeCharts;
	using Xceed.Chart.Samples.Explorer.Series.HighLow;
	using Xceed.Chart.Samples.Explorer.Series.GridSurface;
	using Xceed.Chart.Samples.Explorer.Series.MeshSurface;
	using Xceed.Chart.Samples.Explorer.DataManipulation.Functions;
	using Xceed.Chart.Samples.Explorer.DataManipulation.General;
	using Xceed.Chart.Samples.Explorer.DataManipulation.Importing;
	using Xceed.Chart.Samples.Explorer.DataManipulation.Exporting;
	using Xceed.Chart.Samples.Explorer.DataManipulation.Binding;
	using ExplorerSamples = Xceed.Chart.Samples.Explorer;
	using Xceed.Chart.DataManipulation;
	using Xceed.Chart.Samples.Explorer.DataManipulation.EmptyDataPoints;
	using Xceed.Chart.Samples.Explorer.BackgroundFrame;
	using Xceed.Chart.Samples.Explorer.VisualEffects;
	using Xceed.Chart.Samples.Explorer.SeriesAttributes;
	using Xceed.Chart.Samples.Explorer.Axes.Attributes;
	using Xceed.Chart.Samples.Explorer.Axes.Ruler;
	using Xceed.Chart.Samples.Explorer.Axes.Scaling;
	using Xceed.Chart.Samples.Explorer.Axes.General;
	using Xceed.Chart.Samples.Explorer.Series.Bubble;
	using FloatBarSamples = Xceed.Chart.Samples.Explorer.Series.FloatBar;
	using Xceed.Chart.Samples.Explorer.FillEffects;
	using Xceed.Chart.Samples.Explorer.Legend;
	using Xceed.Chart.Samples.Explorer.TextsAndLabels;
	using Xceed.Chart.Samples.Explorer.Series.Stock;
	using Xceed.Chart.Samples.Explorer.Series.Bar;
	using Xceed.Chart.Samples.Explorer.Series.Line;
	using Xceed.Chart.Samples.Explorer.Series.Area;
	using Xceed.Chart.Samples.Explorer.Series.Pie;
	using Xceed.Chart.Samples.Explorer.Series.Point;
	using Xceed.Chart.Samples.Explorer.Series.Polar;
	using Xceed.Chart.Samples.Explorer.Series.Radar;
	using Xceed.Chart.Samples.Explorer.Series.Shape;
	using Xceed.Chart.Samples.Explorer.Series.ComboCharts;
	using Xceed.Chart.Samples.Explorer.VisualInterface;
	using Xceed.Chart.Samples.Explorer.Chart;

	/// <summary>
	/// Main window of the explorer. Its shared chart, toolbar and layout containers are reused by
	/// every example rather than rebuilt per selection.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in CreateExampleControls and not by the designer, so it is null until
		/// MainForm_Load runs. ResetToolbarConfig binds it to nChartControl1 each time an example
		/// is selected.
		/// </summary>
		public Xceed.Chart.ChartToolbarControl nChartToolbarControl1;
		/// <summary>
		/// The one chart every example draws into. On each selection it is cleared, reset and
		/// re-parented instead of being recreated, so state an example sets on it outlives the
		/// example unless something clears it.
		/// </summary>
		public Xceed.Chart.ChartControl nChartControl1;
		/// <summary>
		/// Holds the chart toolbar and is docked to the top of the Example tab page in every
		/// layout.
		/// </summary>
		private Xceed.Chart.UIControls.CommandBar nCommandBar1;
		/// <summary>
		/// Sits between the chart area and ControlsPanel in the Standard and WideScreen layouts,
		/// where it is docked Right.
		/// </summary>
		private System.Windows.Forms.Splitter ExampleSplitterV;
		/// <summary>
		/// Docked Bottom between the chart and the description (Standard) or between the chart and
		/// BottomPanel (WideScreen), so the user can trade chart height for the lower area.
		/// </summary>
		private System.Windows.Forms.Splitter ExampleSplitterH;
		/// <summary>
		/// Parent of the current example's own user control. ClearCurrentExampleUC casts each child
		/// to UserControl, so only user controls belong here.
		/// </summary>
		private System.Windows.Forms.Panel ControlsPanel;
		/// <summary>
		/// Only parented in the WideScreen layout, where it groups the description, the vertical
		/// splitter and ControlsPanel along the bottom edge.
		/// </summary>
		private System.Windows.Forms.Panel BottomPanel;
		/// <summary>
		/// Internal, so other types in this assembly can reach it. Its text comes from the selected
		/// example's GetDescription.
		/// </summary>
		internal System.Windows.Forms.TextBox ExampleDescription;
		/// <summary>
		/// Nodes of type ExampleTreeNode open an example. Any other node is a folder, and selecting
		/// one shows the splash panel.
		/// </summary>
		private System.Windows.Forms.TreeView NavTree;
		private System.Windows.Forms.Splitter vertSplitter;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.PictureBox BannerPictureBox;
		private System.Windows.Forms.Panel ChartPanel;
		/// <summary>
		/// Its SelectedTabChanged handler loads the code view and the web page lazily, only when
		/// their tab becomes visible.
		/// </summary>
		private Xceed.Chart.UIControls.TabControl TabControl;
		private Xceed.Chart.UIControls.TabPage ExampleTabPage;
		private Xceed.Chart.UIControls.TabPage CodeTabPage;
		/// <summary>
		/// Filled by m_CodePreview with the selected example's source. Word wrap is off so code
		/// lines keep their layout.
		/// </summary>
		private System.Windows.Forms.RichTextBox SourceEdit;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox CollapseDesignerCode;
		private System.Windows.Forms.CheckBox HighlightCheck;
		private Xceed.Chart.UIControls.TabPage WebTabPage;
		/// <summary>
		/// ActiveX browser hosted through AxHost. Its saved control state comes from the form's
		/// resources, and InitializeComponent brackets its setup with ISupportInitialize BeginInit
		/// and EndInit.
		/// </summary>
		private AxSHDocVw.AxWebBrowser WebBrowser;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ToolBar NavToolBar;
		private System.Windows.Forms.ToolBarButton XceedHomeToolBarButton;
		private System.Windows.Forms.ToolBarButton XceedProductsToolBarButton;
		private System.Windows.Forms.ToolBarButton XceedAboutToolBarButton;
		/// <summary>
		/// Fills the same area as ChartPanel. The two are toggled by visibility: the splash shows
		/// when a folder node is selected, the chart panel when an example node is.
		/// </summary>
		private System.Windows.Forms.Panel SplashPanel;
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Label SplashImage;

        #region Designer generated code

		/// <summary>
		/// Container for designer components. Dispose releases it only on the explicit dispose
		/// path.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the designer controls and the code previewer. The chart, toolbar and example
		/// panels are not created here; MainForm_Load creates them later through
		/// CreateExampleControls.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			m_CodePreview = new CSharpCodePreview();
			
			m_CurrentExampleLayout = (ExampleLayout)(-1); // invalid value so that the layout will be init

			// The web tab has not loaded a page yet. The first time that tab is shown, this flag
			// makes it navigate to the start page.
			m_bNavigated = false;
		}

		/// <summary>
		/// When disposing is false (finalizer path), managed components are left alone and only the
		/// base class cleanup runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the fixed part of the window: a left panel with the banner above the tree, a
		/// splitter, and two fill-docked panels (ChartPanel and SplashPanel) in the same place.
		/// Layout is suspended on every container while properties are set and resumed at the end,
		/// so docking is computed once. The form's Controls.Add order sets docking precedence: the
		/// left panel, added last, claims its edge before the splitter and the fill panels.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.NavTree = new System.Windows.Forms.TreeView();
			this.vertSplitter = new System.Windows.Forms.Splitter();
			this.BannerPictureBox = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.ChartPanel = new System.Windows.Forms.Panel();
			this.TabControl = new Xceed.Chart.UIControls.TabControl();
			this.ExampleTabPage = new Xceed.Chart.UIControls.TabPage();
			this.CodeTabPage = new Xceed.Chart.UIControls.TabPage();
			this.SourceEdit = new System.Windows.Forms.RichTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.CollapseDesignerCode = new System.Windows.Forms.CheckBox();
			this.HighlightCheck = new System.Windows.Forms.CheckBox();
			this.WebTabPage = new Xceed.Chart.UIControls.TabPage();
			this.WebBrowser = new AxSHDocVw.AxWebBrowser();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.NavToolBar = new System.Windows.Forms.ToolBar();
			this.XceedHomeToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.XceedProductsToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.XceedAboutToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.SplashPanel = new System.Windows.Forms.Panel();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.SplashImage = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.ChartPanel.SuspendLayout();
			this.TabControl.SuspendLayout();
			this.CodeTabPage.SuspendLayout();
			this.panel1.SuspendLayout();
			this.WebTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).BeginInit();
			this.SplashPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// NavTree
			// 
			this.NavTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NavTree.ImageIndex = -1;
			this.NavTree.Location = new System.Drawing.Point(0, 100);
			this.NavTree.Name = "NavTree";
			this.NavTree.SelectedImageIndex = -1;
			this.NavTree.Size = new System.Drawing.Size(250, 486);
			this.NavTree.TabIndex = 0;
			this.NavTree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.NavigationTreeView_AfterExpand);
			this.NavTree.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.NavigationTreeView_AfterCollapse);
			this.NavTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.NavigationTreeView_AfterSelect);
			// 
			// vertSplitter
			// 
			this.vertSplitter.Location = new System.Drawing.Point(250, 0);
			this.vertSplitter.MinExtra = 480;
			this.vertSplitter.MinSize = 50;
			this.vertSplitter.Name = "vertSplitter";
			this.vertSplitter.Size = new System.Drawing.Size(3, 586);
			this.vertSplitter.TabIndex = 1;
			this.vertSplitter.TabStop = false;
			// 
			// BannerPictureBox
			// 
			this.BannerPictureBox.BackColor = System.Drawing.Color.White;
			this.BannerPictureBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.BannerPictureBox.Location = new System.Drawing.Point(0, 0);
			this.BannerPictureBox.Name = "BannerPictureBox";
			this.BannerPictureBox.Size = new System.Drawing.Size(250, 100);
			this.BannerPictureBox.TabIndex = 5;
			this.BannerPictureBox.TabStop = false;
			this.BannerPictureBox.DoubleClick += new System.EventHandler(this.BannerPictureBox_DoubleClick);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.NavTree);
			this.panel2.Controls.Add(this.BannerPictureBox);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(250, 586);
			this.panel2.TabIndex = 0;
			// 
			// ChartPanel
			// 
			this.ChartPanel.Controls.Add(this.TabControl);
			this.ChartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ChartPanel.Location = new System.Drawing.Point(253, 0);
			this.ChartPanel.Name = "ChartPanel";
			this.ChartPanel.Size = new System.Drawing.Size(419, 586);
			this.ChartPanel.TabIndex = 2;
			// 
			// TabControl
			// 
			this.TabControl.AllowTabReorder = false;
			this.TabControl.Controls.Add(this.ExampleTabPage);
			this.TabControl.Controls.Add(this.CodeTabPage);
			this.TabControl.Controls.Add(this.WebTabPage);
			this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabControl.Location = new System.Drawing.Point(0, 0);
			this.TabControl.Name = "TabControl";
			this.TabControl.SelectedIndex = 0;
			this.TabControl.SelectedTab = this.ExampleTabPage;
			this.TabControl.Size = new System.Drawing.Size(419, 586);
			this.TabControl.TabIndex = 2;
			this.TabControl.SelectedTabChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
			// 
			// ExampleTabPage
			// 
			this.ExampleTabPage.Caption = "Example";
			this.ExampleTabPage.Name = "ExampleTabPage";
			this.ExampleTabPage.TabIndex = 0;
			// 
			// CodeTabPage
			// 
			this.CodeTabPage.Caption = "C# Code";
			this.CodeTabPage.Controls.Add(this.SourceEdit);
			this.CodeTabPage.Controls.Add(this.panel1);
			this.CodeTabPage.Name = "CodeTabPage";
			this.CodeTabPage.TabIndex = 1;
			// 
			// SourceEdit
			// 
			this.SourceEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SourceEdit.Location = new System.Drawing.Point(0, 31);
			this.SourceEdit.Name = "SourceEdit";
			this.SourceEdit.Size = new System.Drawing.Size(414, 528);
			this.SourceEdit.TabIndex = 1;
			this.SourceEdit.Text = "";
			this.SourceEdit.WordWrap = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.CollapseDesignerCode);
			this.panel1.Controls.Add(this.HighlightCheck);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(414, 31);
			this.panel1.TabIndex = 0;
			// 
			// CollapseDesignerCode
			// 
			this.CollapseDesignerCode.Location = new System.Drawing.Point(104, 6);
			this.CollapseDesignerCode.Name = "CollapseDesignerCode";
			this.CollapseDesignerCode.Size = new System.Drawing.Size(207, 19);
			this.CollapseDesignerCode.TabIndex = 1;
			this.CollapseDesignerCode.Text = "Collapse Designer Generated Code";
			this.CollapseDesignerCode.CheckedChanged += new System.EventHandler(this.CollapseDesignerCode_CheckedChanged);
			// 
			// HighlightCheck
			// 
			this.HighlightCheck.Location = new System.Drawing.Point(7, 6);
			this.HighlightCheck.Name = "HighlightCheck";
			this.HighlightCheck.Size = new System.Drawing.Size(84, 19);
			this.HighlightCheck.TabIndex = 0;
			this.HighlightCheck.Text = "Highlight";
			this.HighlightCheck.CheckedChanged += new System.EventHandler(this.HighlightCheck_CheckedChanged);
			// 
			// WebTabPage
			// 
			this.WebTabPage.Caption = "See the Vendor on the Web";
			this.WebTabPage.Controls.Add(this.WebBrowser);
			this.WebTabPage.Controls.Add(this.splitter1);
			this.WebTabPage.Controls.Add(this.NavToolBar);
			this.WebTabPage.Name = "WebTabPage";
			this.WebTabPage.TabIndex = 2;
			// 
			// WebBrowser
			// 
			this.WebBrowser.ContainingControl = this;
			this.WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WebBrowser.Enabled = true;
			this.WebBrowser.Location = new System.Drawing.Point(0, 31);
			this.WebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("WebBrowser.OcxState")));
			this.WebBrowser.Size = new System.Drawing.Size(414, 528);
			this.WebBrowser.TabIndex = 1;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Enabled = false;
			this.splitter1.Location = new System.Drawing.Point(0, 28);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(414, 3);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// NavToolBar
			// 
			this.NavToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.XceedHomeToolBarButton,
				this.XceedProductsToolBarButton,
				this.XceedAboutToolBarButton});
			this.NavToolBar.DropDownArrows = true;
			this.NavToolBar.Location = new System.Drawing.Point(0, 0);
			this.NavToolBar.Name = "NavToolBar";
			this.NavToolBar.ShowToolTips = true;
			this.NavToolBar.Size = new System.Drawing.Size(414, 28);
			this.NavToolBar.TabIndex = 0;
			this.NavToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.NavToolBar_ButtonClick);
			// 
			// XceedHomeToolBarButton
			// 
			this.XceedHomeToolBarButton.ImageIndex = 0;
			this.XceedHomeToolBarButton.ToolTipText = "Vendor Home";
			// 
			// XceedProductsToolBarButton
			// 
			this.XceedProductsToolBarButton.ImageIndex = 1;
			this.XceedProductsToolBarButton.ToolTipText = "Vendor Products";
			// 
			// XceedAboutToolBarButton
			// 
			this.XceedAboutToolBarButton.ImageIndex = 2;
			this.XceedAboutToolBarButton.ToolTipText = "About the Vendor";
			// 
			// SplashPanel
			// 
			this.SplashPanel.BackColor = System.Drawing.SystemColors.Window;
			this.SplashPanel.Controls.Add(this.TitleLabel);
			this.SplashPanel.Controls.Add(this.SplashImage);
			this.SplashPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SplashPanel.Location = new System.Drawing.Point(253, 0);
			this.SplashPanel.Name = "SplashPanel";
			this.SplashPanel.Size = new System.Drawing.Size(419, 586);
			this.SplashPanel.TabIndex = 19;
			// 
			// TitleLabel
			// 
			this.TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.TitleLabel.BackColor = System.Drawing.Color.Transparent;
			this.TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TitleLabel.ForeColor = System.Drawing.Color.FromArgb(216, 84, 2);
			this.TitleLabel.Location = new System.Drawing.Point(28, 30);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(369, 80);
			this.TitleLabel.TabIndex = 2;
			this.TitleLabel.Text = "From here you can view over 135 chart samples, each generated live by Xceed Chart for .NET, each with source code provided. To view one, just select a chart type from the tree on the left.";
			// 
			// SplashImage
			// 
			this.SplashImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SplashImage.BackColor = System.Drawing.Color.Transparent;
			this.SplashImage.Location = new System.Drawing.Point(28, 115);
			this.SplashImage.Name = "SplashImage";
			this.SplashImage.Size = new System.Drawing.Size(367, 445);
			this.SplashImage.TabIndex = 0;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(672, 586);
			this.Controls.Add(this.SplashPanel);
			this.Controls.Add(this.ChartPanel);
			this.Controls.Add(this.vertSplitter);
			this.Controls.Add(this.panel2);
			this.Name = "MainForm";
			this.Text = "Xceed Chart for .NET - WinForm C# Examples";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.panel2.ResumeLayout(false);
			this.ChartPanel.ResumeLayout(false);
			this.TabControl.ResumeLayout(false);
			this.CodeTabPage.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.WebTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).EndInit();
			this.SplashPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Windows Constructor

		/// <summary>
		/// Windows Forms and the hosted ActiveX browser both need a single-threaded apartment on
		/// the UI thread.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Assigned before the form exists, so it is in place before any chart control is
			// constructed in MainForm_Load.
			Licenser.LicenseKey = "SAMPLE-APPLICATION-KEY";

			MainForm Form = new MainForm();
			// With a Manual start position and a Maximized state, the window opens maximized and
			// the designer's client size only applies when it is restored.
			Form.StartPosition = FormStartPosition.Manual;
			Form.WindowState   = FormWindowState.Maximized;
			// Runs the message loop until this form closes.
			Application.Run( Form );
		}

		/// <summary>
		/// Order matters here. The runtime-created chart controls must exist before
		/// InitExampleLayout parents them, the image lists must be assigned before nodes are added
		/// and expanded, and the checkboxes are set last, after the tree exists.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			//
			// All-purpose chart in the middle of the screen
			//

			CreateExampleControls();
			// m_CurrentExampleLayout starts at -1, so this call takes the rebuild branch.
			// FullScreen is the only case in that branch that never reads uc, which is why null
			// can be passed here.
			InitExampleLayout( ExampleLayout.FullScreen, null );

			// Looks up the named images and icons in the embedded resource set of the assembly
			// that defines this form.
			ResourceManager rm = new ResourceManager( "Xceed.Chart.Samples.Explorer.Images", this.GetType().Assembly );
			BannerPictureBox.Image = (Bitmap)rm.GetObject( "Banner" );
			SplashImage.Image = (Bitmap)rm.GetObject( "SplashBanner" );

			// The index order matters: AfterCollapse uses index 0 and AfterExpand uses index 1, so
			// the closed image must be added first and the open image second.
			ImageList imageList = new ImageList();

			imageList.Images.Add( (Icon)rm.GetObject( "BookClosed" ) );
			imageList.Images.Add( (Icon)rm.GetObject( "BookOpen" ) );
			imageList.Images.Add( (Icon)rm.GetObject( "Item" ) );

			// Index 0 is the default for nodes that set no index of their own, so folders start
			// with the closed image.
			NavTree.ImageList = imageList;
			NavTree.ImageIndex = 0;
			NavTree.SelectedImageIndex = 0;

			//
			// Navigation toolbar used for web site tab
			//

			imageList = new ImageList();

			imageList.Images.Add( (Icon)rm.GetObject( "house" ) );
			imageList.Images.Add( (Icon)rm.GetObject( "mechanic" ) );
			imageList.Images.Add( (Icon)rm.GetObject( "about" ) );

			NavToolBar.ImageList = imageList;

			//
			// Application icon
			//

			
			this.Icon = (Icon)rm.GetObject( "AppIcon" );


			// The tree has a single root with two branches: a short list of featured examples and
			// a full catalogue grouped by topic. The same example type can appear under several
			// nodes, and each selection creates a fresh instance of it.
			TreeNode treeRoot = NavTree.Nodes.Add( "C# Examples" );
			TreeNode newRoot = treeRoot.Nodes.Add( "New examples in v4.0" );
			// Each ExampleTreeNode pairs a caption with a type. NavigationTreeView_AfterSelect
			// creates that type with Activator and casts the result to ExampleBaseUC, so every
			// type listed needs a public parameterless constructor and must derive from
			// ExampleBaseUC.
			newRoot.Nodes.Add( new ExampleTreeNode( "Series - 2D Bar", typeof( StandardBar2DUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Series - 2D Line", typeof( StandardLine2DUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Series - 2D Area", typeof( StandardArea2DUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Series - 2D High Low", typeof( StandardHighLow2DUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Series - 2D Float Bar", typeof( FloatBarSamples.StandardFloatBar2DUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Series - XYZ Scatter Line", typeof( XYZScatterLineUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Interactivity - Data Cursor", typeof( ExplorerSamples.Interactivity.DataCursorToolUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Interactivity - Data Panning", typeof( ExplorerSamples.Interactivity.DataPanToolUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Interactivity - Data Zooming", typeof( ExplorerSamples.Interactivity.DataZoomToolUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Data Binding - To Data Adapter", typeof( BindingToDataAdapterUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Coordinate transformations - Scale to Viewport", typeof( Xceed.Chart.Samples.Explorer.CoordinateTransformations.ScaleToViewportUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Coordinate transformations - Viewport to Scale", typeof( Xceed.Chart.Samples.Explorer.CoordinateTransformations.ViewportToScaleUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Real Time - Waves", typeof( WavesUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "XML formatted text", typeof( Xceed.Chart.Samples.Explorer.TextsAndLabels.XMLFormattedTextUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Standard frame", typeof( StandardBackgroundFrameUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Image frame (skin)", typeof( ImageBackgroundFrameUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Lighting filter", typeof( LightingFilterUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Bevel and Emboss filter", typeof( BevelAndEmbossFilterUC ) ) );
			newRoot.Nodes.Add( new ExampleTreeNode( "Glow filter", typeof( GlowFilterUC ) ) );

			// Full catalogue. Its subfolders are plain TreeNodes, which show the splash panel when
			// selected.
			TreeNode baseRoot = treeRoot.Nodes.Add( "All Examples" );
			
			TreeNode rootChartTypes = baseRoot.Nodes.Add( "Chart types (Series)" );
				// node is reused for each subcategory. Each Nodes.Add returns the new folder, and
				// the following lines fill it.
				TreeNode node = rootChartTypes.Nodes.Add( "Bar" );
				node.Nodes.Add( new ExampleTreeNode( "Standard 3D Bar", typeof( StandardBarUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Standard 2D Bar", typeof( StandardBar2DUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Cluster Bar", typeof( ClusterBarUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Stacked & Stacked% Bar", typeof( StackedBarUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Manhattan Bar", typeof( ManhattanBarUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Horizontal Bar", typeof( HorizontalBarUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Dual Horizontal Bar", typeof( DualHorizontalBarUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Cluster Stack Combination", typeof( ClusterStackCombinationUC ) ) );

				node = rootChartTypes.Nodes.Add( "Line" );
				node.Nodes.Add( new ExampleTreeNode( "Standard 3D Line", typeof( StandardLineUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Standard 2D Line", typeof( StandardLine2DUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Overlapped Line", typeof( OverlappedLineUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Stacked & Stacked% Line", typeof( StackedLineUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Multiseries Line", typeof( MultiSeriesLineUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "XY Scatter Line", typeof( XYScatterLineUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "XYZ Scatter Line", typeof( XYZScatterLineUC ) ) );
								
				node = rootChartTypes.Nodes.Add( "Area" );
				node.Nodes.Add( new ExampleTreeNode( "Standard 3D Area", typeof( StandardAreaUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Standard 2D Area", typeof( StandardArea2DUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Stacked & Stacked% Area", typeof( StackedAreaUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Multiseries Area", typeof( MultiSeriesAreaUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "XY Scatter Area", typeof( XYScatterAreaUC ) ) );
				
				node = rootChartTypes.Nodes.Add( "High Low" );
				node.Nodes.Add( new ExampleTreeNode( "Standard 3D High Low", typeof( StandardHighLowUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Standard 2D High Low", typeof( StandardHighLow2DUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Advanced High Low", typeof( AdvancedHighLowUC ) ) );
				
				node = rootChartTypes.Nodes.Add( "Pie" );
				node.Nodes.Add( new ExampleTreeNode( "Standard Pie", typeof( StandardPieUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Exploded Pie", typeof( ExplodedPieUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Sorted Pie", typeof( SortedPieUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Grouped Pie", typeof( GroupedPieUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Multiple Pies", typeof( MultiplePiesUC ) ) );
				
				node = rootChartTypes.Nodes.Add( "Point" );
				node.Nodes.Add( new ExampleTreeNode( "Standard Point", typeof( StandardPointUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "XY Scatter Point", typeof( XYScatterPointUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "XYZ Scatter Point", typeof( XYZScatterPointUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "XYZ Multi Series Scatter Point", typeof( XYZMultiSeriesPointUC ) ) );

				node = rootChartTypes.Nodes.Add( "Polar" );
				node.Nodes.Add( new ExampleTreeNode( "Standard Polar", typeof( StandardPolarUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Filled Area Polar", typeof( FilledAreaPolarUC ) ) );

				node = rootChartTypes.Nodes.Add( "Radar" );
				node.Nodes.Add( new ExampleTreeNode( "Standard Radar", typeof( StandardRadarUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Filled Area Radar", typeof( FilledAreaRadarUC ) ) );

				node = rootChartTypes.Nodes.Add( "Shape" );
				node.Nodes.Add( new ExampleTreeNode( "Standard Shape", typeof( ShapeUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "3D Modeling with Shapes", typeof( ShapeHomeUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Bars with Different Size", typeof( ShapeBarsWithDifferentSizeUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "XY Scatter Bars", typeof( ShapeXYScatterBarsUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "XYZ Scatter Bars", typeof( ShapeXYZScatterBarsUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "XYZ Scatter Bubble", typeof( ShapeXYZScatterBubbleUC ) ) );

				node = rootChartTypes.Nodes.Add( "Float Bar" );
				node.Nodes.Add( new ExampleTreeNode( "Standard 3D Float Bar", typeof( FloatBarSamples.StandardFloatBarUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Standard 2D Float Bar", typeof( FloatBarSamples.StandardFloatBar2DUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Horizontal Float Bar", typeof( FloatBarSamples.HorizontalFloatBarUC ) ) );

				node = rootChartTypes.Nodes.Add( "Bubble" );
				node.Nodes.Add( new ExampleTreeNode( "Standard Bubble", typeof( StandardBubbleUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "XY Scatter Bubble", typeof( XYScatterBubbleUC ) ) );
				
				node = rootChartTypes.Nodes.Add( "Stock" );
				node.Nodes.Add( new ExampleTreeNode( "Candle", typeof( ExplorerSamples.Series.Stock.StockCandleUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Stick", typeof( ExplorerSamples.Series.Stock.StockStickUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "DateTime Stock", typeof( StockDateTimeUC ) ) );
				
				node = rootChartTypes.Nodes.Add( "Grid Surface" );
				node.Nodes.Add( new ExampleTreeNode( "General", typeof( GridSurfaceUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Wireframe", typeof( GridFrameUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Contour", typeof( GridContourUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Empty Data Points", typeof( GridEmptyPointsUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Fill Effect", typeof( GridFillEffectUC ) ) );
				
				node = rootChartTypes.Nodes.Add( "Mesh Surface" );
				node.Nodes.Add( new ExampleTreeNode( "General", typeof( MeshSurfaceUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Intersected Surfaces", typeof( MeshIntersectedUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Empty Data Points", typeof( MeshEmptyPointsUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Fill Effect", typeof( MeshFillEffectUC ) ) );
				
				node = rootChartTypes.Nodes.Add( "Combo Charts" );
				node.Nodes.Add( new ExampleTreeNode( "Pareto", typeof( ParetoUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Financial Chart Example", typeof( FinancialChartUC ) ) );
				
			node = baseRoot.Nodes.Add( "Series Attributes" );
				node.Nodes.Add( new ExampleTreeNode( "Data Labels", typeof( SeriesAttribsDataLabelsUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Appearance", typeof( SeriesAttribsAppearanceUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Markers", typeof( SeriesAttribsMarkersUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Legend", typeof( SeriesAttribsLegendUC ) ) );
				
			TreeNode rootAxes = baseRoot.Nodes.Add( "Axes" );
				node = rootAxes.Nodes.Add( "General" );
				node.Nodes.Add( new ExampleTreeNode( "Appearance", typeof( AxisAppearanceUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Ticks", typeof( AxisTicksUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Gridlines", typeof( AxisGridlinesUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Position", typeof( AxisPositionUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Custom Axes", typeof( CustomAxesUC ) ) );
				
				node = rootAxes.Nodes.Add( "Attributes" );
				node.Nodes.Add( new ExampleTreeNode( "Constlines", typeof( ConstLinesUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Stripes", typeof( StripesUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Custom Labels", typeof( CustomLabelsUC ) ) );
				
				node = rootAxes.Nodes.Add( "Ruler" );
				node.Nodes.Add( new ExampleTreeNode( "Paging", typeof( AxisPagingUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Ruler Size", typeof( RulerSizeUC ) ) );
				
				node = rootAxes.Nodes.Add( "Scaling" );
				node.Nodes.Add( new ExampleTreeNode( "Dimension Scale", typeof( DimensionScaleUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Numeric Scale", typeof( NumericScaleUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Logarithmic Scale", typeof( LogarithmicScaleUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "DateTime Scale", typeof( DateTimeScaleUC ) ) );
				
			node = baseRoot.Nodes.Add( "Walls" );
				node.Nodes.Add( new ExampleTreeNode( "General", typeof( ExplorerSamples.Walls.WallsGeneralUC ) ) );
				
			TreeNode rootDataManipulation = baseRoot.Nodes.Add( "Data Manipulation" );
				node = rootDataManipulation.Nodes.Add( "General" );
				node.Nodes.Add( new ExampleTreeNode( "Finding", typeof( ExplorerSamples.DataManipulation.General.FindingDataUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Filtering", typeof( ExplorerSamples.DataManipulation.General.FilteringDataUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Sorting", typeof( ExplorerSamples.DataManipulation.General.SortingDataUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Evaluating", typeof( ExplorerSamples.DataManipulation.General.EvaluatingDataUC ) ) );
				
				node = rootDataManipulation.Nodes.Add( "Importing" );
				node.Nodes.Add( new ExampleTreeNode( "From OleDbDataReader", typeof( ExplorerSamples.DataManipulation.Importing.ImportingFromDataReaderUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "From DataTable and DataView", typeof( ExplorerSamples.DataManipulation.Importing.ImportingFromDataTableAndDataViewUC ) ) );

				node = rootDataManipulation.Nodes.Add( "Exporting" );
				node.Nodes.Add( new ExampleTreeNode( "Export to DataTable", typeof( ExplorerSamples.DataManipulation.Exporting.ExportingToDataTableUC ) ) );

				node = rootDataManipulation.Nodes.Add( "Binding" );
				node.Nodes.Add( new ExampleTreeNode( "To Data Adapter", typeof( ExplorerSamples.DataManipulation.Binding.BindingToDataAdapterUC ) ) );

				node = rootDataManipulation.Nodes.Add( "Empty Data Points" );
				node.Nodes.Add( new ExampleTreeNode( "Empty Data Points", typeof( ExplorerSamples.DataManipulation.EmptyDataPoints.EmptyDataPointsValuesUC ) ) );

				node = rootDataManipulation.Nodes.Add( "Functions" );
				node.Nodes.Add( new ExampleTreeNode( "Basic Functions", typeof( ExplorerSamples.DataManipulation.Functions.BasicFunctionsUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Average, Median, Min, Max", typeof( ExplorerSamples.DataManipulation.Functions.AverageMedianMinMaxUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Sum of Data Items", typeof( ExplorerSamples.DataManipulation.Functions.SumElementsUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "General Purpose Functions 1", typeof( ExplorerSamples.DataManipulation.Functions.GeneralPurpose1UC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "General Purpose Functions 2", typeof( ExplorerSamples.DataManipulation.Functions.GeneralPurpose2UC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Moving Averages", typeof( ExplorerSamples.DataManipulation.Functions.MovingAveragesUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Momentum", typeof( ExplorerSamples.DataManipulation.Functions.MomentumsUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Bollinger Bands", typeof( ExplorerSamples.DataManipulation.Functions.BollingerBandsUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Directional Movement", typeof( ExplorerSamples.DataManipulation.Functions.DirectionalMovementUC ) ) );
				node.Nodes.Add( new ExampleTreeNode( "Other Financial Functions", typeof( ExplorerSamples.DataManipulation.Functions.OtherFinancialUC ) ) );
				
			node = baseRoot.Nodes.Add( "Watermarks" );
				node.Nodes.Add( new ExampleTreeNode( "General", typeof( ExplorerSamples.Watermarks.WatermarkGeneralUC ) ) );
				
			TreeNode rootTextsAndLabels = baseRoot.Nodes.Add( "Texts and Labels" );
				rootTextsAndLabels.Nodes.Add( new ExampleTreeNode( "General", typeof( LabelGeneralUC ) ) );
				rootTextsAndLabels.Nodes.Add( new ExampleTreeNode( "XML formatted text", typeof( ExplorerSamples.TextsAndLabels.XMLFormattedTextUC ) ) );

			TreeNode rootChart = baseRoot.Nodes.Add( "Chart" );
				rootChart.Nodes.Add( new ExampleTreeNode( "Multiple Charts and Legends", typeof( MultipleChartsAndLegendsUC ) ) );
				rootChart.Nodes.Add( new ExampleTreeNode( "Fit Margin Mode", typeof( FitMarginModeUC ) ) );
				rootChart.Nodes.Add( new ExampleTreeNode( "Stretch Margin Mode", typeof( StretchMarginModeUC ) ) );
				rootChart.Nodes.Add( new ExampleTreeNode( "Stacking Charts", typeof( Xceed.Chart.Samples.Explorer.Chart.StretchMarginStackChartsUC ) ) );
				
			TreeNode rootCoordinateTransformation = baseRoot.Nodes.Add( "Coordinate transformations" );
				rootCoordinateTransformation.Nodes.Add( new ExampleTreeNode( "Scale to Viewport", typeof( Xceed.Chart.Samples.Explorer.CoordinateTransformations.ScaleToViewportUC ) ) );
				rootCoordinateTransformation.Nodes.Add( new ExampleTreeNode( "Viewport to Scale", typeof( Xceed.Chart.Samples.Explorer.CoordinateTransformations.ViewportToScaleUC ) ) );
				
			TreeNode rootRealTimeCharts = baseRoot.Nodes.Add( "Real Time Charts" );
				rootRealTimeCharts.Nodes.Add( new ExampleTreeNode( "Real Time 1", typeof( RealTimeConstLineUC ) ) );
				// Real Time 2 and 3 reuse the same types as the Stretch Margin Mode and Stacking
				// Charts entries under Chart, so both nodes open the same example.
				rootRealTimeCharts.Nodes.Add( new ExampleTreeNode( "Real Time 2", typeof( StretchMarginModeUC ) ) );
				rootRealTimeCharts.Nodes.Add( new ExampleTreeNode( "Real Time 3", typeof( StretchMarginStackChartsUC ) ) );
				rootRealTimeCharts.Nodes.Add( new ExampleTreeNode( "Waves", typeof( WavesUC ) ) );
				
			TreeNode rootLegend = baseRoot.Nodes.Add( "Legend" );
				rootLegend.Nodes.Add( new ExampleTreeNode( "General", typeof( LegendGeneralUC ) ) );
				rootLegend.Nodes.Add( new ExampleTreeNode( "Position and Style", typeof( LegendPositioningUC ) ) );
				
			TreeNode rootBackgroundAndFrame = baseRoot.Nodes.Add( "Background Frame" );
				rootBackgroundAndFrame.Nodes.Add( new ExampleTreeNode( "Standard frame", typeof( StandardBackgroundFrameUC ) ) );
				rootBackgroundAndFrame.Nodes.Add( new ExampleTreeNode( "Image frame (skin)", typeof( ImageBackgroundFrameUC ) ) );
				
			TreeNode rootInteractivity = baseRoot.Nodes.Add( "Interactivity" );
				rootInteractivity.Nodes.Add( new ExampleTreeNode( "Drag Operations", typeof( ExplorerSamples.Interactivity.DragOperationsUC ) ) );
				rootInteractivity.Nodes.Add( new ExampleTreeNode( "Mouse Events", typeof( ExplorerSamples.Interactivity.MouseEventsUC ) ) );
				rootInteractivity.Nodes.Add( new ExampleTreeNode( "Tooltips and Cursors", typeof( ExplorerSamples.Interactivity.TooltipsAndCursorUC ) ) );
				rootInteractivity.Nodes.Add( new ExampleTreeNode( "Data Zooming", typeof( ExplorerSamples.Interactivity.DataZoomToolUC ) ) );
				rootInteractivity.Nodes.Add( new ExampleTreeNode( "Data Cursor", typeof( ExplorerSamples.Interactivity.DataCursorToolUC ) ) );
				rootInteractivity.Nodes.Add( new ExampleTreeNode( "Data Panning", typeof( ExplorerSamples.Interactivity.DataPanToolUC ) ) );
				
			TreeNode rootPrinting = baseRoot.Nodes.Add( "Printing" );
				rootPrinting.Nodes.Add( new ExampleTreeNode( "General", typeof( ExplorerSamples.Printing.PrintingGeneralUC ) ) );
				
			TreeNode rootFillEffects = baseRoot.Nodes.Add( "Fill Effects" );
				rootFillEffects.Nodes.Add( new ExampleTreeNode( "Solid Colors and Materials", typeof( SolidColorUC ) ) );
				rootFillEffects.Nodes.Add( new ExampleTreeNode( "Gradients", typeof( GradientUC ) ) );
				rootFillEffects.Nodes.Add( new ExampleTreeNode( "Images", typeof( ImageUC ) ) );
				rootFillEffects.Nodes.Add( new ExampleTreeNode( "Patterns", typeof( PatternUC ) ) );
				rootFillEffects.Nodes.Add( new ExampleTreeNode( "Advanced Gradients", typeof( AdvancedGradientUC ) ) );
				
			TreeNode rootVisualEffects = baseRoot.Nodes.Add( "Visual Effects" );
				rootVisualEffects.Nodes.Add( new ExampleTreeNode( "Lights", typeof( LightsGeneralUC ) ) );
				rootVisualEffects.Nodes.Add( new ExampleTreeNode( "Antialiasing", typeof( AntialiasingGeneralUC ) ) );
				rootVisualEffects.Nodes.Add( new ExampleTreeNode( "Alpha Blending", typeof( AlphaBlendingUC ) ) );
				rootVisualEffects.Nodes.Add( new ExampleTreeNode( "Jittering", typeof( JitteringGeneralUC ) ) );
				rootVisualEffects.Nodes.Add( new ExampleTreeNode( "Lighting filter", typeof( LightingFilterUC ) ) );
				rootVisualEffects.Nodes.Add( new ExampleTreeNode( "Bevel and Emboss filter", typeof( BevelAndEmbossFilterUC ) ) );
				rootVisualEffects.Nodes.Add( new ExampleTreeNode( "Glow filter", typeof( GlowFilterUC ) ) );

			TreeNode rootVisualInterface = baseRoot.Nodes.Add( "Visual Interface Components" );
				rootVisualInterface.Nodes.Add( new ExampleTreeNode( "Chart Data Grid", typeof( ChartGridUC ) ) );
				rootVisualInterface.Nodes.Add( new ExampleTreeNode( "Customized Chart Data Grid", typeof( ChartGridCustomizedUC ) ) );
				rootVisualInterface.Nodes.Add( new ExampleTreeNode( "Chart Toolbar", typeof( ChartToolbarUC ) ) );
				rootVisualInterface.Nodes.Add( new ExampleTreeNode( "Editors Available at Runtime", typeof( VisualEditor ) ) );
			
						
			// Only the root, the full catalogue and the chart-type folder start expanded. Each
			// Expand raises AfterExpand, which switches that node to the open-folder image.
			treeRoot.Expand();

			baseRoot.Expand();

			rootChartTypes.Expand();


			// CheckBox.Checked starts false, so these assignments raise CheckedChanged and copy
			// both options into m_CodePreview. The Example tab is selected at this point, so no
			// source is rendered yet.
			HighlightCheck.Checked = true;
			CollapseDesignerCode.Checked = true;
		}

		#endregion

		/// <summary>
		/// Set on the first visit to the web tab, so later visits keep whatever page the user
		/// browsed to instead of resetting to the start page.
		/// </summary>
		private bool m_bNavigated = false;


		/// <summary>
		/// InitExampleLayout compares the requested layout with this value to decide between
		/// resizing in place and rebuilding the tab page.
		/// </summary>
		private ExampleLayout m_CurrentExampleLayout;  // detect layout change and do the necessary

		/// <summary>
		/// Its HighlightCode and CollapseDesignerCode settings mirror the two checkboxes on the
		/// code tab.
		/// </summary>
		private CSharpCodePreview m_CodePreview;

		/// <summary>
		/// The old example is torn down and the chart reset before the new control exists. The new
		/// control then gets its references, its description and toolbar are applied, and it is
		/// laid out. The chart is refreshed last, after all re-parenting is done.
		/// </summary>
		private void NavigationTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Folder nodes are plain TreeNodes. Selecting one hides the chart, but leaves the
			// previous example loaded until another example is chosen.
			if (NavTree.SelectedNode is ExampleTreeNode)
			{
                ClearCurrentExampleUC();  // dispose components of previously loaded example

                // start with something empty
                nChartControl1.Clear();
                // Returns the render device and surface to the enums' zero values (GDI+, control
                // surface), so a device set by the previous example does not carry over.
                nChartControl1.Settings.RenderDevice = default(RenderDevice);
                nChartControl1.Settings.RenderSurface = default(TargetRenderSurface);

				//
				//  Instanciate UC
				//
				ExampleTreeNode exampleTreeNode = (ExampleTreeNode)NavTree.SelectedNode;
				// Each selection constructs a new instance even if the same type was loaded
				// before. The cast throws InvalidCastException if the type does not derive from
				// ExampleBaseUC.
				ExampleBaseUC uc = (ExampleBaseUC)System.Activator.CreateInstance( exampleTreeNode.m_UserControlType );

				// These references are set after the constructor has run, so the example can use
				// them from GetDescription, GetToolbarConfig, GetLayout and later event handlers,
				// but not inside its own constructor.
				uc.m_Form			= this;
				uc.m_ChartControl	= nChartControl1;

                // update source view
                if (TabControl.SelectedTab == CodeTabPage)
                {
                    // The source is reloaded now only while the code tab is visible. Otherwise
                    // TabControl_SelectedIndexChanged loads it when the user switches to that tab.
                    m_CodePreview.UpdateSourceEditFromExample(SourceEdit, exampleTreeNode);
                }

				//
				//  Populate UI
				//
				ExampleDescription.Text = uc.GetDescription();

				// A fresh config for each example, filled in by the example. ResetToolbarConfig
				// turns its flags into the toolbar's button list, so buttons from the previous
				// example never carry over.
				ToolbarConfig tbc = new ToolbarConfig();
				uc.GetToolbarConfig( tbc );
				ResetToolbarConfig( tbc );

				// InitExampleLayout is where the new control is added to ControlsPanel. That is
				// also where ClearCurrentExampleUC finds it on the next selection.
				InitExampleLayout( uc.GetLayout(), uc );

				// Shows the chart area over the splash. Both panels fill the same region, so
				// exactly one of them is visible.
				ChartPanel.Visible = true;
				SplashPanel.Visible = false;
                nChartControl1.Refresh();    
			}
			else
			{
				// Puts the splash back over the chart area. Neither the chart nor the current
				// example is cleared here.
				SplashPanel.Visible = true;
				ChartPanel.Visible = false;
			}
		}


		/// <summary>
		/// Index 0 is the first image loaded in MainForm_Load. Setting the selected index as well
		/// keeps the icon from changing when the node is selected.
		/// </summary>
		private void NavigationTreeView_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			e.Node.ImageIndex = 0;
			e.Node.SelectedImageIndex = 0;
		}

		/// <summary>
		/// Index 1 is the second image loaded in MainForm_Load, applied to both the normal and the
		/// selected state.
		/// </summary>
		private void NavigationTreeView_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			e.Node.ImageIndex = 1;
			e.Node.SelectedImageIndex = 1;
		}
		
		
		/// <summary>
		/// The web tab loads its start page only on the first visit, because m_BNavigated is set
		/// before navigating. The code tab re-renders the selected example's source on every visit,
		/// so an example chosen or an option toggled while another tab was showing takes effect
		/// here.
		/// </summary>
		private void TabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (TabControl.SelectedTab == WebTabPage)
			{
				if (m_bNavigated == false)
				{
					m_bNavigated = true;
					NavigateToUrl("http://www.vendor.example");
				}
			}
			else if (TabControl.SelectedTab == CodeTabPage)
			{
				if (NavTree.SelectedNode is ExampleTreeNode)
				{
					ExampleTreeNode exampleTreeNode = (ExampleTreeNode)NavTree.SelectedNode;
					m_CodePreview.UpdateSourceEditFromExample(SourceEdit, exampleTreeNode);
				}
			}
		}
		
		
		/// <summary>
		/// The option is stored on the previewer first, so the next render uses it even when the
		/// code tab is hidden. The text is redrawn immediately only when the code tab is showing an
		/// example.
		/// </summary>
		private void HighlightCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// emulate source preview click
			m_CodePreview.HighlightCode = HighlightCheck.Checked;
			if (TabControl.SelectedTab == CodeTabPage)
			{
				if (NavTree.SelectedNode is ExampleTreeNode)
				{
					ExampleTreeNode exampleTreeNode = (ExampleTreeNode)NavTree.SelectedNode;
					m_CodePreview.UpdateSourceEditFromExample(SourceEdit, exampleTreeNode);
				}
			}
		}

		/// <summary>
		/// Same pattern as the highlight option: store the flag, then redraw only if the code tab
		/// is visible and an example node is selected.
		/// </summary>
		private void CollapseDesignerCode_CheckedChanged(object sender, System.EventArgs e)
		{
			// emulate source preview click
			m_CodePreview.CollapseDesignerCode = CollapseDesignerCode.Checked;
			if (TabControl.SelectedTab == CodeTabPage)
			{
				if (NavTree.SelectedNode is ExampleTreeNode)
				{
					ExampleTreeNode exampleTreeNode = (ExampleTreeNode)NavTree.SelectedNode;
					m_CodePreview.UpdateSourceEditFromExample(SourceEdit, exampleTreeNode);
				}
			}
		}

		/// <summary>
		/// Compares the clicked button against the three toolbar buttons and opens the matching
		/// page in the embedded browser. Any other button does nothing.
		/// </summary>
		private void NavToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == XceedHomeToolBarButton)
			{
				NavigateToUrl("http://www.vendor.example");
			}
			else if (e.Button == XceedProductsToolBarButton)
			{
				NavigateToUrl("http://www.vendor.example/products");
			}
			else if (e.Button == XceedAboutToolBarButton)
			{
				NavigateToUrl("http://www.vendor.example/company");
			}
		}
		
		
		/// <summary>
		/// Double-clicking the banner opens the chart's editor on the shared chart, whatever
		/// example is loaded at the time.
		/// </summary>
		private void BannerPictureBox_DoubleClick(object sender, System.EventArgs e)
		{
			nChartControl1.ShowEditor();
		}


		#region Create example controls

		// NOTE: ChartControl and ChartToolbarControl are created at runtime because at design time a 
		// ChartControl can be parented to one and only one window. Since the property browser is not
		// shown in this sample application, we out of necessity create one or more at runtime.

		private void CreateExampleControls()
		{
			// None of these controls is given a parent here. InitExampleLayout decides which ones
			// are placed on the Example tab and where.
			nChartControl1 = new Xceed.Chart.ChartControl();
			nChartToolbarControl1 = new Xceed.Chart.ChartToolbarControl();
			nCommandBar1 = new Xceed.Chart.UIControls.CommandBar();

            ExampleSplitterH = new System.Windows.Forms.Splitter();
            ExampleSplitterV = new System.Windows.Forms.Splitter();
            ExampleDescription = new System.Windows.Forms.TextBox();
            ControlsPanel = new System.Windows.Forms.Panel();
            BottomPanel = new System.Windows.Forms.Panel();
            // 
            // nChartControl1
            // 
            this.nChartControl1.Location = new System.Drawing.Point( 0, 45 );
            this.nChartControl1.Name = "nChartControl1";
            // This size is temporary. InitExampleLayout docks the chart with Fill, which overrides
            // it.
            this.nChartControl1.Size = new System.Drawing.Size( 400, 300 );
            this.nChartControl1.TabIndex = 35;
            this.nChartControl1.Text = "nChartControl1";

			// 
			// nChartToolbarControl1
			// 
			this.nChartToolbarControl1.ChartControl = null;
			// Step sizes the toolbar applies for each click of its elevation, rotation, offset,
			// chart-size and zoom buttons.
			this.nChartToolbarControl1.ElevationStep = 10F;
			this.nChartToolbarControl1.RotationStep = 10F;
			this.nChartToolbarControl1.OffsetStep = 5F;
			this.nChartToolbarControl1.ChartSizeStep = 5F;
			this.nChartToolbarControl1.ZoomStep = 5F;
			this.nChartToolbarControl1.Name = "nChartToolbarControl1";
			this.nChartToolbarControl1.Location = new System.Drawing.Point(0, 0);
			this.nChartToolbarControl1.Size = new System.Drawing.Size(440, 26);
			this.nChartToolbarControl1.TabIndex = 12;
			// 
			// nCommandBar1
			// 
			this.nCommandBar1.AddToolBar( nChartToolbarControl1, -1 );
			// Customization is off, so the user cannot rearrange the command bar. Its contents
			// come only from ResetToolbarConfig.
			this.nCommandBar1.AllowCustomize = false;
			// 
			// ExampleSplitterH
			// 
			this.ExampleSplitterH.BackColor = System.Drawing.SystemColors.Control;
			// Docked here and again in both split layouts. Its 5-pixel height is the drag handle
			// between the chart and the lower area.
			this.ExampleSplitterH.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ExampleSplitterH.Location = new System.Drawing.Point(0, 552);
			this.ExampleSplitterH.Name = "ExampleSplitterH";
			this.ExampleSplitterH.Size = new System.Drawing.Size(413, 5);
			this.ExampleSplitterH.TabIndex = 34;
			this.ExampleSplitterH.TabStop = false;
			// 
			// ExampleSplitterV
			// 
			this.ExampleSplitterV.BackColor = System.Drawing.SystemColors.Control;
			// No dock is set here. The Standard and WideScreen layouts both dock it Right, beside
			// ControlsPanel.
			this.ExampleSplitterV.Location = new System.Drawing.Point(0, 42);
			this.ExampleSplitterV.Name = "ExampleSplitterV";
			this.ExampleSplitterV.Size = new System.Drawing.Size(5, 510);
			this.ExampleSplitterV.TabIndex = 38;
			this.ExampleSplitterV.TabStop = false;
			// 
			// ExampleDescription
			// 
			this.ExampleDescription.BackColor = System.Drawing.SystemColors.Info;
			this.ExampleDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ExampleDescription.Multiline = true;
			this.ExampleDescription.Name = "ExampleDescription";
			this.ExampleDescription.ReadOnly = true;
			this.ExampleDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			// A width of 0 is fine because docking sets the width. The 150-pixel height is what
			// the Standard layout uses when it docks the description Bottom.
			this.ExampleDescription.Size = new System.Drawing.Size(0, 150);
			this.ExampleDescription.TabIndex = 37;
			this.ExampleDescription.Text = "";
			// 
			// BottomPanel
			// 
			this.BottomPanel.BackColor = System.Drawing.SystemColors.Control;
			// Its height is set from each example's control height in InitExampleLayout.
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.TabIndex = 33;
			// 
			// ControlsPanel
			// 
			this.ControlsPanel.BackColor = System.Drawing.SystemColors.Control;
			this.ControlsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// Its width and height are copied from each example's control in InitExampleLayout, so
			// the panel fits the control's designed size.
			this.ControlsPanel.Name = "ControlsPanel";
			this.ControlsPanel.TabIndex = 36;   
				
		}

		/// <summary>
		/// Layout is suspended on every affected container so that re-parenting and re-docking
		/// trigger one layout pass at the end. Add order matters: Windows Forms docks the
		/// last-added control first. So nCommandBar1, added last, claims the top edge,
		/// ControlsPanel or BottomPanel take their edges next, and the Fill-docked chart, added
		/// first, gets whatever area remains.
		/// </summary>
		private void InitExampleLayout( ExampleLayout newLayout, ExampleBaseUC uc )
		{
			TabControl.SuspendLayout();

			ExampleTabPage.SuspendLayout();

            BottomPanel.SuspendLayout();
            ControlsPanel.SuspendLayout();
            ExampleDescription.SuspendLayout();

			nCommandBar1.SuspendLayout();
            nChartControl1.SuspendLayout();
			SuspendLayout();

			// The layout is unchanged, so the containers from the last rebuild are still in place,
			// and only their sizes and the hosted example change. For example, a control of
			// 200x300 gives ControlsPanel a width of 200 and a height of 300, and BottomPanel a
			// height of 300.
			if (newLayout == m_CurrentExampleLayout)
			{
				// everything is already in place				
				BottomPanel.Height = uc.Height;
                ControlsPanel.Width = uc.Width;                
                ControlsPanel.Height = uc.Height;
				
				// Fill with new UC
				ControlsPanel.Controls.Add( uc );
			}
			else
			{
				// reset UI
				ExampleTabPage.Controls.Clear();
                BottomPanel.Controls.Clear();

				// Set on every rebuild so both controls end up with the same docking whichever
				// layout came before.
				nCommandBar1.Dock = DockStyle.Top;
				nChartControl1.Dock = DockStyle.Fill;

				switch (newLayout)
				{
					// The chart and command bar fill the tab. The description and ControlsPanel
					// are not added, so nothing of the example is shown except the chart.
					case ExampleLayout.FullScreen:

						// chart control fills all example tab page
						ExampleTabPage.Controls.Add( nChartControl1 );
						ExampleTabPage.Controls.Add( nCommandBar1 );

						break;

					// The description docks Bottom under the chart, and ControlsPanel with its
					// splitter docks Right over the tab's full height. Because ControlsPanel and
					// its splitter are added after the description, they claim the right edge
					// first.
					case ExampleLayout.Standard:

						// centered chart control and buttons at bottom
						BottomPanel.Height = uc.Height;
                        ControlsPanel.Width = uc.Width;
                        ControlsPanel.Height = uc.Height;				

						ExampleDescription.Dock = DockStyle.Bottom; 
						
						ExampleSplitterH.Dock = DockStyle.Bottom;
						ExampleSplitterV.Dock = DockStyle.Right;
						ControlsPanel.Dock = DockStyle.Right;
                    
						// The example goes into its panel before the panel joins the tab page,
						// while layout is still suspended.
						ControlsPanel.Controls.Add( uc );

						ExampleTabPage.Controls.Add( nChartControl1 );
						ExampleTabPage.Controls.Add( ExampleSplitterH );
						ExampleTabPage.Controls.Add( ExampleDescription );
						ExampleTabPage.Controls.Add( ExampleSplitterV );
						ExampleTabPage.Controls.Add( ControlsPanel );
						ExampleTabPage.Controls.Add( nCommandBar1 );

						break;

					// A strip along the bottom holds the description, a splitter and ControlsPanel
					// side by side. The chart takes the area above it, across the full width.
					case ExampleLayout.WideScreen:

						// centered chart control and buttons at bottom

                        ControlsPanel.Width = uc.Width;
                        ControlsPanel.Height = uc.Height;
						// The strip is as tall as the example's control, so the controls fit
						// without clipping vertically.
						BottomPanel.Height = uc.Height;
                        ExampleSplitterH.Dock = DockStyle.Bottom;
						BottomPanel.Dock = DockStyle.Bottom;

						ExampleDescription.Dock = DockStyle.Fill; 
						ExampleSplitterV.Dock = DockStyle.Right;
						ControlsPanel.Dock = DockStyle.Right;
						
						ControlsPanel.Controls.Add( uc );
						// Inside BottomPanel, ControlsPanel is added last, so it takes the right
						// edge first. The splitter docks next to it, and the Fill-docked
						// description takes the rest.
						BottomPanel.Controls.Add( ExampleDescription );
						BottomPanel.Controls.Add( ExampleSplitterV );
						BottomPanel.Controls.Add( ControlsPanel );

						ExampleTabPage.Controls.Add( nChartControl1 );
						ExampleTabPage.Controls.Add( ExampleSplitterH );
						ExampleTabPage.Controls.Add( BottomPanel );
						ExampleTabPage.Controls.Add( nCommandBar1 );

						break;
				}
			}

			// Resumes layout on every container suspended above. The final ResumeLayout on the
			// form performs the pending layout once for the whole new arrangement.
			nCommandBar1.ResumeLayout( );
			ControlsPanel.ResumeLayout( );
			BottomPanel.ResumeLayout( );
			ExampleDescription.ResumeLayout( );
            nChartControl1.ResumeLayout();
            ExampleTabPage.ResumeLayout( );

			TabControl.ResumeLayout( );
			ResumeLayout( );

			// Recorded only after the rearrangement completes, so the next call compares against
			// the layout that is actually on screen.
			m_CurrentExampleLayout = newLayout;
		}

		/// <summary>
		/// Builds the toolbar's button list in a fixed group order: save/export, load/edit,
		/// interactivity, camera and lights, resizing, active chart with background and frame, then
		/// device. A separator goes before a group only if something already precedes it. For
		/// example, enabling only interactivity and device gives ToggleDragTool,
		/// ToggleDataZoomTool, ToggleCursorTool, ToggleDataPanningTool, Separator, Device: six
		/// entries. An all-false config gives an empty toolbar.
		/// </summary>
		private void ResetToolbarConfig( ToolbarConfig tbc )
		{
			// set toolbar/chart control 
			nChartToolbarControl1.ChartControl = this.nChartControl1;

			ChartToolbarButtonsArray arrButtons = new ChartToolbarButtonsArray( null );

            // The save/export and load/edit groups come first and sit next to each other with no
            // separator between them.
            if (tbc.bSaveAndExport)
			{
				arrButtons.Add( ChartToolbarButtons.Save );
				arrButtons.Add( ChartToolbarButtons.SaveAs );
				arrButtons.Add( ChartToolbarButtons.Export );
			}
		
			if (tbc.bLoadAndEdit)
			{
				arrButtons.Add( ChartToolbarButtons.Load );
				arrButtons.Add( ChartToolbarButtons.Edit );
			}
		
			if (tbc.bInterctivity)
			{
				// The Count check keeps a separator out of the first position when this is the
				// first group enabled.
				if (arrButtons.Count > 0)
					arrButtons.Add( ChartToolbarButtons.Separator );

				arrButtons.Add( ChartToolbarButtons.ToggleDragTool );
				arrButtons.Add( ChartToolbarButtons.ToggleDataZoomTool );
				arrButtons.Add( ChartToolbarButtons.ToggleCursorTool );
				arrButtons.Add( ChartToolbarButtons.ToggleDataPanningTool );
				
			}
		
			if (tbc.bCameraAndLights)
			{
				if (arrButtons.Count > 0)
					arrButtons.Add( ChartToolbarButtons.Separator );

				arrButtons.Add( ChartToolbarButtons.ToggleLights );
				arrButtons.Add( ChartToolbarButtons.MoveLightsSystem );
				arrButtons.Add( ChartToolbarButtons.PerspectiveControl );
				arrButtons.Add( ChartToolbarButtons.InertiaControl );
				arrButtons.Add( ChartToolbarButtons.ToggleAutoEyeDistance );
			
			}
		
			if (tbc.bResizeChart)
			{
				if (arrButtons.Count > 0)
					arrButtons.Add( ChartToolbarButtons.Separator );

				arrButtons.Add( ChartToolbarButtons.ScaleMinus );
				arrButtons.Add( ChartToolbarButtons.ScalePlus );
				arrButtons.Add( ChartToolbarButtons.ScaleFitToScene );
				arrButtons.Add( ChartToolbarButtons.ZoomMinus );
				arrButtons.Add( ChartToolbarButtons.ZoomPlus );
				arrButtons.Add( ChartToolbarButtons.ZoomFitToScene );
				

			}

			// The active-chart and background/frame groups share a single separator. For example,
			// with only resizing and bActiveChart enabled, the list ends with ZoomFitToScene,
			// Separator, ActiveChart.
			if (tbc.bActiveChart || tbc.bBackgroundAndFrame)
			{
				if (arrButtons.Count > 0)
					arrButtons.Add( ChartToolbarButtons.Separator );
			}
						
			if (tbc.bActiveChart)
			{
				arrButtons.Add( ChartToolbarButtons.ActiveChart );
			}

			if (tbc.bBackgroundAndFrame)
			{
				arrButtons.Add( ChartToolbarButtons.Background );
				arrButtons.Add( ChartToolbarButtons.Frame );
			}
			
			if (tbc.bChangeDevice)
			{
				if (arrButtons.Count > 0)
					arrButtons.Add( ChartToolbarButtons.Separator );

				arrButtons.Add( ChartToolbarButtons.Device );
			}

			// Assigning a new array replaces the previous example's buttons outright.
			nChartToolbarControl1.ButtonsConfig = arrButtons;
		}
		#endregion

		//
		// Web Page
		// 
		private void NavigateToUrl( string sUrl )
		{
			// The ActiveX Navigate method takes its optional arguments as ref object. The code
			// passes 0 as the flags and empty strings as the target frame, post data and headers.
			object openFlags = 0;
			object targetFrame = "";
			object postData = ""; 
			object headers = ""; 
 
			WebBrowser.Navigate( sUrl, ref openFlags, ref targetFrame, ref postData, ref headers );
			WebBrowser.Refresh();
		}


		//
		//  This should be called to cleanup everythiugn leftover from a UC animation
		//  This should also be called to implicitly unregister events whose UC had registered or attached to the control
		//  because now destroying the UC to allow its leftover memory to be garbage collected (fixes crashes)
		//
		private void ClearCurrentExampleUC()
		{
			// The foreach casts each child to UserControl, so a child of any other type throws
			// InvalidCastException. Each example disconnects while it is still alive; the disposing
			// runs over a copy, since disposing removes the control from ControlsPanel.Controls.
			UserControl[] userControls = new UserControl[ControlsPanel.Controls.Count];
			ControlsPanel.Controls.CopyTo( userControls, 0 );

			foreach (UserControl userControl in userControls)
			{
                // Only example controls are asked to detach from the chart's events. Any other
                // user control in the panel is simply disposed.
                if (userControl is ExampleBaseUC )
                {
                    ((ExampleBaseUC)userControl).DisconnectFromControlEvents();
                }
            }

			foreach (UserControl userControl in userControls)
			{
                // Runs after every example has detached, so no disposed control is still hooked to
                // the shared chart.
                userControl.Dispose();
            }

			// Removes any entries still in the panel, so the next InitExampleLayout starts with an
			// empty ControlsPanel.
			ControlsPanel.Controls.Clear();
		}

	}
}
