/*
 * Hosts a DataSeriesGrid under a toolbar panel so the data of one chart series at a time can be
 * viewed and edited. Assigning ChartControl fills the chart combo. Selecting a chart fills the
 * series combo, and selecting a series loads it into the grid, shows any editor control the series
 * supplies and sets the caption. The indices m_nCurChart and m_nCurSeries, with -1 for none, are
 * shared state read by GetSeries, which the copy actions and the row-change handler use to find
 * their target series. Toolbar buttons copy data between grid and series, and with BindToChart on,
 * table row changes are pushed to the series automatically.
 */
namespace Xceed.Chart
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Runtime.InteropServices;
  using System.ComponentModel;
  using Xceed.Chart.Core;
  using System.Data;
  using ChartGridButtonsMask = Xceed.Chart.UIControls.ChartGridButtonsMask;

  // ChartGridControl class
  [ToolboxBitmap( typeof( ChartGridControl ) ), ClassInterface( ClassInterfaceType.AutoDual )]
  [ToolboxItem( true )]
  public class ChartGridControl : System.Windows.Forms.UserControl
  {
    #region CTor
    public ChartGridControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // With no chart control and both indices at -1 nothing is selected, so GetSeries returns
      // null until a chart control is assigned.
      m_ChartControl = null;
      m_nCurChart = -1;
      m_nCurSeries = -1;
      m_bToolbarVisible = true;
      m_ChartGridButtonsMask = ChartGridButtonsMask.All;
      m_bBindToChart = false;

      // Basically to bind to a new DataView
      Grid.DataSourceChanged += new EventHandler( OnDataSourceChanged );

    }
    #endregion

    #region Properties
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [Category( "Xceed ChartGrid" )]
    [Description( "The ChartControl attached to the grid" )]
    public ChartControl ChartControl
    {
      get { return (m_ChartControl); }
      // Rebuilds the chart list at once. Through the combo's SelectedIndexChanged this cascades to
      // selecting the first chart and its first series, or to clearing the grid when the value is
      // null.
      set
      {
        m_ChartControl = value;
        UpdateChartCombo();
      }
    }

    [Category( "Xceed ChartGrid" )]
    [Description( "Updates the grid control from the specified chart" )]
    public void UpdateFromChart()
    {
      // Re-reads the chart and series names from the current ChartControl, so it picks up charts
      // or series added, removed or renamed since the last call; the selection resets to the first
      // chart and series.
      UpdateChartCombo();
    }

    [Category( "Xceed ChartGrid" )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [Description( "Controls the displayed buttons" )]
    public ChartGridButtonsMask ChartGridButtonsMask
    {
      get { return (m_ChartGridButtonsMask); }
      set
      {
        // Applied at once: UpdateToolbar re-evaluates the panel and the visibility of every combo
        // and button.
        m_ChartGridButtonsMask = value;
        UpdateToolbar();
      }
    }

    [Category( "Xceed ChartGrid" )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [Description( "Controls the visibility of the grid toolbar" )]
    public bool ToolbarVisible
    {
      get { return (m_bToolbarVisible); }
      set
      {
        // Hiding the toolbar also makes UpdateSeriesMask return early, so the grid's excluded
        // columns stay as they were.
        m_bToolbarVisible = value;
        UpdateToolbar();
      }
    }

    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [Category( "Xceed ChartGrid" )]
    [Description( "Gives you access to the data series grid" )]
    public Xceed.Chart.Core.DataSeriesGrid DataSeriesGrid
    {
      get
      {
        return (Grid);
      }
      set
      {
        // The replacement grid is re-docked and its DataSourceChanged hooked, so row-change
        // binding keeps working with it.
        Grid = value;
        Grid.Dock = DockStyle.Fill;
        Grid.DataSourceChanged += new EventHandler( OnDataSourceChanged );
        // The add order sets docking priority: ControlPanel, added last, docks first at the top,
        // then splitter3 and UserControlContainer, and Grid fills what is left.
        Controls.Clear();
        Controls.AddRange( new Control[] { Grid, UserControlContainer, splitter3, ControlPanel } );
      }
    }

    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [Category( "Xceed ChartGrid" )]
    [Description( "Binds the Grid to the Chart control" )]
    public bool BindToChart
    {
      get { return ( m_bBindToChart ); }
      set
      {
        // Binding and the manual copy buttons are exclusive: while bound, OnRowChanged writes each
        // row change to the series, so both copy buttons are disabled. BindToChartButton is not a
        // toggle style, so its pushed look is set here.
        m_bBindToChart = value;
        UpdateSeriesButton.Enabled = !m_bBindToChart;
        UpdateFromSeriesButton.Enabled = !m_bBindToChart;
        BindToChartButton.Pushed = m_bBindToChart;
      }
    }
    #endregion

    #region Protected data
    protected ChartGridButtonsMask m_ChartGridButtonsMask;
    protected bool m_bToolbarVisible;
    /// <summary>
    /// Index into m_ChartControl.Charts of the chart whose series fill the series combo; -1 when
    /// none.
    /// </summary>
    protected int m_nCurChart;
    /// <summary>
    /// Index into the current chart's Series of the series loaded in the grid; -1 when none.
    /// </summary>
    protected int m_nCurSeries;
    protected ChartControl m_ChartControl;
    protected System.Windows.Forms.ContextMenu SeriesMenu;
    protected bool m_bBindToChart;
    #endregion

    #region Protected controls
    protected ImageList ImageList;
    protected Xceed.Chart.Core.DataSeriesGrid Grid;
    private System.Windows.Forms.Splitter splitter3;
    private System.Windows.Forms.Panel ControlPanel;
    // toolbar
    protected System.Windows.Forms.ToolBar GridToolBar;
    private System.Windows.Forms.Splitter splitter2;
    private System.Windows.Forms.ComboBox SeriesCombo;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.ComboBox ChartCombo;
    protected System.Windows.Forms.ToolBarButton ShowAppearanceButton;
    protected System.Windows.Forms.ToolBarButton ShowInteractivityButton;
    protected System.Windows.Forms.ToolBarButton UpdateFromSeriesButton;
    protected System.Windows.Forms.ToolBarButton UpdateSeriesButton;
    protected System.Windows.Forms.ToolBarButton BindToChartButton;
    /// <summary>
    /// Top-docked panel between the toolbar and the grid that hosts a series' own editor control;
    /// its size is zero when the series offers none.
    /// </summary>
    private System.Windows.Forms.Panel UserControlContainer;
    private System.ComponentModel.IContainer components;

    #endregion

    #region Creation/Dispose code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // components owns the ImageList; child controls are disposed by the base class.
      if ( disposing )
      {
        if ( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Grid's BeginInit/EndInit and the SuspendLayout/ResumeLayout pairs defer initialization and
    /// layout until all properties are set. The grid starts with XValues excluded, the same base
    /// mask UpdateSeriesMask computes.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChartGridControl));
      this.ImageList = new System.Windows.Forms.ImageList(this.components);
      this.SeriesMenu = new System.Windows.Forms.ContextMenu();
      this.Grid = new Xceed.Chart.Core.DataSeriesGrid();
      this.splitter3 = new System.Windows.Forms.Splitter();
      this.ControlPanel = new System.Windows.Forms.Panel();
      this.GridToolBar = new System.Windows.Forms.ToolBar();
      this.ShowAppearanceButton = new System.Windows.Forms.ToolBarButton();
      this.ShowInteractivityButton = new System.Windows.Forms.ToolBarButton();
      this.UpdateFromSeriesButton = new System.Windows.Forms.ToolBarButton();
      this.UpdateSeriesButton = new System.Windows.Forms.ToolBarButton();
      this.BindToChartButton = new System.Windows.Forms.ToolBarButton();
      this.splitter2 = new System.Windows.Forms.Splitter();
      this.SeriesCombo = new System.Windows.Forms.ComboBox();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.ChartCombo = new System.Windows.Forms.ComboBox();
      this.UserControlContainer = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
      this.ControlPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // ImageList
      // 
      this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
      this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList.ImageStream")));
      this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
      //
      // Grid
      //
      this.Grid.DataMember = "";
      this.Grid.Dock = DockStyle.Fill;
      this.Grid.ExcludedSeries = Xceed.Chart.Core.DataSeriesMask.XValues;
      this.Grid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.Grid.IncludedSeries = Xceed.Chart.Core.DataSeriesMask.Values;
      this.Grid.Location = new System.Drawing.Point(0, 30);
      this.Grid.Name = "Grid";
      this.Grid.Size = new System.Drawing.Size(403, 256);
      this.Grid.TabIndex = 0;
      // 
      // splitter3
      // 
      this.splitter3.Dock = DockStyle.Top;
      this.splitter3.Enabled = false;
      this.splitter3.Location = new System.Drawing.Point(0, 25);
      this.splitter3.Name = "splitter3";
      this.splitter3.Size = new System.Drawing.Size(403, 5);
      this.splitter3.TabIndex = 7;
      this.splitter3.TabStop = false;
      // 
      // ControlPanel
      // 
      this.ControlPanel.Controls.Add(this.GridToolBar);
      this.ControlPanel.Controls.Add(this.splitter2);
      this.ControlPanel.Controls.Add(this.SeriesCombo);
      this.ControlPanel.Controls.Add(this.splitter1);
      this.ControlPanel.Controls.Add(this.ChartCombo);
      this.ControlPanel.Dock = DockStyle.Top;
      this.ControlPanel.Location = new System.Drawing.Point(0, 0);
      this.ControlPanel.Name = "ControlPanel";
      this.ControlPanel.Size = new System.Drawing.Size(403, 25);
      this.ControlPanel.TabIndex = 6;
      // 
      // GridToolBar
      // 
      this.GridToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      this.GridToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                    this.ShowAppearanceButton,
                                                                                    this.ShowInteractivityButton,
                                                                                    this.UpdateFromSeriesButton,
                                                                                    this.UpdateSeriesButton,
                                                                                    this.BindToChartButton});
      this.GridToolBar.Dock = DockStyle.Fill;
      this.GridToolBar.DropDownArrows = true;
      this.GridToolBar.ImageList = this.ImageList;
      this.GridToolBar.Location = new System.Drawing.Point(200, 0);
      this.GridToolBar.Name = "GridToolBar";
      this.GridToolBar.ShowToolTips = true;
      this.GridToolBar.Size = new System.Drawing.Size(203, 28);
      this.GridToolBar.TabIndex = 3;
      this.GridToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler( this.GridToolBar_ButtonClick );
      // 
      // ShowAppearanceButton
      // 
      this.ShowAppearanceButton.ImageIndex = 0;
      this.ShowAppearanceButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
      this.ShowAppearanceButton.ToolTipText = "Show Appearance Data";
      // 
      // ShowInteractivityButton
      // 
      this.ShowInteractivityButton.ImageIndex = 1;
      this.ShowInteractivityButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
      this.ShowInteractivityButton.ToolTipText = "Show Interactivity Data";
      // 
      // UpdateFromSeriesButton
      // 
      this.UpdateFromSeriesButton.ImageIndex = 2;
      this.UpdateFromSeriesButton.ToolTipText = "Update Grid From Series";
      // 
      // UpdateSeriesButton
      // 
      this.UpdateSeriesButton.ImageIndex = 3;
      this.UpdateSeriesButton.ToolTipText = "Update Series From Grid";
      // 
      // BindToChartButton
      // 
      this.BindToChartButton.ImageIndex = 4;
      this.BindToChartButton.ToolTipText = "Binds the Chart to the Grid";
      // 
      // splitter2
      // 
      this.splitter2.Location = new System.Drawing.Point(197, 0);
      this.splitter2.Name = "splitter2";
      this.splitter2.Size = new System.Drawing.Size(3, 25);
      this.splitter2.TabIndex = 7;
      this.splitter2.TabStop = false;
      // 
      // SeriesCombo
      // 
      this.SeriesCombo.Dock = DockStyle.Left;
      this.SeriesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.SeriesCombo.Location = new System.Drawing.Point(100, 0);
      this.SeriesCombo.Name = "SeriesCombo";
      this.SeriesCombo.Size = new System.Drawing.Size(97, 21);
      this.SeriesCombo.TabIndex = 4;
      this.SeriesCombo.SelectedIndexChanged += new System.EventHandler( this.SeriesCombo_SelectedIndexChanged );
      // 
      // splitter1
      // 
      this.splitter1.Location = new System.Drawing.Point(97, 0);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(3, 25);
      this.splitter1.TabIndex = 6;
      this.splitter1.TabStop = false;
      // 
      // ChartCombo
      // 
      this.ChartCombo.Dock = DockStyle.Left;
      this.ChartCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ChartCombo.Location = new System.Drawing.Point(0, 0);
      this.ChartCombo.Name = "ChartCombo";
      this.ChartCombo.Size = new System.Drawing.Size(97, 21);
      this.ChartCombo.TabIndex = 5;
      this.ChartCombo.SelectedIndexChanged += new System.EventHandler( this.ChartCombo_SelectedIndexChanged );
      // 
      // UserControlContainer
      // 
      this.UserControlContainer.Dock = DockStyle.Top;
      this.UserControlContainer.Location = new System.Drawing.Point(0, 30);
      this.UserControlContainer.Name = "UserControlContainer";
      this.UserControlContainer.Size = new System.Drawing.Size(403, 0);
      this.UserControlContainer.TabIndex = 8;
      // 
      // ChartGridControl
      // 
      this.Controls.Add(this.Grid);
      this.Controls.Add(this.UserControlContainer);
      this.Controls.Add(this.splitter3);
      this.Controls.Add(this.ControlPanel);
      this.Name = "ChartGridControl";
      this.Size = new System.Drawing.Size(403, 286);
      this.Load += new System.EventHandler(this.ChartGridControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
      this.ControlPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    #region Event handlers

    /// <summary>
    /// Update writes the grid into the current series and redraws the chart; UpdateFromSeries
    /// reloads the grid from it. Both act on whatever GetSeries returns for the current indices.
    /// </summary>
    private void GridToolBar_ButtonClick( object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e )
    {
      if ( e.Button == UpdateSeriesButton )
      {
        Grid.UpdateSeries( GetSeries() );
        if ( m_ChartControl != null )
        {
          m_ChartControl.Refresh();
        }
      }
      else if ( e.Button == UpdateFromSeriesButton )
      {
        Grid.UpdateFromSeries( GetSeries() );
      }
      else if ( e.Button == ShowAppearanceButton )
      {
        // Both toggle buttons first write pending grid edits to the series, then recompute the
        // excluded columns from the buttons' pushed state and reload the grid, so the edits carry
        // into the new column set.
        Grid.UpdateSeries( GetSeries() );
        UpdateSeriesMask();
        Grid.UpdateFromSeries( GetSeries() );
      }
      else if ( e.Button == ShowInteractivityButton )
      {
        Grid.UpdateSeries( GetSeries() );
        UpdateSeriesMask();
        Grid.UpdateFromSeries( GetSeries() );
      }
      else if ( e.Button == BindToChartButton )
      {
        // Goes through the property so the copy buttons' enabled state and this button's pushed
        // look follow.
        BindToChart = !m_bBindToChart;
      }
    }

    //The control is loaded.
    private void ChartGridControl_Load( object sender, System.EventArgs e )
    {
    }
    #endregion

    #region Update helpers
    /// <summary>
    /// The combos and buttons are children of ControlPanel, so hiding the panel hides them all.
    /// Otherwise the All value shows everything, and any other mask shows each item whose flag is
    /// set; for example, SelectChart | SelectSeries shows both combos and hides all five buttons.
    /// </summary>
    void UpdateToolbar()
    {
      if ( ! m_bToolbarVisible )
      {
        ControlPanel.Visible = false;
        Invalidate();
        return;
      }

      ControlPanel.Visible = true;

      if ( m_ChartGridButtonsMask == ChartGridButtonsMask.All )
      {
        ChartCombo.Visible = true;
        SeriesCombo.Visible = true;
        ShowAppearanceButton.Visible = true;
        ShowInteractivityButton.Visible = true;
        UpdateSeriesButton.Visible = true;
        UpdateFromSeriesButton.Visible = true;
        BindToChartButton.Visible = true;
        Invalidate();
        return;
      }

      ChartCombo.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.SelectChart ) != 0;
      SeriesCombo.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.SelectSeries ) != 0;
      ShowAppearanceButton.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.ShowAppearance ) != 0;
      ShowInteractivityButton.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.ShowInteractivity ) != 0;
      UpdateSeriesButton.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.UpdateSeriesFromGrid ) != 0;
      UpdateFromSeriesButton.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.UpdateGridFromSeries ) != 0;
      BindToChartButton.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.BindToChart ) != 0;

      Invalidate();
    }

    /// <summary>
    /// Chart names are listed in Charts order, so a combo index equals a chart index, which
    /// SelectChart relies on.
    /// </summary>
    void UpdateChartCombo()
    {

      if ( m_ChartControl == null )
      {
        ChartCombo.Items.Clear();
        m_nCurChart = -1;
        UpdateSeriesCombo();
        return;
      }

      ChartCombo.Items.Clear();

      foreach ( Xceed.Chart.Core.Chart chart in m_ChartControl.Charts )
      {
        ChartCombo.Items.Add( chart.Name );
      }

      if ( ChartCombo.Items.Count != 0 )
      {
        // Setting the index raises SelectedIndexChanged, which selects the chart and fills the
        // series list. An empty list selects no chart, which clears the series list and grid.
        ChartCombo.SelectedIndex = 0;
      }
      else
      {
        m_nCurChart = -1;
        UpdateSeriesCombo();
      }
    }

    /// <summary>
    /// Series names are listed in Series order, so a combo index equals the series index that
    /// SelectSeries stores.
    /// </summary>
    void UpdateSeriesCombo()
    {
      // -1 means no chart is selected, and the grid is reloaded from a null series, with no
      // editor panel and no caption.
      if ( m_nCurChart == -1 )
      {
        SeriesCombo.Items.Clear();
        UserControlContainer.Controls.Clear();
        UserControlContainer.Size = new Size( 0, 0 );
        Grid.CaptionText = "";
        Grid.UpdateFromSeries( null );
        return;
      }
      SeriesCombo.Items.Clear();
      Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[ m_nCurChart ];
      foreach ( Xceed.Chart.Core.SeriesBase series in chart.Series )
      {
        SeriesCombo.Items.Add( series.Name );
      }
      if ( SeriesCombo.Items.Count != 0 )
      {
        // Selecting index 0 raises SelectSeries. A chart with no series selects none and clears
        // the grid, the editor panel and the caption.
        SeriesCombo.SelectedIndex = 0;
      }
      else
      {
        m_nCurSeries = -1;
        UserControlContainer.Controls.Clear();
        UserControlContainer.Size = new Size( 0, 0 );
        Grid.CaptionText = "";
        Grid.UpdateFromSeries( null );
      }
    }

    /// <summary>
    /// When the toolbar is hidden, ExcludedSeries keeps its last value, which is XValues from
    /// InitializeComponent if it was never changed.
    /// </summary>
    void UpdateSeriesMask()
    {
      if ( !ToolbarVisible )
      {
        return;
      }

      // XValues is always excluded. With appearance hidden, Name is excluded as well. With
      // interactivity hidden, IsUserMoveable is then added on top.
      DataSeriesMask mask = DataSeriesMask.XValues;

      if ( !ShowAppearanceButton.Pushed )
      {
        mask |= DataSeriesMask.Name;
      }

      if ( !ShowInteractivityButton.Pushed )
      {
        mask |= DataSeriesMask.IsUserMoveable;
      }
      // For example, with only ShowAppearance pushed the grid excludes XValues and IsUserMoveable;
      // with both pushed it excludes XValues only.
      this.Grid.ExcludedSeries = mask;
    }

    #endregion

    #region User Functions
    /// <summary>
    /// Stores the index before UpdateSeriesCombo so that method reads the newly selected chart.
    /// </summary>
    void SelectChart( int nChartIndex )
    {
      m_nCurChart = nChartIndex;
      UpdateSeriesCombo();
    }

    void SelectSeries( int nSeries )
    {
      // Stored first because GetSeries and UpdateGridCaption both read m_nCurSeries.
      m_nCurSeries = nSeries;
      Xceed.Chart.Core.SeriesBase series = GetSeries();
      // The previous series' editor is removed and the panel collapsed before any new one is
      // added.
      UserControlContainer.Controls.Clear();
      UserControlContainer.Size = new Size( 0, 0 );

      // A series implementing IDataUserControl supplies an editor tied to Grid. The panel takes
      // the editor's size, so the editor's height decides how much room the top-docked panel takes
      // above the grid.
      if ( series is Xceed.Chart.Core.IDataUserControl )
      {
        Xceed.Chart.Core.IDataUserControl temp = (Xceed.Chart.Core.IDataUserControl)series;
        UserControl c = temp.GetUserControl( Grid );
        c.Dock = DockStyle.Fill;
        this.UserControlContainer.Size = c.Size;
        this.UserControlContainer.Controls.Add( c );
      }
      // The mask is applied before loading so the grid fills with the current column set; the
      // caption and the chart redraw come last.
      UpdateSeriesMask();
      Grid.UpdateFromSeries( series );
      UpdateGridCaption();
      m_ChartControl.Refresh();
    }

    /// <summary>
    /// For a chart named Chart1 and a series named Sales the caption reads: Data for Chart:
    /// "Chart1" and Series: "Sales".
    /// </summary>
    void UpdateGridCaption()
    {
      Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[ m_nCurChart ];
      Xceed.Chart.Core.SeriesBase series = GetSeries();
      this.Grid.CaptionText = "Data for Chart: \"" + chart.Name + "\" and Series: \"" + series.Name + "\"";
    }

    /// <summary>
    /// Any exception from the lookup, such as the one raised when no ChartControl is assigned, is
    /// swallowed and yields null, so callers get null rather than an exception.
    /// </summary>
    Xceed.Chart.Core.SeriesBase GetSeries()
    {
      try
      {
        Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[ m_nCurChart ];
        Xceed.Chart.Core.SeriesBase series = chart.Series[ m_nCurSeries ];
        return series;
      }
      catch
      {
        return null;
      }
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// If this runs with SelectedIndex -1, SelectChart stores -1 and UpdateSeriesCombo clears the
    /// series list and the grid.
    /// </summary>
    private void ChartCombo_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      SelectChart( ChartCombo.SelectedIndex );
    }

    private void SeriesCombo_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      SelectSeries( SeriesCombo.SelectedIndex );
    }

    #endregion

    #region Binding Functions

    /// <summary>
    /// Only DataView sources are hooked. Both changed and deleted rows in the view's underlying
    /// table route to OnRowChanged.
    /// </summary>
    protected void OnDataSourceChanged( object sender, EventArgs args )
    {
      if ( Grid.DataSource is DataView )
      {
        ( (DataView)( Grid.DataSource ) ).Table.RowChanged +=
            new DataRowChangeEventHandler( OnRowChanged );
        ( (DataView)( Grid.DataSource ) ).Table.RowDeleted +=
            new DataRowChangeEventHandler( OnRowChanged );
      }
    }

    /// <summary>
    /// Runs for every changed or deleted row while bound. The whole grid is written back to the
    /// current series, then the chart redraws.
    /// </summary>
    protected void OnRowChanged( object sender, DataRowChangeEventArgs args )
    {
      if ( !m_bBindToChart )
      {
        return;
      }

      Grid.UpdateSeries( GetSeries() );
      if ( m_ChartControl != null )
      {
        m_ChartControl.Refresh();
      }
    }

    #endregion
  }
}
