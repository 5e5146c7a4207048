/*
 * Hosts embedded editor forms inside nested tab controls: one set for the chart control (charts,
 * legends, labels, watermarks, settings, background and, when present, interactivity) and one for
 * a single chart (series, axes, walls, view, light model). Load binds the control-level editors to
 * the control's members, while the chart-level editors get data only when the Active Chart tab is
 * entered, from the chart picked in the Charts editor's working collection. Each time that tab is
 * entered, pending chart-level edits are written back into the previously bound chart, guarded by
 * m_bActiveChartLoaded. On OK every control-level editor produces its out value, non-null results
 * replace the control's members, the chart-level edits go into the chart at the same index in the
 * new Charts collection, and the control is refreshed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.UIControls;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using SysColors = System.Drawing.SystemColors;


namespace Xceed.Chart.Core
{
	/// <summary>
	/// Modal editor that edits working copies of a chart control's parts and writes them back on
	/// OK.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	class ChartControlEditor : System.Windows.Forms.Form
	{
    /// <summary>
    /// This must be set before the form loads, because Load reads every collection and object from
    /// it.
    /// </summary>
    public ChartControlBase      m_ChartControl;    

		/// <summary>
		/// The chart the chart-level editors were last bound to, taken from the Charts editor's
		/// working collection. It is null until the Active Chart tab is first entered with an
		/// active chart, and UpdateChart writes edits back into it.
		/// </summary>
		private Chart								m_ActiveChart;
    /// <summary>
    /// Set once in Load. When false, m_InteractivityForm is never created and the Interactivity
    /// page is removed.
    /// </summary>
    private bool                m_bHasInteractivity;

    /// <summary>
    /// True only while the active-chart forms hold data loaded from m_ActiveChart.
    /// </summary>
    private bool                m_bActiveChartLoaded;

    /// <summary>
    /// Control-level collection editors, created and bound in Load and read back on OK.
    /// </summary>
    private ChartCollectionForm    m_ChartsForm;    
    private LegendCollectionForm    m_LegendsForm;    
    private InteractivityOperationsCollectionForm    m_InteractivityForm;    
    private Xceed.Chart.Standard.ChartLabelCollectionForm  m_LabelsForm;    
    private Xceed.Chart.Standard.WatermarkCollectionForm   m_WatermarksForm;        

    /// <summary>
    /// The light model and view editors are bound only on entry to the Active Chart tab. The
    /// settings and background editors are bound in Load.
    /// </summary>
    private ObjectForm          m_LightModelForm;    
    private ObjectForm          m_ChartViewForm;    
    private ObjectForm          m_SettingsForm;    
    private ObjectForm          m_BackgroundForm;

    /// <summary>
    /// Chart-level collection editors, rebound to the active chart's collections each time the
    /// Active Chart tab is entered.
    /// </summary>
    private SeriesCollectionForm     m_SeriesForm;
    private AxisCollectionForm      m_AxesForm;
    private ChartWallCollectionForm  m_WallsForm;

    private Xceed.Chart.UIControls.TabPage ChartsPage;
    private Xceed.Chart.UIControls.TabPage LegendsPage;
    private Xceed.Chart.UIControls.TabPage InteractivityPage;
    private Xceed.Chart.UIControls.TabPage BackgroundPage;
    private Xceed.Chart.UIControls.TabPage LabelsPage;
    private Xceed.Chart.UIControls.TabPage WatermarksPage;
    private Xceed.Chart.UIControls.TabPage SettingsPage;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Splitter splitter1;
    private Xceed.Chart.UIControls.TabControl PrimaryTabControl;
    private Xceed.Chart.UIControls.TabPage ChartControlPage;
    private Xceed.Chart.UIControls.TabPage ActiveChartPage;
    private Xceed.Chart.UIControls.TabPage SeriesPage;
    private Xceed.Chart.UIControls.TabPage AxesPage;
    private Xceed.Chart.UIControls.TabPage WallsPage;
    private Xceed.Chart.UIControls.TabPage LightModelPage;
    private Xceed.Chart.UIControls.TabPage Chart3DViewPage;
    private Xceed.Chart.UIControls.TabControl ActiveChartTabControl;
    private System.Windows.Forms.Button OKbutton;
    private System.Windows.Forms.Button ButtonCancel;
    private Xceed.Chart.UIControls.TabControl ChartControlTab;

		private System.ComponentModel.Container components = null;
		
		public ChartControlEditor()
		{
      InitializeComponent();      
      // Starting at null makes the first UpdateChart call in
      // PrimaryTabControl_SelectedIndexChanged return at once.
      m_ActiveChart = null;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

    
		/// <summary>
		/// OK and Cancel carry DialogResult values, so the modal dialog closes with that result
		/// after any Click handler has run. Only OK has a handler, so Cancel leaves the control
		/// untouched.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChartControlEditor));
			this.ChartControlTab = new Xceed.Chart.UIControls.TabControl();
			this.ChartsPage = new Xceed.Chart.UIControls.TabPage();
			this.LegendsPage = new Xceed.Chart.UIControls.TabPage();
			this.LabelsPage = new Xceed.Chart.UIControls.TabPage();
			this.WatermarksPage = new Xceed.Chart.UIControls.TabPage();
			this.BackgroundPage = new Xceed.Chart.UIControls.TabPage();
			this.SettingsPage = new Xceed.Chart.UIControls.TabPage();
			this.InteractivityPage = new Xceed.Chart.UIControls.TabPage();
			this.PrimaryTabControl = new Xceed.Chart.UIControls.TabControl();
			this.ChartControlPage = new Xceed.Chart.UIControls.TabPage();
			this.ActiveChartPage = new Xceed.Chart.UIControls.TabPage();
			this.ActiveChartTabControl = new Xceed.Chart.UIControls.TabControl();
			this.SeriesPage = new Xceed.Chart.UIControls.TabPage();
			this.AxesPage = new Xceed.Chart.UIControls.TabPage();
			this.WallsPage = new Xceed.Chart.UIControls.TabPage();
			this.Chart3DViewPage = new Xceed.Chart.UIControls.TabPage();
			this.LightModelPage = new Xceed.Chart.UIControls.TabPage();
			this.OKbutton = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.ChartControlTab.SuspendLayout();
			this.PrimaryTabControl.SuspendLayout();
			this.ChartControlPage.SuspendLayout();
			this.ActiveChartPage.SuspendLayout();
			this.ActiveChartTabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// ChartControlTab
			// 
			this.ChartControlTab.AllowTabReorder = false;
			this.ChartControlTab.Controls.Add(this.ChartsPage);
			this.ChartControlTab.Controls.Add(this.LegendsPage);
			this.ChartControlTab.Controls.Add(this.LabelsPage);
			this.ChartControlTab.Controls.Add(this.WatermarksPage);
			this.ChartControlTab.Controls.Add(this.BackgroundPage);
			this.ChartControlTab.Controls.Add(this.SettingsPage);
			this.ChartControlTab.Controls.Add(this.InteractivityPage);
			this.ChartControlTab.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.ChartControlTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ChartControlTab.Location = new System.Drawing.Point(0, 0);
			this.ChartControlTab.Name = "ChartControlTab";
			this.ChartControlTab.SelectedIndex = 0;
			this.ChartControlTab.SelectedTab = this.ChartsPage;
			this.ChartControlTab.Size = new System.Drawing.Size(730, 412);
			this.ChartControlTab.TabIndex = 0;
			this.ChartControlTab.SelectedTabChanged += new System.EventHandler(this.ChartControlTab_SelectedIndexChanged);
			// 
			// ChartsPage
			// 
			this.ChartsPage.Caption = "Charts";
			this.ChartsPage.Name = "ChartsPage";
			this.ChartsPage.TabIndex = 6;
			// 
			// LegendsPage
			// 
			this.LegendsPage.Caption = "Legends";
			this.LegendsPage.Name = "LegendsPage";
			this.LegendsPage.TabIndex = 1;
			// 
			// LabelsPage
			// 
			this.LabelsPage.Caption = "Labels";
			this.LabelsPage.Name = "LabelsPage";
			this.LabelsPage.TabIndex = 4;
			// 
			// WatermarksPage
			// 
			this.WatermarksPage.Caption = "Watermarks";
			this.WatermarksPage.Name = "WatermarksPage";
			this.WatermarksPage.TabIndex = 5;
			// 
			// BackgroundPage
			// 
			this.BackgroundPage.Caption = "Background";
			this.BackgroundPage.Name = "BackgroundPage";
			this.BackgroundPage.TabIndex = 3;
			// 
			// SettingsPage
			// 
			this.SettingsPage.Caption = "Settings";
			this.SettingsPage.Name = "SettingsPage";
			this.SettingsPage.TabIndex = 0;
			// 
			// InteractivityPage
			// 
			this.InteractivityPage.Caption = "Interactivity";
			this.InteractivityPage.Name = "InteractivityPage";
			this.InteractivityPage.TabIndex = 2;
			// 
			// PrimaryTabControl
			// 
			this.PrimaryTabControl.AllowTabReorder = false;
			this.PrimaryTabControl.Controls.Add(this.ChartControlPage);
			this.PrimaryTabControl.Controls.Add(this.ActiveChartPage);
			this.PrimaryTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PrimaryTabControl.Location = new System.Drawing.Point(0, 0);
			this.PrimaryTabControl.Name = "PrimaryTabControl";
			this.PrimaryTabControl.SelectedIndex = 0;
			this.PrimaryTabControl.SelectedTab = this.ChartControlPage;
			this.PrimaryTabControl.Size = new System.Drawing.Size(735, 439);
			this.PrimaryTabControl.TabIndex = 1;
			this.PrimaryTabControl.SelectedTabChanged += new System.EventHandler(this.PrimaryTabControl_SelectedIndexChanged);
			// 
			// ChartControlPage
			// 
			this.ChartControlPage.Caption = "Chart Control";
			this.ChartControlPage.Controls.Add(this.ChartControlTab);
			this.ChartControlPage.Name = "ChartControlPage";
			this.ChartControlPage.TabIndex = 0;
			// 
			// ActiveChartPage
			// 
			this.ActiveChartPage.Caption = "Active Chart";
			this.ActiveChartPage.Controls.Add(this.ActiveChartTabControl);
			this.ActiveChartPage.Name = "ActiveChartPage";
			this.ActiveChartPage.TabIndex = 1;
			// 
			// ActiveChartTabControl
			// 
			this.ActiveChartTabControl.AllowTabReorder = false;
			this.ActiveChartTabControl.Controls.Add(this.SeriesPage);
			this.ActiveChartTabControl.Controls.Add(this.AxesPage);
			this.ActiveChartTabControl.Controls.Add(this.WallsPage);
			this.ActiveChartTabControl.Controls.Add(this.Chart3DViewPage);
			this.ActiveChartTabControl.Controls.Add(this.LightModelPage);
			this.ActiveChartTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ActiveChartTabControl.Location = new System.Drawing.Point(0, 0);
			this.ActiveChartTabControl.Name = "ActiveChartTabControl";
			this.ActiveChartTabControl.SelectedIndex = 0;
			this.ActiveChartTabControl.SelectedTab = this.SeriesPage;
			this.ActiveChartTabControl.Size = new System.Drawing.Size(730, 412);
			this.ActiveChartTabControl.TabIndex = 0;
			this.ActiveChartTabControl.SelectedTabChanged += new System.EventHandler(this.ActiveChartTabControl_SelectedIndexChanged);
			// 
			// SeriesPage
			// 
			this.SeriesPage.Caption = "Series";
			this.SeriesPage.Name = "SeriesPage";
			this.SeriesPage.TabIndex = 0;
			// 
			// AxesPage
			// 
			this.AxesPage.Caption = "Axes";
			this.AxesPage.Name = "AxesPage";
			this.AxesPage.TabIndex = 1;
			// 
			// WallsPage
			// 
			this.WallsPage.Caption = "Walls";
			this.WallsPage.Name = "WallsPage";
			this.WallsPage.TabIndex = 2;
			// 
			// Chart3DViewPage
			// 
			this.Chart3DViewPage.Caption = "View";
			this.Chart3DViewPage.Name = "Chart3DViewPage";
			this.Chart3DViewPage.TabIndex = 4;
			// 
			// LightModelPage
			// 
			this.LightModelPage.Caption = "Light Model";
			this.LightModelPage.Name = "LightModelPage";
			this.LightModelPage.TabIndex = 3;
			// 
			// OKbutton
			// 
			this.OKbutton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKbutton.Location = new System.Drawing.Point(572, 447);
			this.OKbutton.Name = "OKbutton";
			this.OKbutton.TabIndex = 3;
			this.OKbutton.Text = "OK";
			this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(654, 447);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 4;
			this.ButtonCancel.Text = "Cancel";
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 440);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(735, 35);
			this.panel1.TabIndex = 5;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Enabled = false;
			this.splitter1.Location = new System.Drawing.Point(0, 439);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(735, 1);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			// 
			// ChartControlEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(735, 475);
			this.Controls.Add(this.OKbutton);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.PrimaryTabControl);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ChartControlEditor";
			this.ShowInTaskbar = false;
			this.Text = "Chart Editor";
			this.Load += new System.EventHandler(this.ChartControlEditor_Load);
			this.ChartControlTab.ResumeLayout(false);
			this.PrimaryTabControl.ResumeLayout(false);
			this.ChartControlPage.ResumeLayout(false);
			this.ActiveChartPage.ResumeLayout(false);
			this.ActiveChartTabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

    /// <summary>
    /// m_ChartControl must already be non-null here, because every control-level editor reads a
    /// member from it. The chart-level editors are created empty and filled later by
    /// PrimaryTabControl_SelectedIndexChanged.
    /// </summary>
    private void ChartControlEditor_Load(object sender, System.EventArgs e)
    {
      // Set This setting because else, it does not work well
      PrimaryTabControl.HasArrows = false;
      ChartControlTab.HasArrows = false;
      ActiveChartTabControl.HasArrows = false;
      m_bActiveChartLoaded = false;

 			// Each editor is embedded borderless and fills its tab page.
 			m_ChartsForm = new ChartCollectionForm(false);
			ChartsPage.Controls.Add(m_ChartsForm);			
			// Collection editors only receive their In collection in this method, and no
			// UpdateFromInCollection call is made for them here. The object editors below do call
			// UpdateFromInObject explicitly.
			m_ChartsForm.m_CollectionIn = m_ChartControl.Charts;
			m_ChartsForm.FormBorderStyle = FormBorderStyle.None;
			m_ChartsForm.Dock = DockStyle.Fill;  
      m_ChartsForm.Show();
      
      // LEGENDS
 			m_LegendsForm = new LegendCollectionForm(false);
			LegendsPage.Controls.Add(m_LegendsForm);
			m_LegendsForm.m_CollectionIn = m_ChartControl.Legends;
			m_LegendsForm.FormBorderStyle = FormBorderStyle.None;
			m_LegendsForm.Dock = DockStyle.Fill;  
   		m_LegendsForm.Show();

      // LABELS
			m_LabelsForm = new Xceed.Chart.Standard.ChartLabelCollectionForm(false);
			LabelsPage.Controls.Add(m_LabelsForm);
			m_LabelsForm.m_CollectionIn = m_ChartControl.Labels;
			m_LabelsForm.FormBorderStyle = FormBorderStyle.None;
			m_LabelsForm.Dock = DockStyle.Fill;  
			m_LabelsForm.Show();

      // WATERMARKS
			m_WatermarksForm = new Xceed.Chart.Standard.WatermarkCollectionForm(false);
			WatermarksPage.Controls.Add(m_WatermarksForm);			
			m_WatermarksForm.m_CollectionIn = m_ChartControl.Watermarks;
			m_WatermarksForm.FormBorderStyle = FormBorderStyle.None;
			m_WatermarksForm.Dock = DockStyle.Fill;  
			m_WatermarksForm.Show();

      // SETTINGS
 			m_SettingsForm = new ObjectForm(false);
			SettingsPage.Controls.Add(m_SettingsForm);
			m_SettingsForm.m_ObjectIn = m_ChartControl.Settings;
			m_SettingsForm.FormBorderStyle = FormBorderStyle.None;
			m_SettingsForm.Dock = DockStyle.Fill;  
			// The In object is assigned before UpdateFromInObject and Show, so the editor builds
			// its working object from the control's settings.
			m_SettingsForm.UpdateFromInObject();
			m_SettingsForm.Show();

      // BACKGROUND
 			m_BackgroundForm = new ObjectForm(false);
			BackgroundPage.Controls.Add(m_BackgroundForm);
			m_BackgroundForm.m_ObjectIn = m_ChartControl.Background;
			m_BackgroundForm.FormBorderStyle = FormBorderStyle.None;
			m_BackgroundForm.Dock = DockStyle.Fill;  
			m_BackgroundForm.UpdateFromInObject();
			m_BackgroundForm.Show();

      // Interactivity
      
      if (null != m_ChartControl.InteractivityOperations)
      {
        m_bHasInteractivity = true;
        m_InteractivityForm = new InteractivityOperationsCollectionForm(false);
  			InteractivityPage.Controls.Add(m_InteractivityForm);
  			m_InteractivityForm.m_CollectionIn = m_ChartControl.InteractivityOperations;
  			m_InteractivityForm.FormBorderStyle = FormBorderStyle.None;
  			m_InteractivityForm.Dock = DockStyle.Fill;  
  			m_InteractivityForm.Show();
      }
      else
      {
        m_bHasInteractivity = false;
        // Without interactivity operations the page is removed and no form is created.
        // m_bHasInteractivity guards every later use of m_InteractivityForm.
        ChartControlTab.TabPages.Remove(InteractivityPage);
        ChartControlTab.SelectedIndex = 0;
      }

      // Series 
 			m_SeriesForm = new SeriesCollectionForm(false);
			SeriesPage.Controls.Add(m_SeriesForm);			
			m_SeriesForm.FormBorderStyle = FormBorderStyle.None;
			m_SeriesForm.Dock = DockStyle.Fill;  
			m_SeriesForm.Show();

      // AXES
			m_AxesForm = new AxisCollectionForm(false);
			AxesPage.Controls.Add(m_AxesForm);			
			m_AxesForm.FormBorderStyle = FormBorderStyle.None;
			m_AxesForm.Dock = DockStyle.Fill;  
			m_AxesForm.Show();

      // Walls
 			m_WallsForm = new ChartWallCollectionForm(false);
      WallsPage.Controls.Add(m_WallsForm);
			m_WallsForm.FormBorderStyle = FormBorderStyle.None;
			m_WallsForm.Dock = DockStyle.Fill;  
			m_WallsForm.Show();

      // LIGHT MODEL
      m_LightModelForm = new ObjectForm(false);
      LightModelPage.Controls.Add(m_LightModelForm);
			m_LightModelForm.FormBorderStyle = FormBorderStyle.None;
			m_LightModelForm.Dock = DockStyle.Fill;  
			// This runs before any m_ObjectIn is assigned to this editor in this method. The same
			// holds for the view editor below.
			m_LightModelForm.UpdateFromInObject();
			m_LightModelForm.Show();

      // CHART 3D Appearance
      m_ChartViewForm = new ObjectForm(false);
      Chart3DViewPage.Controls.Add(m_ChartViewForm);
			m_ChartViewForm.FormBorderStyle = FormBorderStyle.None;
			m_ChartViewForm.Dock = DockStyle.Fill;  
			m_ChartViewForm.UpdateFromInObject();
      m_ChartViewForm.Show();      
    }

    /// <summary>
    /// Returns null for an empty collection or an ActiveChart index outside 0..Count-1.
    /// </summary>
    private Chart GetActiveChart(ChartCollection chartCol)
    {
      if (chartCol.Count == 0)
        return null;

      int index = chartCol.ActiveChart;

      if (index < 0 || index >= chartCol.Count )
        return null;

      return chartCol[index];
    }

    /// <summary>
    /// Runs on every primary tab change but does work only on entry to the Active Chart page. It
    /// saves the previous chart's edits, rebinds the chart-level editors and matches the preview
    /// devices to the current render device.
    /// </summary>
    private void PrimaryTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Update all of the chart original collection if the active chart changes
      // And select that chart
      if ( PrimaryTabControl.SelectedTab != ActiveChartPage )
        return;

      // The active chart comes from the Charts form's working collection, so a chart added or
      // reselected in this dialog is picked up before OK is pressed.
      Chart activeChart= GetActiveChart((ChartCollection)m_ChartsForm.m_Collection);

      // With no active chart the page is disabled and its editors are cleared below.
      ActiveChartPage.Enabled = (activeChart != null);
      
      // Write the forms' pending edits into the chart they were loaded from before they are
      // rebound. Reversing these two lines would copy the old chart's edits onto the new active
      // chart.
      UpdateChart(m_ActiveChart);
      m_ActiveChart = activeChart;

      // With no active chart, every chart-level editor is reloaded from a null In value. Clearing
      // the flag makes UpdateChart and the settings flush skip until the editors are rebound.
      if ( m_ActiveChart == null )
      {
        m_SeriesForm.m_CollectionIn = null;
        m_SeriesForm.UpdateFromInCollection();
        m_AxesForm.m_CollectionIn = null;
        m_AxesForm.UpdateFromInCollection();
        m_WallsForm.m_CollectionIn = null;
        m_WallsForm.UpdateFromInCollection();
        m_LightModelForm.m_ObjectIn = null;
        m_LightModelForm.UpdateFromInObject();
        m_ChartViewForm.m_ObjectIn = null;
        m_ChartViewForm.UpdateFromInObject();

        m_bActiveChartLoaded = false;
        return;
      }

      // The editors are bound to the active chart's own members in the working collection, so
      // UpdateChart later replaces those members on that same chart object.
      m_SeriesForm.m_CollectionIn = m_ActiveChart.Series;
      m_SeriesForm.UpdateFromInCollection();
      m_AxesForm.m_CollectionIn = m_ActiveChart.Axes;
      m_AxesForm.UpdateFromInCollection();
      m_WallsForm.m_CollectionIn = m_ActiveChart.Walls;
      m_WallsForm.UpdateFromInCollection();
      m_LightModelForm.m_ObjectIn = m_ActiveChart.LightModel;
      m_LightModelForm.UpdateFromInObject();
      m_ChartViewForm.m_ObjectIn = m_ActiveChart.View;
      m_ChartViewForm.UpdateFromInObject();

      GraphicsDeviceBase newPreviewDevice;
      // These casts rely on the settings editor holding a Settings object and on each object
      // editor hosting the matching editor control. A different type would throw
      // InvalidCastException.
      Settings settings = (Settings)m_SettingsForm.m_Object;

      LightModelEditorUC lightModelUC = (LightModelEditorUC)m_LightModelForm.m_UserControl;
      ViewEditorUC pViewUC = (ViewEditorUC)m_ChartViewForm.m_UserControl;      

      BackgroundEditorUC backgroundUC = (BackgroundEditorUC)m_BackgroundForm.m_UserControl;

      // Settings come from the settings form's working object, so a render device changed but not
      // yet confirmed still applies. A preview is rebuilt only when its device type differs from
      // that device.
      if ( settings.RenderDevice != lightModelUC.m_Preview.GetDeviceType() )
      {
        // Each of the three previews is checked separately, so one may get a new device while the
        // others keep theirs. Each rebuild creates its own device instance.
        newPreviewDevice = ChartControlBase.CreatePreviewDevice( settings.RenderDevice );
        lightModelUC.UpdatePreviewDevice( newPreviewDevice );
      }

      if ( settings.RenderDevice != pViewUC.m_Preview.GetDeviceType() )
      {
        newPreviewDevice = ChartControlBase.CreatePreviewDevice( settings.RenderDevice );
        pViewUC.UpdatePreviewDevice( newPreviewDevice );
      }

      if ( settings.RenderDevice != backgroundUC.m_Preview.GetDeviceType() )
      {
        newPreviewDevice = ChartControlBase.CreatePreviewDevice( settings.RenderDevice );
        backgroundUC.UpdatePreviewDevice( newPreviewDevice );
      }

      // Set last, after binding succeeded, so UpdateChart acts only on editors that hold this
      // chart's data.
      m_bActiveChartLoaded = true;
    }

    /// <summary>
    /// Each editor first produces its out value, and that object then replaces the whole member on
    /// the chart. Series, walls, axes, light model and view are all swapped, not merged.
    /// </summary>
    private void UpdateChart( Chart chart )
    {
      // This does nothing unless the active-chart forms were loaded from a chart. Otherwise their
      // empty contents would overwrite the chart's series, axes, walls, light model and view.
      if ( chart == null || !m_bActiveChartLoaded )
        return;

      // WORKAROUND Update the charts but when the active chart selection changed
      m_SeriesForm.UpdateOutCollection();
      chart.Series  = (SeriesCollection)m_SeriesForm.m_CollectionOut;
      m_WallsForm.UpdateOutCollection();
      chart.Walls   = (ChartWallCollection)m_WallsForm.m_CollectionOut;
      m_AxesForm.UpdateOutCollection();
      chart.Axes     = (AxisCollection)m_AxesForm.m_CollectionOut;

      m_LightModelForm.UpdateOutObject();
      chart.LightModel = (Xceed.Chart.Standard.LightModel)m_LightModelForm.m_ObjectOut;
      m_ChartViewForm.UpdateOutObject();
      chart.View       = (Xceed.Chart.Standard.View)m_ChartViewForm.m_ObjectOut;
    }

    /// <summary>
    /// Every form must write its out value before anything is transferred to the control.
    /// </summary>
    private void OKbutton_Click(object sender, System.EventArgs e)
    {
      // Update the result of the editors
      m_ChartsForm.UpdateOutCollection();
      m_LegendsForm.UpdateOutCollection();
      m_LabelsForm.UpdateOutCollection();
      m_WatermarksForm.UpdateOutCollection();

      m_SettingsForm.UpdateOutObject();
      m_BackgroundForm.UpdateOutObject();

      //Update the InOut interactivity
      if ( m_bHasInteractivity )
        m_InteractivityForm.UpdateOutCollection();

        
      // Transfer the result to the ChartControl
      if (null != m_ChartsForm.m_CollectionOut)
        m_ChartControl.Charts = (ChartCollection)m_ChartsForm.m_CollectionOut;

      // A null out value leaves the control's existing member in place. The same pattern applies
      // to every transfer below.
      if (null != m_LegendsForm.m_CollectionOut)
        m_ChartControl.Legends = (LegendCollection)m_LegendsForm.m_CollectionOut;

      if (null != m_WatermarksForm.m_CollectionOut)
        m_ChartControl.Watermarks = (Xceed.Chart.Standard.WatermarkCollection)m_WatermarksForm.m_CollectionOut;

      if (null != m_LabelsForm.m_CollectionOut)
        m_ChartControl.Labels = (Xceed.Chart.Standard.ChartLabelCollection)m_LabelsForm.m_CollectionOut;


      // Short-circuit evaluation keeps m_InteractivityForm from being read when it was never
      // created.
      if ( ( m_bHasInteractivity ) && (null != m_InteractivityForm.m_CollectionOut ) )
        m_ChartControl.InteractivityOperations = (InteractivityOperationsCollection)m_InteractivityForm.m_CollectionOut;



      if (null != m_SettingsForm.m_ObjectOut)
      {
          m_ChartControl.Settings = (Settings)m_SettingsForm.m_ObjectOut;
      }
      
      if (null != m_BackgroundForm.m_ObjectOut)
      {
        m_ChartControl.Background = (Xceed.Chart.Standard.Background)m_BackgroundForm.m_ObjectOut;
      }


      // Check if must update the active chart
      // Use the chart at the position of the chart the active-chart forms were loaded from.
      int nActiveChart = m_ChartsForm.m_Collection.IndexOf( m_ActiveChart );
      Chart activeChart= ( nActiveChart >= 0 && nActiveChart < m_ChartControl.Charts.Count ) ? m_ChartControl.Charts[nActiveChart] : null;


      // This is a no-op when the Active Chart tab was never opened, or when it was last opened
      // with no active chart.
      UpdateChart( activeChart );
      
      // Redraws the control so the transferred collections and objects show at once.
      m_ChartControl.Refresh();
    }

    /// <summary>
    /// Runs on every chart-level tab change, but only entry to the Series page does anything. It
    /// uses m_ActiveChart directly and writes into it immediately rather than on OK.
    /// </summary>
    private void ActiveChartTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if ( this.ActiveChartTabControl.SelectedTab == SeriesPage )
      {
        // Entering the Series tab first stores axis edits and then round-trips the series through
        // the chart. This lets the series editor see the current axes.
        m_AxesForm.UpdateOutCollection();
        // The chart's axes are replaced here, before the series round trip below, so the reloaded
        // series editor works against the edited axes.
        m_ActiveChart.Axes = (AxisCollection)m_AxesForm.m_CollectionOut;

        // Capture the selection before the reload below, which rebuilds the list.
        int nSeriesIndex = m_SeriesForm.m_nSelObj;
        m_SeriesForm.UpdateOutCollection();
        // The series editor's out collection goes into the chart and is then reloaded as its In
        // collection. This replaces the editor's working copy with one built from the chart.
        m_ActiveChart.Series = (SeriesCollection)m_SeriesForm.m_CollectionOut;

        m_SeriesForm.m_CollectionIn = m_ActiveChart.Series;
        m_SeriesForm.UpdateFromInCollection();
        // Restore the series that was selected before the collection was reloaded.
        m_SeriesForm.SelectObject( nSeriesIndex );
      }
    }

    private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
    }

    /// <summary>
    /// Flushes settings edits to the settings editor's out object when the control-level tab at
    /// index 0 is selected. It does so only while the chart-level editors hold a loaded chart.
    /// </summary>
    private void ChartControlTab_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Index 0 is the first page of this tab control. Settings edits are flushed to their out
      // object only while active-chart forms are loaded.
      if ( (ChartControlTab.SelectedIndex == 0) &&
        (m_bActiveChartLoaded) )
      {
        m_SettingsForm.UpdateOutObject();        
      }

    }    
  }
}
