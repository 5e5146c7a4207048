/*
 * Hosts a toolbar that drives a ChartControl. The constructor builds a fixed list of predefined
 * buttons and five popup menus, and UpdateButtonsFromConfig shows whichever buttons the
 * ButtonsConfig list names, with separators in between. A click reaches ToolBar_ButtonClick, which
 * calls the virtual OnToolbarButtonClicked; that method finds the button by comparing the sender
 * with GetButtonFromId results, changes the chart, and the chart repaints when it returns true.
 * Drop-down menus are rebuilt from chart state before showing, and a menu item click turns the
 * item's position into an enum value or chart index. Counter fields remember the last entry picked
 * by plain clicks on cycling buttons.
 */
using System;
using System.Reflection;
using System.Resources;

using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.UIControls;

using ToolBarButton = Xceed.Chart.UIControls.ToolBarButton;
using ToolBarButtonStyle = Xceed.Chart.UIControls.ToolBarButtonStyle;

namespace Xceed.Chart
{
    /// <summary>
    /// ChartToolbarControl
    /// </summary>
    [System.ComponentModel.Designer(typeof(ChartToolbarControlDesigner))]
    [Serializable]
    [System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.AutoDual)]
    [System.ComponentModel.ToolboxItem(true), System.Drawing.ToolboxBitmap(typeof(ChartToolbarControl))]
    public class ChartToolbarControl : Xceed.Chart.UIControls.ToolBar
    {
        // designer support
        [Category("Chart Toolbar Control"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Specifies the controlled chart object")]
        public ChartControl ChartControl
        {
            get { return m_ChartControl; }
            // Only stores the reference; nothing is rebuilt or repainted. The handlers below test
            // it for null before using it.
            set { m_ChartControl = value; }
        }

		#region Protected Variables

        /// <summary>
        /// Position in m_BorderMenu last picked by a plain click on the ImageBorder button;
        /// SetBackgroundFrame turns that position into a frame style.
        /// </summary>
        protected int m_nBorderType;
        /// <summary>
        /// Recomputed from Charts.ActiveChart on each ActiveChart click rather than read back, so
        /// it only mirrors the last cycled value.
        /// </summary>
        protected int m_nActiveChart;
        /// <summary>
        /// Position in m_ProjectionMenu, used as the PredefinedProjection value by the cycling
        /// click; menu item clicks do not update it.
        /// </summary>
        protected int m_nProjection;
        /// <summary>
        /// Position in m_LightSchemeMenu, used as the LightScheme value by the cycling click; menu
        /// item clicks leave it unchanged.
        /// </summary>
        protected int m_nLightScheme;
        /// <summary>
        /// Render device menu position stored by SetRenderDevice; values 0 to 3 follow the
        /// m_RenderDeviceMenu item order.
        /// </summary>
        protected int m_nRenderDevice;
        protected ChartControl m_ChartControl;
        /// <summary>
        /// Ordered list of button ids to display, separators included; UpdateButtonsFromConfig
        /// reads it to fill Buttons.
        /// </summary>
        protected ChartToolbarButtonsArray m_ButtonConfig;
        /// <summary>
        /// Every predefined button, stored at the index equal to its ChartToolbarButtons value, so
        /// GetButtonFromId can cast the id straight to an index; the constructor's add order must
        /// keep that match.
        /// </summary>
        protected ArrayList m_arrPredefinedButtons;
        /// <summary>
        /// Small icons loaded by CreateImageList; the ImageIndex values given to buttons assume
        /// images were added in the order of the enum's fields.
        /// </summary>
        protected ImageList m_ImageListS;
        /// <summary>
        /// Drop-down menus attached to buttons through ContextMenu; the projection, light scheme,
        /// border and render device menus get fixed items, while the active chart menu is refilled
        /// on each drop-down.
        /// </summary>
        protected PopupWindow m_ActiveChartMenu;
        protected PopupWindow m_LightSchemeMenu;
        protected PopupWindow m_ProjectionMenu;
        protected PopupWindow m_BorderMenu;
        protected PopupWindow m_RenderDeviceMenu;
        /// <summary>
        /// Amounts the step buttons add or subtract: angles and zoom change the active chart's
        /// View, offsets shift the Margins rectangle, and size steps change Width, Height or Depth.
        /// </summary>
        protected float m_fElevationStep;
        protected float m_fRotationStep;
        protected float m_fZoomStep;
        protected float m_fOffsetStep;
        protected float m_fChartSizeStep;
        #endregion

		#region Constructor & uninitialization
        public ChartToolbarControl()
        {
            // Default steps: 10 for elevation and rotation, 5 for zoom, offset and chart size.
            m_fElevationStep = 10;
            m_fRotationStep = 10;
            m_fZoomStep = 5;
            m_fOffsetStep = 5;
            m_fChartSizeStep = 5;

            m_arrPredefinedButtons = new ArrayList();
            m_ButtonConfig = new ChartToolbarButtonsArray(this);

            // Images are loaded before any button is created so ImageIndex values refer to a
            // filled list; false selects the small set, whose resource names start with S.
            m_ImageListS = new ImageList();
            CreateImageList(m_ImageListS, "Xceed.Chart.ImagesToolbar", false);
            ImageList = m_ImageListS;

            // Cycle counters start at their first menu entry, so the first plain click on
            // projection, light scheme, border or render device selects entry 1.
            m_nActiveChart = 0;
            m_nProjection = 0;
            m_nLightScheme = 0;
            m_nBorderType = 0;
            m_nRenderDevice = 0;

            // Menus are created before the buttons below so each drop-down button can take its
            // menu as ContextMenu.
            m_ActiveChartMenu = new PopupWindow();
            m_ProjectionMenu = new PopupWindow();
            m_LightSchemeMenu = new PopupWindow();
            m_BorderMenu = new PopupWindow();
            m_RenderDeviceMenu = new PopupWindow();

            // Each menu reports item clicks to its own handler, which maps the clicked item's
            // position to a value.
            m_ActiveChartMenu.MenuItemClicked += new EventHandler(ActiveChartMenuItemClicked);
            m_ProjectionMenu.MenuItemClicked += new EventHandler(ProjectionMenuItemClicked);
            m_LightSchemeMenu.MenuItemClicked += new EventHandler(LightSchemeMenuItemClicked);
            m_BorderMenu.MenuItemClicked += new EventHandler(ImageBorderMenuItemClicked);
            m_RenderDeviceMenu.MenuItemClicked += new EventHandler(RenderDeviceMenuItemClicked);

            #region Add menu items

            // Item positions are cast directly to PredefinedProjection, so this order has to match
            // that enum's numbering.
            AddMenuItem(m_ProjectionMenu, "Orthogonal"); //0
            AddMenuItem(m_ProjectionMenu, "Orthogonal Elevated");//1
            AddMenuItem(m_ProjectionMenu, "Orthogonal Horizontal Left");//2
            AddMenuItem(m_ProjectionMenu, "Orthogonal Horizontal Right");//3
            AddMenuItem(m_ProjectionMenu, "Orthogonal Half");//4
            AddMenuItem(m_ProjectionMenu, "Orthogonal Half Horizontal Left");//5
            AddMenuItem(m_ProjectionMenu, "Orthogonal Half Horizontal Right");//6
            AddMenuItem(m_ProjectionMenu, "Orthogonal Half Rotated");//7
            AddMenuItem(m_ProjectionMenu, "Orthogonal Half Elevated");//8
            AddMenuItem(m_ProjectionMenu, "Orthogonal Top");//9

            AddMenuItem(m_ProjectionMenu, "Perspective");//10
            AddMenuItem(m_ProjectionMenu, "Perspective Horizontal Left");//11
            AddMenuItem(m_ProjectionMenu, "Perspective Horizontal Right");//12
            AddMenuItem(m_ProjectionMenu, "Perspective Rotated");//13
            AddMenuItem(m_ProjectionMenu, "Perspective Elevated");//14
            AddMenuItem(m_ProjectionMenu, "Perspective Tilted");//15
	
            // Positions are cast to LightScheme, so this order has to match that enum's numbering.
            AddMenuItem(m_LightSchemeMenu, "None");//0
            AddMenuItem(m_LightSchemeMenu, "Soft Top Left");//1
            AddMenuItem(m_LightSchemeMenu, "Soft Frontal");//2
            AddMenuItem(m_LightSchemeMenu, "Soft Top Right");//3
            AddMenuItem(m_LightSchemeMenu, "Shiny Top Left");//4
            AddMenuItem(m_LightSchemeMenu, "Shiny Frontal");//5
            AddMenuItem(m_LightSchemeMenu, "Shiny Top Right");//6
            AddMenuItem(m_LightSchemeMenu, "Metallic Lustre");//7
            AddMenuItem(m_LightSchemeMenu, "Northern Lights");//8
	
            // Position 0 clears the frame, positions 1 to 5 map to PredefinedStandardFrame values
            // 1 to 5, and positions 6 onward map to PredefinedImageFrame values starting at 0; see
            // SetBackgroundFrame.
            AddMenuItem(m_BorderMenu, "None");//0
            AddMenuItem(m_BorderMenu, "Single Fixed");   
            AddMenuItem(m_BorderMenu, "Sunken");   
            AddMenuItem(m_BorderMenu, "Raised");   
            AddMenuItem(m_BorderMenu, "Sunken-Raised");   
            AddMenuItem(m_BorderMenu, "Raised-Sunken");   
            AddMenuItem(m_BorderMenu, "Common (image frame)");   
            AddMenuItem(m_BorderMenu, "Embed (image frame)");   
            AddMenuItem(m_BorderMenu, "Emboss (image frame)");   
            AddMenuItem(m_BorderMenu, "Rounded (image frame)");   
            AddMenuItem(m_BorderMenu, "RoundedBorder (image frame)");   
            AddMenuItem(m_BorderMenu, "Rectangular (image frame)");   
            AddMenuItem(m_BorderMenu, "Thin (image frame)");   
            AddMenuItem(m_BorderMenu, "Thick (image frame)");   
            AddMenuItem(m_BorderMenu, "OuterRounded (image frame)");   
            AddMenuItem(m_BorderMenu, "OpenLeft (image frame)");   
            AddMenuItem(m_BorderMenu, "OpenRight (image frame)");   

            // Positions 0 to 3 are the four device and surface pairs applied by SetRenderDevice
            // and checked by UpdateRenderDeviceMenu.
            AddMenuItem(m_RenderDeviceMenu, "GDI+ Bitmap");
            AddMenuItem(m_RenderDeviceMenu, "GDI+ Window");
            AddMenuItem(m_RenderDeviceMenu, "OpenGL Bitmap");
            AddMenuItem(m_RenderDeviceMenu, "OpenGL Window");
            #endregion

            #region Configure default toolbar buttons
            // Buttons are appended in ChartToolbarButtons numeric order, and each ImageIndex
            // equals that position. Adding a button means keeping the enum, this list and the
            // image order in step.
            ToolBarButton tbb;

            tbb = new ToolBarButton();
            tbb.ImageIndex = 0;
            tbb.ToolTipText = "Load from file";
            m_arrPredefinedButtons.Add(tbb); //Load

            tbb = new ToolBarButton();
            tbb.ImageIndex = 1;
            tbb.ToolTipText = "Save to file";
            m_arrPredefinedButtons.Add(tbb); //Save

            tbb = new ToolBarButton();
            tbb.ImageIndex = 2;
            tbb.ToolTipText = "Show Image Export Dialog";
            m_arrPredefinedButtons.Add(tbb); //ImageExport

            tbb = new ToolBarButton();
            tbb.ImageIndex = 3;
            tbb.ToolTipText = "Print";
            m_arrPredefinedButtons.Add(tbb); //Print

            // A drop-down button carries its menu in ContextMenu; ToolBar_ButtonDropDown refills
            // this menu, and a plain click cycles through the charts instead.
            tbb = new ToolBarButton();
            tbb.ImageIndex = 4;
            tbb.ToolTipText = "Active Chart";
            tbb.Style = ToolBarButtonStyle.DropDown;
            tbb.ContextMenu = m_ActiveChartMenu;
            m_arrPredefinedButtons.Add(tbb); //ActiveChart

            tbb = new ToolBarButton();
            tbb.ImageIndex = 5;
            tbb.ToolTipText = "Show Chart Wizard";
            m_arrPredefinedButtons.Add(tbb); //Wizard

            tbb = new ToolBarButton();
            tbb.ImageIndex = 6;
            tbb.ToolTipText = "Show Chart Editor";
            m_arrPredefinedButtons.Add(tbb); //ChartEditor

            tbb = new ToolBarButton();
            tbb.ImageIndex = 7;
            tbb.ToolTipText = "Rotate Left";
            m_arrPredefinedButtons.Add(tbb); //RotateLeft

            tbb = new ToolBarButton();
            tbb.ImageIndex = 8;
            tbb.ToolTipText = "Rotate Right";
            m_arrPredefinedButtons.Add(tbb); //RotateRight

            tbb = new ToolBarButton();
            tbb.ImageIndex = 9;
            tbb.ToolTipText = "Elevation Up";
            m_arrPredefinedButtons.Add(tbb); //ElevationUp

            tbb = new ToolBarButton();
            tbb.ImageIndex = 10;
            tbb.ToolTipText = "Elevation Down";
            m_arrPredefinedButtons.Add(tbb); //ElevationDown

            tbb = new ToolBarButton();
            tbb.ImageIndex = 11;
            tbb.ToolTipText = "Zoom In";
            m_arrPredefinedButtons.Add(tbb); //ZoomIn

            tbb = new ToolBarButton();
            tbb.ImageIndex = 12;
            tbb.ToolTipText = "Zoom Out";
            m_arrPredefinedButtons.Add(tbb); //ZoomOut

            tbb = new ToolBarButton();
            tbb.ImageIndex = 13;
            tbb.ToolTipText = "Viewer Rotation Left";
            m_arrPredefinedButtons.Add(tbb); //ViewerRotationLeft

            tbb = new ToolBarButton();
            tbb.ImageIndex = 14;
            tbb.ToolTipText = "Viewer Rotation Right";
            m_arrPredefinedButtons.Add(tbb); //ViewerRotationRight

            tbb = new ToolBarButton();
            tbb.ImageIndex = 15;
            tbb.ToolTipText = "OffsetX Left";
            m_arrPredefinedButtons.Add(tbb); //OffsetXLeft

            tbb = new ToolBarButton();
            tbb.ImageIndex = 16;
            tbb.ToolTipText = "OffsetX Right";
            m_arrPredefinedButtons.Add(tbb); //OffsetXRight

            tbb = new ToolBarButton();
            tbb.ImageIndex = 17;
            tbb.ToolTipText = "OffsetY Up";
            m_arrPredefinedButtons.Add(tbb); //OffsetYUp

            tbb = new ToolBarButton();
            tbb.ImageIndex = 18;
            tbb.ToolTipText = "OffsetY Down";
            m_arrPredefinedButtons.Add(tbb); //OffsetYDown

            tbb = new ToolBarButton();
            tbb.ImageIndex = 19;
            tbb.ToolTipText = "Increase Chart Width";
            m_arrPredefinedButtons.Add(tbb); //IncreaseChartWidth

            tbb = new ToolBarButton();
            tbb.ImageIndex = 20;
            tbb.ToolTipText = "Increase Chart Height";
            m_arrPredefinedButtons.Add(tbb); //IncreaseChartHeight

            tbb = new ToolBarButton();
            tbb.ImageIndex = 21;
            tbb.ToolTipText = "Increase Chart Depth";
            m_arrPredefinedButtons.Add(tbb); //IncreaseChartDepth

            tbb = new ToolBarButton();
            tbb.ImageIndex = 22;
            tbb.ToolTipText = "Decrease Chart Width";
            m_arrPredefinedButtons.Add(tbb); //DecreaseChartWidth

            tbb = new ToolBarButton();
            tbb.ImageIndex = 23;
            tbb.ToolTipText = "Decrease Chart Height";
            m_arrPredefinedButtons.Add(tbb); //DecreaseChartHeight

            tbb = new ToolBarButton();
            tbb.ImageIndex = 24;
            tbb.ToolTipText = "Decrease Chart Depth";
            m_arrPredefinedButtons.Add(tbb); //DecreaseChartDepth

            tbb = new ToolBarButton();
            tbb.ImageIndex = 25;
            tbb.ToolTipText = "Orthogonal";
            m_arrPredefinedButtons.Add(tbb); //Orthogonal

            tbb = new ToolBarButton();
            tbb.ImageIndex = 26;
            tbb.ToolTipText = "Perspective";
            m_arrPredefinedButtons.Add(tbb); //Perspective

            tbb = new ToolBarButton();
            tbb.ImageIndex = 27;
            tbb.ToolTipText = "View 2D";
            m_arrPredefinedButtons.Add(tbb); //View2D

            // The arrow shows m_ProjectionMenu; a plain click cycles projections through
            // m_nProjection.
            tbb = new ToolBarButton();
            tbb.ImageIndex = 28;
            tbb.ToolTipText = "Apply Predefined Projection";
            tbb.Style = ToolBarButtonStyle.DropDown;
            tbb.ContextMenu = m_ProjectionMenu;
            m_arrPredefinedButtons.Add(tbb); //PredefinedProjection

            // The four mouse buttons form a radio group in OnToolbarButtonClicked, which sets
            // Pushed on exactly one of them.
            tbb = new ToolBarButton();
            tbb.ImageIndex = 29;
            tbb.ToolTipText = "Mouse Disabled";
            m_arrPredefinedButtons.Add(tbb); //MouseDisabled

            tbb = new ToolBarButton();
            tbb.ImageIndex = 30;
            tbb.ToolTipText = "Mouse Trackball";
            m_arrPredefinedButtons.Add(tbb); //MouseTrackball

            tbb = new ToolBarButton();
            tbb.ImageIndex = 31;
            tbb.ToolTipText = "Mouse Zoom";
            m_arrPredefinedButtons.Add(tbb); //MouseZoom

            tbb = new ToolBarButton();
            tbb.ImageIndex = 32;
            tbb.ToolTipText = "Mouse Offset";
            m_arrPredefinedButtons.Add(tbb); //MouseOffset

            // The arrow shows m_LightSchemeMenu; a plain click cycles schemes through
            // m_nLightScheme.
            tbb = new ToolBarButton();
            tbb.ImageIndex = 33;
            tbb.ToolTipText = "Apply Predefined Light Scheme";
            tbb.Style = ToolBarButtonStyle.DropDown;
            tbb.ContextMenu = m_LightSchemeMenu;
            m_arrPredefinedButtons.Add(tbb); //PredefinedLightScheme

            // The arrow shows m_BorderMenu; a plain click cycles frames through m_nBorderType.
            tbb = new ToolBarButton();
            tbb.ImageIndex = 34;
            tbb.ToolTipText = "Apply Predefined Border";
            tbb.Style = ToolBarButtonStyle.DropDown;
            tbb.ContextMenu = m_BorderMenu;
            m_arrPredefinedButtons.Add(tbb); //ImageBorder

            tbb = new ToolBarButton();
            tbb.ImageIndex = 35;
            tbb.ToolTipText = "Background Fill Effect";
            m_arrPredefinedButtons.Add(tbb); //BackgroundFillEffect

            tbb = new ToolBarButton();
            tbb.ImageIndex = 36;
            tbb.ToolTipText = "OpenGL / GDI+";
            // Drop-down over the four device and surface pairs; UpdateRenderDeviceMenu rechecks
            // the current pair before it opens.
            tbb.Style = ToolBarButtonStyle.DropDown;
            tbb.ContextMenu = m_RenderDeviceMenu;
            m_arrPredefinedButtons.Add(tbb); //RenderDevice 

            #endregion

            // Handlers are attached last, after every button and menu exists.
            ButtonClick += new EventHandler(ToolBar_ButtonClick);
            ButtonDropDown += new EventHandler(ToolBar_ButtonDropDown);
        }
		#endregion

		#region Public Variables

		[Category("Chart Toolbar Control"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Specifies the controlled chart object")]
        public ChartToolbarButtonsArray ButtonsConfig
        {
            get { return m_ButtonConfig; }
            set
            {
                // A null value throws on the next line, since m_Toolbar is assigned without a
                // check.
                m_ButtonConfig = value;
                // Points the new list's m_Toolbar field at this toolbar before the buttons are
                // rebuilt from it.
                m_ButtonConfig.m_Toolbar = this;
                // Without this rebuild the buttons from the previous list would stay on the
                // toolbar.
                UpdateButtonsFromConfig();
                Refresh();
            }
        }

        // properties
        [Category("Chart Toolbar Control"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Step for the RatateLeft and RotateRight commands")]
        public float RotationStep
        {
            // Shared by both rotation pairs: RotateLeft and RotateRight change View.Rotation,
            // while ViewerRotationLeft and ViewerRotationRight change View.ViewerRotation.
            get { return m_fRotationStep; }
            set { m_fRotationStep = value; }
        }

        [Category("Chart Toolbar Control"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Step for the ElevationUp and ElevationDown commands")]
        public float ElevationStep
        {
            get { return m_fElevationStep; }
            set { m_fElevationStep = value; }
        }

        [Category("Chart Toolbar Control"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Step for the Offset commands")]
        public float OffsetStep
        {
            // Moves Margins.X or Margins.Y by this amount; the Margins width and height are kept.
            get { return m_fOffsetStep; }
            set { m_fOffsetStep = value; }
        }

        [Category("Chart Toolbar Control"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Step for the Zoom commands")]
        public float ZoomStep
        {
            get { return m_fZoomStep; }
            set { m_fZoomStep = value; }
        }

        [Category("Chart Toolbar Control"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Step for the Chart size commands (Increase and Decrease)")]
        public float ChartSizeStep
        {
            // Added to or subtracted from the active chart's Width, Height or Depth.
            get { return m_fChartSizeStep; }
            set { m_fChartSizeStep = value; }
        }
		#endregion

		#region Public Methods
		/// <summary>
		/// Clears the configuration and rebuilds the default layout, which leaves out ImageExport
		/// and RenderDevice, then rebuilds the visible buttons.
		/// </summary>
		public void ResetDefaults()
        {
            m_ButtonConfig.Clear();

            m_ButtonConfig.Add(ChartToolbarButtons.Load);
            m_ButtonConfig.Add(ChartToolbarButtons.Save);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.Print);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.ActiveChart);
            m_ButtonConfig.Add(ChartToolbarButtons.Wizard);
            m_ButtonConfig.Add(ChartToolbarButtons.ChartEditor);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.RotateLeft);
            m_ButtonConfig.Add(ChartToolbarButtons.RotateRight);
            m_ButtonConfig.Add(ChartToolbarButtons.ElevationUp);
            m_ButtonConfig.Add(ChartToolbarButtons.ElevationDown);
            m_ButtonConfig.Add(ChartToolbarButtons.ZoomIn);
            m_ButtonConfig.Add(ChartToolbarButtons.ZoomOut);
            m_ButtonConfig.Add(ChartToolbarButtons.ViewerRotationLeft);
            m_ButtonConfig.Add(ChartToolbarButtons.ViewerRotationRight);
            m_ButtonConfig.Add(ChartToolbarButtons.OffsetXLeft);
            m_ButtonConfig.Add(ChartToolbarButtons.OffsetXRight);
            m_ButtonConfig.Add(ChartToolbarButtons.OffsetYUp);
            m_ButtonConfig.Add(ChartToolbarButtons.OffsetYDown);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.IncreaseChartWidth);
            m_ButtonConfig.Add(ChartToolbarButtons.IncreaseChartHeight);
            m_ButtonConfig.Add(ChartToolbarButtons.IncreaseChartDepth);
            m_ButtonConfig.Add(ChartToolbarButtons.DecreaseChartWidth);
            m_ButtonConfig.Add(ChartToolbarButtons.DecreaseChartHeight);
            m_ButtonConfig.Add(ChartToolbarButtons.DecreaseChartDepth);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.Orthogonal);
            m_ButtonConfig.Add(ChartToolbarButtons.Perspective);
            m_ButtonConfig.Add(ChartToolbarButtons.View2D);
            m_ButtonConfig.Add(ChartToolbarButtons.PredefinedProjection);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.MouseTrackball);
            m_ButtonConfig.Add(ChartToolbarButtons.MouseZoom);
            m_ButtonConfig.Add(ChartToolbarButtons.MouseOffset);
            m_ButtonConfig.Add(ChartToolbarButtons.MouseDisabled);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.PredefinedLightScheme);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.ImageBorder);
            m_ButtonConfig.Add(ChartToolbarButtons.BackgroundFillEffect);

            // Unlike the ButtonsConfig setter, no Refresh call follows this rebuild.
            UpdateButtonsFromConfig();
        }

        /// <summary>
        /// Returns true when a branch handled the sender, or when no chart control is attached, and
        /// ToolBar_ButtonClick then repaints the chart; false makes it skip the repaint. Each
        /// branch matches the sender by reference against the single predefined instance and
        /// returns once it acts.
        /// </summary>
        public virtual bool OnToolbarButtonClicked(object sender, EventArgs e)
        {
            // With no chart attached, every click counts as handled and does nothing.
            if (m_ChartControl == null)
                return true;

            if (sender == GetButtonFromId(ChartToolbarButtons.Load))
            {
                // Cancel leaves the chart as it is; otherwise the chosen path is passed to
                // State.LoadFromFile.
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "Xceed Chart Files (*.xcf)|*.xcf|All Files (*.*)|*.*";
                fileDialog.DefaultExt = "xcf";
                if (fileDialog.ShowDialog() == DialogResult.Cancel)
                    return true;
                m_ChartControl.State.LoadFromFile(fileDialog.FileName);
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.Save))
            {
                // DefaultExt makes the dialog append .xcf when the user types a name without an
                // extension.
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.Filter = "Xceed Chart Files (*.xcf)|*.xcf|All Files (*.*)|*.*";
                fileDialog.DefaultExt = "xcf";
                if (fileDialog.ShowDialog() == DialogResult.Cancel)
                    return true;
                m_ChartControl.State.SaveToFile(fileDialog.FileName);
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ImageExport))
            {
                m_ChartControl.ImageExport.ShowDialog();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.Print))
            {
                m_ChartControl.PrintManager.ShowDialog();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ActiveChart))
            {
                if (m_ChartControl.Charts.Count > 0)
                {
                    // This cycles over the charts from Charts.ActiveChart, so a selection made
                    // through the menu is the starting point here.
                    m_nActiveChart = m_ChartControl.Charts.ActiveChart + 1;
                    // Wraps past the last chart: with 3 charts and ActiveChart 2, the next value
                    // is 3, which resets to 0.
                    if (m_nActiveChart >= m_ChartControl.Charts.Count)
                        m_nActiveChart = 0;
                    m_ChartControl.Charts.ActiveChart = m_nActiveChart;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.Wizard))
            {
                m_ChartControl.Wizard.ShowDialog();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ChartEditor))
            {
                m_ChartControl.ShowEditor();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.RotateLeft))
            {
                // Each view and size command gets the active chart through GetActiveChart and does
                // nothing when it returns null.
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.View.Rotation -= m_fRotationStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.RotateRight))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.View.Rotation += m_fRotationStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ElevationUp))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                // ElevationUp subtracts the step from View.Elevation and ElevationDown adds it;
                // with the default step of 10, an elevation of 20 becomes 10 here.
                chart.View.Elevation -= m_fElevationStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ElevationDown))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.View.Elevation += m_fElevationStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ZoomIn))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                // Zoom is stepped additively by ZoomStep, not scaled; with the default step, a
                // zoom of 100 becomes 105.
                chart.View.Zoom += m_fZoomStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ZoomOut))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.View.Zoom -= m_fZoomStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ViewerRotationLeft))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                // Viewer rotation shares RotationStep with the Rotation buttons.
                chart.View.ViewerRotation -= m_fRotationStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ViewerRotationRight))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.View.ViewerRotation += m_fRotationStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.OffsetXLeft))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                // Margins is read, copied with only X shifted and assigned back whole; for
                // example, X 10 with the default step 5 becomes 5.
                RectangleF rect = chart.Margins;
                chart.Margins = new RectangleF(rect.X - m_fOffsetStep, rect.Y, rect.Width, rect.Height);
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.OffsetXRight))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                RectangleF rect = chart.Margins;
                chart.Margins = new RectangleF(rect.X + m_fOffsetStep, rect.Y, rect.Width, rect.Height);
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.OffsetYUp))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                RectangleF rect = chart.Margins;
                // OffsetYUp lowers Margins.Y and OffsetYDown raises it by the same step.
                chart.Margins = new RectangleF(rect.X, rect.Y - m_fOffsetStep, rect.Width, rect.Height);
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.OffsetYDown))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                RectangleF rect = chart.Margins;
                chart.Margins = new RectangleF(rect.X, rect.Y + m_fOffsetStep, rect.Width, rect.Height);
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.Orthogonal))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.View.Projection = ProjectionType.Orthogonal;
                // Besides switching to orthogonal, both depth values are set to 0.25, which
                // restores depth after View2D set them to 0.
                chart.View.XDepth = 0.25f;
                chart.View.YDepth = 0.25f;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.Perspective))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.View.Projection = ProjectionType.Perspective;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.View2D))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                // Flattens the view to orthogonal projection with zero depth, elevation and
                // rotation; ViewerRotation and Zoom keep their values.
                chart.View.Projection = ProjectionType.Orthogonal;
                chart.View.XDepth = 0;
                chart.View.YDepth = 0;
                chart.View.Elevation = 0;
                chart.View.Rotation = 0;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.PredefinedProjection))
            {
                // Advances to the next predefined projection and wraps at the menu size: after
                // entry 15 of the 16 items it returns to 0. The counter moves even when no chart
                // is active.
                m_nProjection++;
                if (m_nProjection >= m_ProjectionMenu.MenuItems.Count)
                    m_nProjection = 0;
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart != null)
                    chart.View.SetPredefinedProjection((PredefinedProjection)m_nProjection);
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.IncreaseChartDepth))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                // Depth, Height and Width change by ChartSizeStep in either direction through the
                // six size branches below.
                chart.Depth += m_fChartSizeStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.IncreaseChartHeight))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.Height += m_fChartSizeStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.IncreaseChartWidth))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.Width += m_fChartSizeStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.DecreaseChartDepth))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.Depth -= m_fChartSizeStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.DecreaseChartHeight))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.Height -= m_fChartSizeStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.DecreaseChartWidth))
            {
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart == null)
                    return true;
                chart.Width -= m_fChartSizeStep;
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.MouseDisabled))
            {
                // Only the pushed states change here; the chart's drag behaviour comes from
                // InteractivityOperations, which this branch empties.
                GetButtonFromId(ChartToolbarButtons.MouseDisabled).Pushed = true;
                GetButtonFromId(ChartToolbarButtons.MouseTrackball).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseOffset).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseZoom).Pushed = false;
                m_ChartControl.InteractivityOperations.Clear();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.MouseTrackball))
            {
                GetButtonFromId(ChartToolbarButtons.MouseDisabled).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseTrackball).Pushed = true;
                GetButtonFromId(ChartToolbarButtons.MouseOffset).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseZoom).Pushed = false;
                // Existing operations are cleared first, so only the trackball drag stays active.
                m_ChartControl.InteractivityOperations.Clear();
                m_ChartControl.InteractivityOperations.Add(new TrackballDragOperation());
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.MouseZoom))
            {
                GetButtonFromId(ChartToolbarButtons.MouseDisabled).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseTrackball).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseOffset).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseZoom).Pushed = true;
                m_ChartControl.InteractivityOperations.Clear();
                m_ChartControl.InteractivityOperations.Add(new ZoomDragOperation());
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.MouseOffset))
            {
                GetButtonFromId(ChartToolbarButtons.MouseDisabled).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseTrackball).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseOffset).Pushed = true;
                GetButtonFromId(ChartToolbarButtons.MouseZoom).Pushed = false;

                m_ChartControl.InteractivityOperations.Clear();
                m_ChartControl.InteractivityOperations.Add(new OffsetDragOperation());
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.PredefinedLightScheme))
            {
                // Cycles light schemes the same way as projections: with 9 menu items, entry 8
                // wraps to 0.
                m_nLightScheme++;
                if (m_nLightScheme >= m_LightSchemeMenu.MenuItems.Count)
                    m_nLightScheme = 0;
                Xceed.Chart.Core.Chart chart = GetActiveChart();
                if (chart != null)
                    chart.LightModel.SetPredefinedScheme((LightScheme)m_nLightScheme);
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ImageBorder))
            {
                // Cycles the 17 border entries; the counter advances before the frame is set, so
                // the first click applies entry 1, Single Fixed.
                m_nBorderType++;
                if (m_nBorderType >= m_BorderMenu.MenuItems.Count)
                    m_nBorderType = 0;
                SetBackgroundFrame(m_nBorderType);
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.BackgroundFillEffect))
            {
                // Opens the editor for the background's fill effect on the chart control.
                m_ChartControl.Background.FillEffect.ShowEditor();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.RenderDevice))
            {
                // Steps to the next render device entry, wrapping from 3 back to 0;
                // SetRenderDevice stores the new position.
                int nIndex = m_nRenderDevice + 1;
                if (nIndex >= m_RenderDeviceMenu.MenuItems.Count)
                    nIndex = 0;
                SetRenderDevice(nIndex);
            }

            // The RenderDevice branch also ends here, so that click returns false and
            // ToolBar_ButtonClick does not repaint the chart.
            return false;
        }

        /// <summary>
        /// Runs before a drop-down opens; only the active chart and render device menus depend on
        /// chart state and are refilled or rechecked, while the other menus keep fixed items.
        /// </summary>
        public virtual bool OnToolbarButtonDropDown(object sender, EventArgs e)
        {
            if ( m_ChartControl == null )
                return true;

            if (sender == GetButtonFromId(ChartToolbarButtons.ActiveChart))
            {
                UpdateActiveChartMenu();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.RenderDevice))
            {
                UpdateRenderDeviceMenu();
                return true;
            }

            return false;
        }
		#endregion

		#region Protected Methods
		protected void ToolBar_ButtonClick(object sender, EventArgs e)
        {
            // OnToolbarButtonClicked is virtual, so an override can take the click; the chart
            // repaints only when it returns true and a chart is attached.
            if (!OnToolbarButtonClicked(sender, e))
                return;

            if (m_ChartControl != null)
                m_ChartControl.Refresh();

            return;
        }

        protected void ToolBar_ButtonDropDown(object sender, EventArgs e)
        {
            // Same pattern as the click path: repaint only after a true result from the virtual
            // drop-down handler.
            if (!OnToolbarButtonDropDown(sender, e))
                return;
            if (m_ChartControl != null)
                m_ChartControl.Refresh();

            return;
        }

        /// <summary>
        /// Loads one icon for each public static field of ChartToolbarButtons, in the order
        /// GetFields returns them, skipping Separator. Resource names are the size letter plus the
        /// field name; for example, S with Load gives SLoad.
        /// </summary>
        protected void CreateImageList(ImageList list, string resource, bool bLarge)
        {
            System.Resources.ResourceManager man = new System.Resources.ResourceManager(resource, typeof(ChartToolbarControl).Assembly);
            string m = bLarge ? "L" : "S";
            FieldInfo[] fields = typeof(ChartToolbarButtons).GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (FieldInfo field in fields)
            {
                if (field.Name == "Separator")
                    continue;
                try
                {
                    // If loading or adding the icon throws, a message box names the resource and
                    // no image is added, so later icons sit one index lower than the ImageIndex
                    // values set in the constructor.
                    Icon value = (Icon)man.GetObject(m + field.Name);
                    list.Images.Add(value);
                }
                catch (Exception)
                {
                    MessageBox.Show("Error loading toolbar image: " + m + field.Name);
                }
            }
        }

        protected void AddMenuItem(PopupWindow popup, string sItemText)
        {
            // Items are appended in call order, and the click handlers rely on that position.
            PopupItem item = new PopupItem();
            item.Text = sItemText;
            popup.MenuItems.Add(item);
        }

        /// <summary>
        /// Rebuilds Buttons from m_ButtonConfig: each separator id gets a fresh separator button,
        /// and every other id reuses the single predefined instance from GetButtonFromId, so states
        /// such as Pushed carry over a rebuild.
        /// </summary>
        internal void UpdateButtonsFromConfig()
        {
            // Cleared before the null check, so a null configuration leaves an empty toolbar.
            Buttons.Clear();
            if (m_ButtonConfig == null)
                return;
            ToolBarButton button;
            foreach (ChartToolbarButtons id in m_ButtonConfig)
            {
                button = null;
                if (id == ChartToolbarButtons.Separator)
                {
                    button = new ToolBarButton();
                    button.Style = ToolBarButtonStyle.Separator;
                    button.ToolTipText = "";
                }
                else
                    button = GetButtonFromId(id);
                Buttons.Add(button);
            }
        }

        /// <summary>
        /// Refilled on every drop-down, so the menu lists the current charts by Name in index order
        /// and checks the active one; item positions therefore equal chart indices for
        /// ActiveChartMenuItemClicked.
        /// </summary>
        protected void UpdateActiveChartMenu()
        {
            if (m_ChartControl == null)
                return;
            m_ActiveChartMenu.MenuItems.Clear();
            int nIndex;
            for (nIndex = 0; nIndex < m_ChartControl.Charts.Count; nIndex++)
            {
                PopupItem item = new PopupItem();
                item.Text = m_ChartControl.Charts[nIndex].Name;
                m_ActiveChartMenu.MenuItems.Add(item);
                if (nIndex == m_ChartControl.Charts.ActiveChart)
                    item.Checked = true;
            }
        }

        protected void UpdateRenderDeviceMenu()
        {
            if (m_ChartControl == null)
                return;
            RenderDevice renderDevice = m_ChartControl.Settings.RenderDevice;
            TargetRenderSurface surface = m_ChartControl.Settings.RenderSurface;
            int nIndex;
            // Maps the current settings to a menu position: GDIPlus gives base 0, any other device
            // gives base 2, and a Window surface adds 1. For example, a non-GDIPlus device drawing
            // to a window gives 3, OpenGL Window.
            nIndex = renderDevice == RenderDevice.GDIPlus ? 0 : 2;
            if (surface == TargetRenderSurface.Window)
                nIndex++;
            // Exactly one item ends up checked, since the index always falls within the four
            // items.
            for (int i = 0; i < m_RenderDeviceMenu.MenuItems.Count; i++)
                m_RenderDeviceMenu.MenuItems[i].Checked = i == nIndex;
        }

        /// <summary>
        /// Needs a non-null m_ChartControl; its callers test that first. Index 0 turns the frame
        /// off, 1 to 5 cast directly to PredefinedStandardFrame, and 6 or more subtract 6 for
        /// PredefinedImageFrame: index 9, Rounded (image frame), becomes image frame value 3.
        /// </summary>
        protected void SetBackgroundFrame(int nIndex)
        {
            if (nIndex == 0)
            {
                m_ChartControl.Background.FrameType = FrameType.None;
                return;
            }
            if (nIndex < 6)
            {
                PredefinedStandardFrame standardFrame = (PredefinedStandardFrame)nIndex;
                m_ChartControl.Background.StandardFrame.SetPredefinedFrameStyle(standardFrame);
                m_ChartControl.Background.FrameType = FrameType.Standard;
                return;
            }
            PredefinedImageFrame imageFrame = (PredefinedImageFrame)(nIndex - 6);
            m_ChartControl.Background.ImageFrame.SetPredefinedFrameStyle(imageFrame);
            m_ChartControl.Background.FrameType = FrameType.Image;
        }

        /// <summary>
        /// Stores the position first, then applies the matching device and surface pair; an index
        /// outside 0 to 3 leaves the settings alone and resets the stored position to 0.
        /// </summary>
        protected void SetRenderDevice(int nIndex)
        {
            if (m_ChartControl == null)
                return;
            m_nRenderDevice = nIndex;
            switch (nIndex)
            {
                case 0:
                    m_ChartControl.Settings.RenderDevice = RenderDevice.GDI;
                    m_ChartControl.Settings.RenderSurface = TargetRenderSurface.Bitmap;
                    break;

                case 1:
                    m_ChartControl.Settings.RenderDevice = RenderDevice.GDI;
                    m_ChartControl.Settings.RenderSurface = TargetRenderSurface.Window;
                    break;

                case 2:
                    m_ChartControl.Settings.RenderDevice = RenderDevice.OpenGL;
                    m_ChartControl.Settings.RenderSurface = TargetRenderSurface.Bitmap;
                    break;

                case 3:
                    m_ChartControl.Settings.RenderDevice = RenderDevice.OpenGL;
                    m_ChartControl.Settings.RenderSurface = TargetRenderSurface.Window;
                    break;

                default:
                    m_nRenderDevice = 0;
                    break;
            }
        }

        protected ToolBarButton GetButtonFromId(ChartToolbarButtons id)
        {
            // The enum value is used as an index into m_arrPredefinedButtons, so only ids below
            // the list's count work. The same instance comes back on every call, which is what
            // makes the reference comparisons in the click handlers match.
            return (ToolBarButton)m_arrPredefinedButtons[(int)id];
        }

        protected Xceed.Chart.Core.Chart GetActiveChart()
        {
            if (m_ChartControl == null)
                return null;
            // Returns null both when no chart control is attached and when ActiveChart is out of
            // range, such as -1, or any value when there are no charts.
            if (m_ChartControl.Charts.ActiveChart < 0 || m_ChartControl.Charts.ActiveChart >= m_ChartControl.Charts.Count)
                return null;
            return m_ChartControl.Charts[m_ChartControl.Charts.ActiveChart];
        }

        protected void ActiveChartMenuItemClicked(object sender, EventArgs e)
        {
            // The sender is cast to PopupItem and looked up in this menu; -1 means it is not an
            // item here and the click is ignored. No repaint is requested after the chart index
            // changes.
            int num = m_ActiveChartMenu.MenuItems.IndexOf((PopupItem)sender);
            if (num == -1)
                return;
            if (m_ChartControl == null)
                return;
            m_ChartControl.Charts.ActiveChart = num;
        }

        protected void ProjectionMenuItemClicked(object sender, EventArgs e)
        {
            // Applies the clicked projection directly and repaints; m_nProjection is left
            // unchanged, so the next plain click continues from the earlier counter value.
            int num = m_ProjectionMenu.MenuItems.IndexOf((PopupItem)sender);
            if (num == -1)
                return;
            if (m_ChartControl == null)
                return;
            Xceed.Chart.Core.Chart chart = GetActiveChart();
            if (chart == null)
                return;
            chart.View.SetPredefinedProjection((PredefinedProjection)num);
            m_ChartControl.Refresh();
        }

        protected void LightSchemeMenuItemClicked(object sender, EventArgs e)
        {
            // Applies the clicked light scheme directly and repaints; m_nLightScheme keeps its
            // earlier value.
            int num = m_LightSchemeMenu.MenuItems.IndexOf((PopupItem)sender);
            if (num == -1)
                return;
            if (m_ChartControl == null)
                return;
            Xceed.Chart.Core.Chart chart = GetActiveChart();
            if (chart == null)
                return;
            chart.LightModel.SetPredefinedScheme((LightScheme)num);
            m_ChartControl.Refresh();
        }

        protected void ImageBorderMenuItemClicked(object sender, EventArgs e)
        {
            // Goes through SetBackgroundFrame with the same position mapping as the cycling click,
            // then repaints; m_nBorderType is not updated.
            int num = m_BorderMenu.MenuItems.IndexOf((PopupItem)sender);
            if (num == -1)
                return;
            if (m_ChartControl == null)
                return;
            SetBackgroundFrame(num);
            m_ChartControl.Refresh();
        }

        protected void RenderDeviceMenuItemClicked(object sender, EventArgs e)
        {
            // SetRenderDevice handles a missing chart control and records the position in
            // m_nRenderDevice; no repaint is requested here.
            int num = m_RenderDeviceMenu.MenuItems.IndexOf((PopupItem)sender);
            if (num == -1)
                return;
            SetRenderDevice(num);
        }
		#endregion
	}
}
