using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Interface for ChartControl (base class for chart control on all platforms).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class ChartControlBase : IBaseControl, IRebindableParent, IRebindable, IDisposable
	{
        // members

        /// <summary>
        /// See <see cref="Charts"/>.
        /// </summary>
        internal ChartCollection
            m_Charts;
        /// <summary>
        /// See <see cref="Legends"/>.
        /// </summary>
        internal LegendCollection
            m_Legends;
        /// <summary>
        /// See <see cref="Labels"/>.
        /// </summary>
        internal ChartLabelCollection
            m_Labels;
        /// <summary>
        /// See <see cref="Watermarks"/>.
        /// </summary>
        internal WatermarkCollection
            m_Watermarks;
        /// <summary>
        /// See <see cref="Background"/>.
        /// </summary>
        internal Xceed.Chart.Standard.Background
            m_Background;
        /// <summary>
        /// See <see cref="Settings"/>.
        /// </summary>
        internal Settings
            m_Settings;
        /// <summary>
        /// See <see cref="InteractivityOperations"/>.
        /// </summary>
        internal InteractivityOperationsCollection
            m_InteractivityOperations;
        /// <summary>
        /// The control that hosts this object.
        /// </summary>
        internal IComponent
            m_OuterControl;
        /// <summary>
        /// See <see cref="DataBindingManager"/>.
        /// </summary>
        [NonSerialized]
        internal DataBindingManager
            m_DataBindingManager;
        /// <summary>
        /// Used internally by ChartEngine.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public GraphicsDeviceBase
            m_ChartControlScene;

		/// <summary>
		/// Constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ChartControlBase(IComponent outerControl)
        {
            // May be null; a null host means no interactivity operations are created below.
            m_OuterControl = outerControl;

            //--------------------------------------------------------------
            // build the object model

            // build contained objects
            m_Charts=new ChartCollection();
            m_Legends=new LegendCollection();
            m_Labels=new ChartLabelCollection();
            m_Watermarks=new WatermarkCollection();
            m_Background=new Background();
            m_Settings=new Settings();
			// Interactivity needs a hosting control to take input from; without one the collection
			// stays null.
			if(outerControl!=null)
			{
	            m_InteractivityOperations = new InteractivityOperationsCollection();
			}
			else
			{
                m_InteractivityOperations = null;
            }
            // Settings must already exist because the device type is read from them; the device is
            // then created before backpointers are set, so it is linked too.
            RecreateDevice();
            CreateNonSerializedObjects();
			
			
            // update backpointers
            UpdateBackpointers(this);

            //----------------------------------------------------------------
            // add a default chart and legend

            // initialize the collections (add default chart and legend)
            m_Charts.Add();
            // A new control always holds one vertical chart and one legend.
            m_Legends.Add();

            // Initialize the DataBindingManager
            m_DataBindingManager=new DataBindingManager(this);
        }

        /// <summary>
        /// Explicitly disposes the GraphicsDeviceBase object.
        /// </summary>
        public void Dispose()
        {
			// Safe to call more than once: the scene is nulled after it is disposed.
			if(m_ChartControlScene!=null)
			{
				m_ChartControlScene.Dispose();
				m_ChartControlScene = null;
			}
        }

		
		
		//---------------------------------------------------------------------------------------

#region  IRebindableParent implementation
		/// <summary>See <see cref="Xceed.Chart.Utilities.IRebindableParent.UpdateBackpointers"/>.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void UpdateBackpointers(IRebindableParent parent)
        {
            // update backpointers using reflection
            ReflectorReplicator rr=new ReflectorReplicator();
            // Links every rebindable child field to this object; the scene is handled separately
            // after this.
            rr.UpdateBackpointers((object)this,(IRebindableParent)this);
            // update backpointers of m_ChartControlScene child
            if (m_ChartControlScene is IRebindable)
            {
                ((IRebindable)m_ChartControlScene).UpdateBackpointers(this);
            }
        }

		/// <summary>See <see cref="Xceed.Chart.Utilities.IRebindableParent.ClearBackpointers"/>.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ClearBackpointers()
        {
            // clear backpointers using reflection
            ReflectorReplicator rr=new ReflectorReplicator();
            rr.ClearBackpointers((object)this);
        }

		/// <summary>See <see cref="Xceed.Chart.Utilities.IRebindableParent.CreateNonSerializedObjects"/>.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void CreateNonSerializedObjects()
        {
            // create non-serialized objects using reflection
            ReflectorReplicator rr=new ReflectorReplicator();
            rr.CreateNonSerializedObjects((object)this);
        }

		/// <summary>See <see cref="Xceed.Chart.Utilities.IRebindableParent.GetParent"/>.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IRebindableParent GetParent()
        {
            // Topmost in the parent chain, so no parent is returned and SetParent ignores its
            // argument.
            return null; // ChartControlBase is topmost object
        }

		/// <summary>See <see cref="Xceed.Chart.Utilities.IRebindableParent.SetParent"/>.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void SetParent(IRebindableParent parent)
        {
            // ChartControlBase is topmost object
        }
        

        /// <summary>Creates a preview device for the current render device.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public GraphicsDeviceBase CreatePreviewDevice() 
        {
            return CreatePreviewDevice(m_Settings.RenderDevice);
        }

        /// <summary>
        /// Used internally by ChartEngine.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool CanConvertTo(Type parentType) 
        {
            // Lets children walking up the parent chain find this control, its interface, or the
            // rendering device.
            if (parentType.IsInstanceOfType(this))
            {
                return true;
            }
            else if(parentType == typeof(IBaseControl))
			{
				return true;
			}
            else if (parentType == typeof(GraphicsDeviceBase) &&
                m_ChartControlScene != null) 
            {
                // Reports the device only while one exists, so ConvertTo does not hand out a null
                // scene.
                return true;
            }
            else 
            {
                return false;
            }
        }

        /// <summary>
        /// Used internally by ChartEngine.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object ConvertTo(Type parentType) 
        {
            if (parentType.IsInstanceOfType(this))
            {
                return this;
            }
            else if(parentType == typeof(IBaseControl))
            {
                return this;
            }
            else if (parentType == typeof(GraphicsDeviceBase))
            {
                return m_ChartControlScene;
            }
            else
            {
                // Returns boxed false, not null, on failure; callers should check CanConvertTo
                // first.
                return false;
            }

        }

#endregion

		//---------------------------------------------------------------------------------------

#region  Charts subcomponent
		/// <summary>
		/// List of charts within the chart control. Do not set this property directly, it is
		/// used by design environment while loading.
		/// </summary>
		public ChartCollection Charts 
        {
            get 
            { 
                return m_Charts;
            }
            set 
            { 
                // validate data
                if (value == null)
                {
                    // Null is ignored so the control never lacks a chart list.
                    return;
                }
				m_Charts=value;
				// Non-serialized objects are rebuilt first because a collection loaded by the
				// designer lacks them; linking to this control comes next, and the redraw is last.
				m_Charts.CreateNonSerializedObjects();
                m_Charts.UpdateBackpointers(this); // update parenthood
				// Assumes the scene exists, which RecreateDevice ensures from construction on.
				m_ChartControlScene.Refresh();
            }  
        }
#endregion

		//---------------------------------------------------------------------------------------

#region  Legend subcomponent
		/// <summary>
		/// List of legends within the chart control. Do not set this property directly, it is
		/// used by design environment while loading.
		/// </summary>
		public LegendCollection Legends 
        {
            get 
            { 
                return m_Legends;
            }
            set 
            { 
                // validate data
                if (value == null)
                {
                    return;
                }
                // The old legends are unlinked first so they drop their references to this
                // control.
                m_Legends.ClearBackpointers(); // clear references and parenthood
                m_Legends = value;
                m_Legends.CreateNonSerializedObjects();
                m_Legends.UpdateBackpointers(this); // update parenthood
				m_ChartControlScene.Refresh();
            }
        }
#endregion

		//---------------------------------------------------------------------------------------

#region  Labels subcomponent
		/// <summary>
		/// Collection of labels for which text is not linked to a chart value.
		/// </summary>
		public ChartLabelCollection Labels 
        {
            get 
            { 
                return m_Labels;
            }
            set 
            { 
                // validate data
                if (value == null)
                {
                    // Null keeps the current collection.
                    return; // impl. choice: keep same collection
                }
                m_Labels = value;
                m_Labels.CreateNonSerializedObjects();
                m_Labels.UpdateBackpointers(this); // update parenthood
				m_ChartControlScene.Refresh();
            }  
        }
#endregion

		//---------------------------------------------------------------------------------------

#region  Watermarks subcomponent
		/// <summary>
		/// Collection of Watermarks for the chart control.
		/// </summary>
		public WatermarkCollection Watermarks 
        {
            get 
            { 
                return m_Watermarks;
            }
            set 
            {
                // validate data
                if (value == null)
                {
                    return; // impl. choice: keep same collection
                }
                m_Watermarks = value;
                m_Watermarks.CreateNonSerializedObjects();
                m_Watermarks.UpdateBackpointers(this); // update parenthood
				m_ChartControlScene.Refresh();
            }
        }
#endregion

		//---------------------------------------------------------------------------------------

#region  Background subcomponent
		/// <summary>
		/// Background for the whole chart control.
		/// </summary>
		public Xceed.Chart.Standard.Background Background 
        {
            get 
            { 
                return m_Background;
            }
            set 
            {
                // validate data
                if (value == null)
                {
                    return; // impl. choice: keep same object
                }
                m_Background = value;
                m_Background.UpdateBackpointers(this); // update parenthood
				m_ChartControlScene.Refresh();
            }
        }
#endregion

		//---------------------------------------------------------------------------------------

#region  Settings subcomponent
		/// <summary>
		/// Settings of the chart control.
		/// </summary>
		public Settings Settings 
        {
            get 
            { 
                return m_Settings;
            }
            set 
            {
                // validate data
                if (value == null)
                {
                    return; // impl. choice: keep same object
                }
                // The comparison must run before m_Settings is replaced, while the old values are
                // still readable.
                bool bDeviceChanged = 
                    m_Settings.RenderDevice != value.RenderDevice;
                bool bSurfTypeChanged = 
                    (m_Settings.RenderSurface != value.RenderSurface) 
                    ||
                    (m_Settings.TransparentBackground != value.TransparentBackground);
                m_Settings = value;
                m_Settings.CreateNonSerializedObjects();
                m_Settings.UpdateBackpointers(this); // update parenthood
                if (bDeviceChanged || bSurfTypeChanged) 
                {
                    // The surface is rebuilt only when the device, surface type or transparency
                    // differ; the flag tells it whether a new device type is also needed.
                    m_Settings.ChangeRenderSurface(bDeviceChanged);
                }
                // Runs on every assignment, even when nothing changed, so the device always
                // follows the new settings.
                m_Settings.SyncDeviceWithSettings();
            }
        }
#endregion

		//---------------------------------------------------------------------------------------

#region  DataBindingManager subcomponent
        /// <summary>
		/// Manager for the data bindings. 
		/// </summary>
		public DataBindingManager DataBindingManager 
        {
            get 
            { 
                return m_DataBindingManager;
            }
        }
#endregion

		//---------------------------------------------------------------------------------------

#region  InteractivityOperations subcomponent
		/// <summary>
		/// List of InteractivityOperations applied to the chart control.
		/// </summary>
		public InteractivityOperationsCollection InteractivityOperations 
        {
            get 
            { 
                return m_InteractivityOperations;
            }
            set 
            {
                // validate data
                if (value == null)
                {
                    return; // impl. choice: keep same collection
                }
                // The field is null when the control has no host, so the old collection is
                // unlinked only if present.
                if (m_InteractivityOperations != null) 
                {
                    m_InteractivityOperations.ClearBackpointers(); // clear references and parenthood
                }
                m_InteractivityOperations = value;
                if (m_InteractivityOperations != null) 
                {
                    m_InteractivityOperations.UpdateBackpointers(this); // update parenthood
                }
                if (m_ChartControlScene != null) 
                {
                    // The scene keeps its own reference, so it must be updated here or it would
                    // keep using the old operations.
                    m_ChartControlScene.m_InteractivityOperations=
                        m_InteractivityOperations;
                }
            }
        }
#endregion


		//------------------------------------------------------------------------------------
		// UI Editors
#region       UI Editors
		/// <summary>
		/// Invokes Charts collection editor. If user pressed OK in editor, new
		/// collection is assigned to the Charts property, else old collection stays
		/// in place.
		/// </summary>
		/// <returns></returns>
		public bool ShowChartsEditor()
		{
			ChartCollectionForm form = new 
				ChartCollectionForm(true);
			
			form.m_CollectionIn = this.Charts;
			if(form.ShowDialog()==System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}
			// Goes through the property setter so the new collection is relinked and the chart
			// redrawn.
			this.Charts = (ChartCollection)form.m_CollectionOut;
			return true;
		}
		/// <summary>
		/// Invokes Legends collection editor. If user pressed OK in editor, new
		/// collection is assigned to the Legends property, else old collection stays
		/// in place.
		/// </summary>
		/// <returns></returns>
		public bool ShowLegendsEditor()
		{
			LegendCollectionForm form = new 
				LegendCollectionForm(true);

			form.m_CollectionIn = this.Legends;
			if(form.ShowDialog()==System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}
			this.Legends = (LegendCollection)form.m_CollectionOut;
			return true;
		}
        
		/// <summary>
		/// Invokes ChartLabels collection editor. If user presses OK in editor, new
		/// collection is assigned to the ChartLabels property, else old collection stays
		/// in place.
		/// </summary>
		/// <returns></returns>
		public bool ShowLabelsEditor()
		{
			ChartLabelCollectionForm form = new ChartLabelCollectionForm(true);
            form.m_CollectionIn = this.Labels;

			if(form.ShowDialog()==System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}
			this.Labels = (ChartLabelCollection)form.m_CollectionOut;
			return true;
		}
		/// <summary>
		/// Invokes Watermarks collection editor. If user pressed OK in editor, new
		/// collection is assigned to the Watermarks property, else old collection stays
		/// in place.
		/// </summary>
		/// <returns></returns>
		public bool ShowWatermarksEditor()
		{
			WatermarkCollectionForm form = new WatermarkCollectionForm(true);
			form.m_CollectionIn = this.Watermarks;
			if(form.ShowDialog()==System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}
			this.Watermarks = (WatermarkCollection)form.m_CollectionOut;
			return true;
		}
		/// <summary>
		/// Brings up the settings object editor.
		/// If the user presses OK in the editor, new object is assigned
		/// to the Settings property, otherwise, the old object stays in place.
		/// </summary>
		/// <returns></returns>
		public bool ShowSettingsEditor()
		{
			ObjectForm form = new ObjectForm(true);
			form.m_ObjectIn = this.Settings;
			if(form.ShowDialog()==System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}
			this.Settings = (Settings)form.m_ObjectOut;
			return true;
		}

        /// <summary>
        /// Launches chart editor.
        /// </summary>
        /// <returns></returns>
        public bool ShowEditor()
		{
			ChartControlEditor form=new ChartControlEditor();
			form.m_ChartControl=this;
			// The editor edits this control in place, so the result only reports OK or Cancel.
			if(form.ShowDialog()==DialogResult.Cancel)
			{
				return false;
			}
			return true;
		}
#endregion


		//---------------------------------------------------------------------------------------

		/// <summary>
		/// Use to explicitly refresh chart
		/// </summary>
		public void Refresh()
		{
			m_ChartControlScene.Refresh();
		}

		/// <summary>
		/// Returns the viewport of the control.
		/// </summary>
		/// <returns></returns>
		public RectangleF GetControlViewport()
		{
			// Returns an empty rectangle before the scene or its surface exist.
			if(m_ChartControlScene==null || m_ChartControlScene.m_RenderSurface==null)
			{
				return RectangleF.Empty;
			}
			// calculate the control's viewport (will not change after the scene is set).
			Size ctrlSurfDims = 
				m_ChartControlScene.m_RenderSurface.SurfaceDimensions;
			RectangleF viewMargin = 
				m_ChartControlScene.m_CameraViewportMargin;
			// Each margin pair is truncated to int before subtraction; e.g. width 400 with left
			// 10.5 and right 10.7 gives 400 - 21 = 379.
			return new RectangleF(
				viewMargin.Left,
				viewMargin.Top,	
				(float)(ctrlSurfDims.Width-(int)(viewMargin.Left+viewMargin.Right)),
				(float)(ctrlSurfDims.Height-(int)(viewMargin.Top+viewMargin.Bottom))
				);
		}

		//---------------------------------------------------------------------------------------

		// creates the device concerned with rendering a preview of the
		// chart control,  for example, within the UI Editor
		internal static GraphicsDeviceBase CreatePreviewDevice(RenderDevice devType) 
        {
            // Every device other than OpenGL falls back to GDI.
            if (devType == RenderDevice.OpenGL) 
            {
                return CreatePreviewDeviceGL();
            }
            else 
            {
                return CreatePreviewDeviceGDI();
            }
        }

        //---------------------------------------------------------------------------------------

        private static GraphicsDeviceBase CreatePreviewDeviceGDI() 
        {
            return new PreviewSceneGDI();
        }
        
        private static GraphicsDeviceBase CreatePreviewDeviceGL() 
        {
            return new GLPreviewScene();
        }

        //---------------------------------------------------------------------------------------
        // only create the scene, not the render surface (i.e., no window handle, etc.)

        private void CreateSceneGL() 
        {
            m_ChartControlScene = new SceneGL();
        }

        private void CreateSceneGDI() 
        {
            m_ChartControlScene = new SceneGDI();
        }
        
        
        #region Base class implementation

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ProcessDialogKey(Keys keys)
		{
			// Throws when the control has no host, because the interactivity operations are null
			// then.
			return m_InteractivityOperations.ProcessDialogKey(keys);
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InitDevice(System.Windows.Forms.Control ctrl) 
        {
            // Bitmap rendering is used only for that exact surface type; all others render to the
            // window.
            bool bUseBitmapSurface = m_Settings.RenderSurface==TargetRenderSurface.Bitmap;
            // A 32-bit pixel format is always requested.
            int pixelFormatBitCount=32;
            m_ChartControlScene.Init(
                bUseBitmapSurface,ctrl,ctrl.ClientSize,pixelFormatBitCount,m_Settings.TransparentBackground);
            // The control's mouse drives the interactivity operations on the current device.
            ctrl.MouseDown += new MouseEventHandler(OnControlMouseDown);
            ctrl.MouseMove += new MouseEventHandler(OnControlMouseMove);
            ctrl.MouseUp += new MouseEventHandler(OnControlMouseUp);
        }

        private void OnControlMouseDown(object sender, MouseEventArgs e)
        {
            if (m_InteractivityOperations != null)
                m_InteractivityOperations.OnMouseDown(m_ChartControlScene, e);
        }

        private void OnControlMouseMove(object sender, MouseEventArgs e)
        {
            if (m_InteractivityOperations != null)
                m_InteractivityOperations.OnMouseMove(m_ChartControlScene, e);
        }

        private void OnControlMouseUp(object sender, MouseEventArgs e)
        {
            if (m_InteractivityOperations != null)
                m_InteractivityOperations.OnMouseUp(m_ChartControlScene, e);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RecreateDevice()
        {
			// destroy the old device
			if(m_ChartControlScene!=null)
			{
                // The old device is disposed before the new one is made so its surface resources
                // are freed first.
                m_ChartControlScene.Dispose();
                m_ChartControlScene = null;
			}
			// create new device
            if (m_Settings.RenderDevice == RenderDevice.OpenGL) 
            {
                // Only the scene is created here; Init must be called later to make the render
                // surface.
                CreateSceneGL();
            }
            else 
            {
                CreateSceneGDI();
            }
            // assign InteractivityOperations pointer
            m_ChartControlScene.m_InteractivityOperations=m_InteractivityOperations;
		}
        // reset to default state
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Clear() 
        {
            // Legends and charts are emptied and then given one default chart and legend at the
            // end, matching a freshly built control.
            m_Legends.Clear();
            m_Charts.Clear();

			// Reset active chart.
			m_Charts.ActiveChart = 0;
            
			m_Labels.Clear();
			m_Watermarks.Clear();
	
            // set to default solid color
            m_Background.FillEffect.SetSolidColor(System.Drawing.Color.White);
            // set default frame
            m_Background.FrameType=FrameType.StandardFrame;
            // The white fill and raised frame are the default background for a cleared control.
            m_Background.StandardFrame.SetPredefinedFrameStyle(PredefinedStandardFrame.Raised);

			// reset settings
			m_Settings.Clear();
	
			m_Charts.Add();
			m_Legends.Add();
        }
        
        #endregion

	}
}
