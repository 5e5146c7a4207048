/*
 * Provides a Windows Forms chart control that keeps almost no state of its own and forwards its
 * collections, editors, refresh, clearing and hit-testing to one ChartControlBase instance.
 * Construction checks the license unless told not to, then builds the base control and the helper
 * objects that depend on it. When the window handle is created, the device is initialized,
 * data-binding events are reattached and bound data is pulled in. The nested designer adds verbs
 * and reports each change through the State property, and it swaps in a different serializer for
 * the five collection properties. The CodeDOM serializer adds an AddDataSources call for the
 * form's DataSets and data adapters, and ChartControlState writes and reads seven objects in one
 * fixed order.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using System.CodeDom;

using Xceed.Utils.Licensing;

namespace Xceed.Chart
{
	/// <summary>
	/// The ChartControl is a Windows control that allows you to display charts in your Windows Form application. The control itself manages the container frame around the chart(s) without any calculations. 
	/// This guarantees that rendering and manipulation of chart is done very quickly and smoothly. External data can be loaded from custom or standard data sources (enumerations, arrays, XML files, OleDb datasources, etc.).
	/// Although charts can be created programmatically, it is easier to use the Property Editor window in the Visual Studio .NET designer to view or set the properties of the ChartControl object.
	/// </summary>
	[
	ToolboxBitmap(typeof(ChartControl)),
	ToolboxItem(true),
	Designer(typeof(ChartControlDesigner)),
	ClassInterface(ClassInterfaceType.AutoDual),
	DesignerSerializer(typeof(ChartControlSerializer), typeof(CodeDomSerializer))
	]
	public class ChartControl : Control, IFormControlCallback
	{
		#region Construction and destruction
		/// <summary>
		/// Control constructor - use this one when using it from a designer tool
		/// </summary>
		public ChartControl()
		{
			// The public constructor always runs the license checks in InitControl, so the
			// designer and user code can only create a licensed control.
			InitControl(true);
		}

		// Internal constructor to be used when we don't want to check the license (e.g. the Wizard)
		internal ChartControl(bool bCheckLicense)
		{
			// Passing false skips every license check in InitControl while building the same
			// objects.
			InitControl(bCheckLicense);
		}

		// component designer generated code
		private void InitializeComponent()
		{
			// use control transparency to reflect the visual background
			this.BackColor = System.Drawing.SystemColors.Control;

			this.Name = "ChartControl";
			this.Size = new System.Drawing.Size(280, 220);

			this.HandleCreated += new EventHandler( this.ChartControl_Load );
		}

		/// <summary>
		/// Dispose method where we destroy all objects
		/// </summary>
		/// <param name="disposing">Default dispose flag</param>
		protected override void Dispose( bool disposing )
		{
			// always remember to call the base object
			base.Dispose( disposing );
        }

        // Handle launching the wizard via the enter key. This is needed
        // to be able to press the enter key from within the wizard, while
        // being in the DataGrid of the Datasource's Merging tab.
        protected override bool ProcessDialogKey(Keys keys)
        {
            // Every dialog key goes to the base control, and its result is returned as is;
            // Control.ProcessDialogKey is never consulted, so focus moves such as Tab depend
            // entirely on what ChartControlBase returns.
            return m_BaseControl.ProcessDialogKey(keys);
        }

		// Transparent background support
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The background is erased only when the scene's transparent flag is set; otherwise
			// this override does nothing at all. This reads m_BaseControl directly, so it relies
			// on InitControl having created the base control.
			if( this.m_BaseControl.m_ChartControlScene.m_bTransparentBackground )
			{
				base.OnPaintBackground(e);
			}
		}

		/// <summary>
		/// Overridden property from Windows control
		/// </summary>
		[
		Browsable(false)
		]
		public override Image BackgroundImage
		{
			// Overridden only so that Browsable(false) hides it from the property grid; get and
			// set go straight to Control.
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		/// <summary>
		/// Overridden property from Windows control
		/// </summary>
		[
		Browsable(false)
		]
		public override Cursor Cursor
		{
			// Hidden from the property grid in the same way; the value is still stored by Control.
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}
		#endregion

		#region Available methods and properties
		/// <summary>
		/// Explicictly refreshes the chart control and all charts within
		/// </summary>
		// By default this is called when:
		// * An item is removed from the chart SourceMerging
		// * An item/column is added to the chart SourceMerging
		// * An MergeSource parameter changed within the MergeSources collection (such as a field)
		// * explicitly by the user.
		public void UpdateFromDataSources()
		{
			// Does nothing in design mode; at run time the refresh is delegated to
			// DataBindingManager.UpdateChartControl. The same call runs automatically each time
			// the handle is created.
			if(!DesignMode)
				m_BaseControl.DataBindingManager.UpdateChartControl();
		}

		/// <summary>
		/// Charts collection - contains the charts displayed in the control canvas
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Xceed Chart for .NET"),
		Description("Charts collection - contains the charts displayed in the control canvas")
		]
		public ChartCollection Charts
		{
			get
			{
				// Forwards to the base control; the setter replaces the base control's collection
				// instead of copying into it.
				return m_BaseControl.Charts;
			}
			set
			{
				m_BaseControl.Charts = value;
			}
		}

		/// <summary>
		/// Legends collection - contains legends displayed in the control canvas
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Xceed Chart for .NET"),
		Description("Legends collection - contains the legends displayed in the control canvas")
		]
		public LegendCollection Legends
		{
			get
			{
				return m_BaseControl.Legends;
			}
			set
			{
				m_BaseControl.Legends = value;
			}
		}

		/// <summary>
		/// Labels collection - contains labels displayed in the control canvas
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Xceed Chart for .NET"),
		Description("Labels collection - contains the labels displayed in the control canvas")
		]
		public ChartLabelCollection Labels
		{
			get
			{
				return m_BaseControl.Labels;
			}
			set
			{
				m_BaseControl.Labels = value;
			}
		}

		/// <summary>
		/// Watermarks collection - contains watermarks displayed in the control canvas
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Xceed Chart for .NET"),
		Description("Watermarks collection - contains the watermarks displayed in the control canvas")
		]
		public WatermarkCollection Watermarks
		{
			get
			{
				return m_BaseControl.Watermarks;
			}
			set
			{
				m_BaseControl.Watermarks = value;
			}
		}

		/// <summary>
		/// Chart background
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Xceed Chart for .NET"),
		Description("Chart background")
		]
		public Background Background
		{
			get
			{
				return m_BaseControl.Background;
			}
			set
			{
				m_BaseControl.Background = value;
			}
		}

		/// <summary>
		/// Chart settings
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Xceed Chart for .NET"),
		Description("Chart settings")]
		public Settings Settings
		{
			get
			{
				return m_BaseControl.Settings;
			}
			set
			{
				m_BaseControl.Settings = value;
			}
		}

		/// <summary>
		/// Collection of interactivity operations - defines the way in which the control responds to user actions
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Xceed Chart for .NET"),
		Description("Collection of interactivity operations - defines the way in which the control responds to user actions")
		]
		public InteractivityOperationsCollection InteractivityOperations
		{
			get
			{
				return m_BaseControl.InteractivityOperations;
			}
			set
			{
				// A null assignment is silently ignored, so this setter never leaves the
				// collection null. Clear and ShowInteractivityOperationsEditor call members on it
				// or assign through it and rely on that.
				if(value == null)
					return;
				m_BaseControl.InteractivityOperations = value;
			}
		}

		/// <summary>
		/// Created once in InitControl and exposed read-only through State; the designer verbs pass
		/// it as the new value when they report a change.
		/// </summary>
		ChartControlState		m_ControlState;
		/// <summary>
		/// State of the chart control
		/// </summary>
		[
		Category("Xceed Chart for .NET"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		Description("State of the chart control")
		]
		public ChartControlState State {get {return m_ControlState;}}

		/// <summary>
		/// Shows the build-in chart wizard, which can help you build a chart based on a chart template
		/// </summary>
		[
		Category("Xceed Chart for .NET"),
		Editor(typeof(WizardEditor), typeof(UITypeEditor)),		
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Shows the build - in chart wizard, which can help you build a chart based on a chart template")
		]
		public ChartWizard Wizard
		{
			get
			{
				return m_Wizard;
			}
		}

		/// <summary>
		/// Built in InitControl with this control and exposed read-only; the designer's wizard verb
		/// opens it as a dialog.
		/// </summary>
		ChartWizard				m_Wizard;

		/// <summary>
		/// Build in print manager
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Xceed Chart for .NET"),
		Description("Build in print manager")
		]
		public PrintManager PrintManager {get {return m_PrintManager;} set {m_PrintManager = value;}}

		/// <summary>
		/// Unlike the other helpers it can be replaced through the public setter, and nothing here
		/// stops null from being assigned.
		/// </summary>
		private PrintManager	m_PrintManager;

		/// <summary>
		/// Bound to the base control rather than to this control, and only readable from outside.
		/// </summary>
		Xceed.Chart.Core.ImageExport	m_ImageExport;


        /// <summary>
        /// Image export object - allows you to export chart
        /// </summary>
		[
		Category("Xceed Chart for .NET"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Image export object - allows you to export chart images in various image formats.")
		]
		public Xceed.Chart.Core.ImageExport ImageExport
		{
			get
			{
				return m_ImageExport;
			}
		}

		/// <summary>
		/// Data binding utils
		/// </summary>
		[
		Category("Xceed Chart for .NET"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Controls the database integration of the chart control")
		]
		public DataBindingManager DataBindingManager
		{
			get
			{
				// Read-only; the CodeDOM serializer emits an AddDataSources call on this property
				// in the generated code.
				return m_BaseControl.DataBindingManager;
			}
		}

		/// <summary>
		/// Displays only the chart wizard. Shown as modal dialog outside of the property window (in comparison to the property browser "Wizard" property).
		/// </summary>
		public bool ShowEditor()
		{
			// Returns whatever the base control's dialog reports; the same pattern applies to the
			// editor methods below.
			return m_BaseControl.ShowEditor();
		}

		/// <summary>
		/// Shows the charts editor which allows editing of the charts collection.
		/// </summary>
		public bool ShowChartsEditor()
		{
			return m_BaseControl.ShowChartsEditor();
		}		

		/// <summary>
		/// Shows the legends editor which allows editing of the legends collection.
		/// </summary>
		public bool ShowLegendsEditor()
		{
			return m_BaseControl.ShowLegendsEditor();
		}		

		///<summary>
		///Shows the labels editor which allows editing of the labels collection.
		/// </summary>
		public bool ShowLabelsEditor()
		{
			return m_BaseControl.ShowLabelsEditor();
		}		

		/// <summary>
		///Shows the watermarks editor which allows editing of the watermarks collection.
		/// </summary>
		public bool ShowWatermarksEditor()
		{
			return m_BaseControl.ShowWatermarksEditor();
		}		

		/// <summary>
		/// Shows the the settings editor which allows editing of the settings workspace.
		/// </summary>
		public bool ShowSettingsEditor()
		{
			return m_BaseControl.ShowSettingsEditor();
		}

		/// <summary>
		/// Shows the interactivity operations editor which allows editing of the interactivity operations collection.
		/// </summary>
		public bool ShowInteractivityOperationsEditor()
		{
			// The current collection is handed to the form as m_CollectionIn. On Cancel the method
			// returns false and the control's collection is left untouched.
			InteractivityOperationsCollectionForm i_Form = new InteractivityOperationsCollectionForm(true);
			i_Form.m_CollectionIn = this.InteractivityOperations;

			// Show the dialog maintaining the previous state 
			if (i_Form.ShowDialog() == DialogResult.Cancel)
			{
				return false;
			}

			// The result is assigned through the public setter, so a null m_CollectionOut would be
			// ignored by its null guard and the old collection kept.
			this.InteractivityOperations = (InteractivityOperationsCollection) i_Form.m_CollectionOut;
			return true;
			
		}

		/// <summary>
		/// Refreshes the control
		/// </summary>
		public override void Refresh()
		{
			// Control.Refresh is not called, so invalidating and redrawing depend entirely on
			// ChartControlBase.Refresh.
			m_BaseControl.Refresh();
		}

		/// <summary>
		/// Clears the control - deletes all charts, labels, legends, etc.
		/// </summary>
		public void Clear()
		{
			m_BaseControl.Clear();
			// Interactivity operations are cleared in their own step after the base clear.
			m_BaseControl.InteractivityOperations.Clear();
		}

		/// <summary>
		/// Does a hit test at the specified relative location and returns information about the object at that location.
		/// </summary>
		public HitTestResult HitTest(int x, int y)
		{
			// The scene is the drawing device that resolves coordinates to objects; if it is null,
			// no hit test is done and the default description is returned.
			GraphicsDeviceBase	device = m_BaseControl.m_ChartControlScene;
			
			ObjectDescription   hitOD = new ObjectDescription();
			// This default stays in place whenever nothing is hit, so callers see NotSpecified for
			// empty areas.
			hitOD.m_nChartElement = ChartElement.NotSpecified;

			if(device != null)
			{
				// x and y are passed unchanged as control-relative coordinates.
				EventSinkDescription	eventSinkDesc = device.GetSelectedObject(x,y);
				// With no event sink at that point, hitOD keeps its NotSpecified default;
				// otherwise the sink fills it in, using the ID from the same lookup.
				if(eventSinkDesc.ObjectEventSink != null)
					eventSinkDesc.ObjectEventSink.GetObjectDescription(eventSinkDesc.ID, ref hitOD);
			}
			
			return new HitTestResult(ref hitOD, m_BaseControl);			
		}

		/// <summary>
		/// Gets the region in the control which is visible in the current window.
		/// </summary>
		public RectangleF GetControlViewport()
		{
			return m_BaseControl.GetControlViewport();
		}

		#endregion

		#region Implementations

		/// <summary>
		/// The initialization code
		/// </summary>
		/// <param name="bCheckLicense">If true, will check the license</param>
		private void InitControl(bool bCheckLicense)
		{
			// With bCheckLicense false, both the design-time key setup and the validity check are
			// skipped.
			if(bCheckLicense)
			{
				// Only at design time and only when no key has been set: the sample application
				// key is assigned to the licenser. An exception from that setter is wrapped in a
				// LicenseException whose message depends on whether the key was missing or
				// invalid.
				if(LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime &&
					Licenser.LicenseKey == string.Empty)
				{
					try
					{
						Licenser.LicenseKey = XceedLicense.SampleApplicationKey;
					}
					catch(LicenseException e)
					{
						throw new LicenseException(GetType(), this, "This control is not licensed for design-time use. Please make sure that you provide a registered or non-expired trial license key via the Xceed Component Licenser application available in the Xceed Components program group in the Start menu.", e);
					}
					catch(ApplicationException e)
					{
						throw new LicenseException(GetType(), this, "The license found for design-time use of this control is invalid. Please make sure that you provide a valid registered or non-expired trial license key via the Xceed Component Licenser application available in the Xceed Components program group in the Start menu.", e);
					}
				}

				// Runs in every mode once the design-time step is done, so a control with no valid
				// key throws here before any field is created.
				if(!Licenser.IsLicenseValid())
				{
					throw new LicenseException(typeof(ChartControl), this, "To avoid this runtime licensing exception, set the LicenseKey property of the Xceed.Chart.Licenser class with your Trial or Registered license key as described in the documentation's 'Licensing' topic.");
				}
			}

			// required for vs
			InitializeComponent();

			// The base control is created after InitializeComponent, so the HandleCreated handler
			// is already attached by this point. It has to exist before the lines below because
			// ChartControlState copies m_BaseControl in its constructor and ImageExport receives
			// it directly.
			m_BaseControl = new ChartControlBase(this);

			m_Wizard = new ChartWizard(this);
			m_PrintManager = new PrintManager(this);
			m_ControlState = new ChartControlState(this);
			m_ImageExport = new Xceed.Chart.Core.ImageExport(m_BaseControl);
		}

		/// <summary>
		/// Loads the control
		/// </summary>
		private void ChartControl_Load(object sender, System.EventArgs e)
		{
			// HandleCreated fires each time a handle is created, including re-creation, so the
			// device is re-initialized and binding events reattached every time. This happens
			// before UpdateFromDataSources so the refresh draws on a live device.
			m_BaseControl.InitDevice(this);
			m_BaseControl.DataBindingManager.ReAttachEvents();

			// Updates the the control from data sources
			this.UpdateFromDataSources();
		}

		#endregion

		#region IFormControl Members


		/// <summary>
		/// Retrieves the current viewport parameters of the current chart in a 
		/// 32-bit float format.
		/// Returns a null value if the chart collection is empty, or the ActiveChart
		/// index is out of bounds.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public virtual Xceed.Chart.GraphicsCore.ViewBase GetView()
		{
			// Returns null when ActiveChart is outside the collection. For example, with Count 0
			// and ActiveChart 0, the test 0 >= 0 succeeds and null is returned instead of
			// indexing.
			int activeChart = m_BaseControl.Charts.ActiveChart;
			if(activeChart < 0 || activeChart >= m_BaseControl.Charts.Count)
				return null;

			return m_BaseControl.Charts[activeChart].View;
		}

		/// <summary>
		/// Retrieves the current chart.
		/// Returns a null value if the chart collection is empty, or the ActiveChart
		/// index is out of bounds.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public virtual object GetChart()
		{			
			// Uses the same bounds check as GetView but returns the chart itself as an object.
			int activeChart = m_BaseControl.Charts.ActiveChart;
			if(activeChart < 0 || activeChart >= m_BaseControl.Charts.Count)
				return null;

			return m_BaseControl.Charts[activeChart];
		}

		/// <summary>
		/// Current dimensions of the control 
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public virtual Size GetControlDimensions()
		{
			// The size is built from Width and Height at the moment of the call.
			return new Size(this.Width, this.Height);
		}
		
		/// <summary>
		/// Called upon when the FormControl needs to be redrawn. Note: The responsibility
		/// involved in redrawing a control varies depending on the platform - not all
		/// platforms have the 'need to redraw' event
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public virtual void OnViewChange()
		{
			// Does nothing when there are no subscribers; otherwise it raises ViewChange with this
			// control as the sender and a new, empty EventArgs.
			if(ViewChange != null)
			{
				EventArgs e = new EventArgs();
				ViewChange(this, e);
			}
		}

		// Events forwarded to our designer
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void OnMouseDownFCC(System.Windows.Forms.MouseEventArgs mouseEventArgs)
		{
			// These public wrappers let an outside caller raise the protected Control mouse
			// handlers, so MouseDown and the other mouse events fire for subscribers exactly as
			// for real input.
			OnMouseDown(mouseEventArgs);
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void OnMouseMoveFCC(System.Windows.Forms.MouseEventArgs mouseEventArgs)
		{
			OnMouseMove(mouseEventArgs);
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void OnMouseUpFCC(System.Windows.Forms.MouseEventArgs mouseEventArgs)
		{
			OnMouseUp(mouseEventArgs);
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void OnMouseWheelFCC(System.Windows.Forms.MouseEventArgs mouseEventArgs)
		{
			OnMouseWheel(mouseEventArgs);
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void OnMouseEnterFCC(System.EventArgs eventArgs)
		{
			OnMouseEnter(eventArgs);
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void OnMouseHoverFCC(System.EventArgs eventArgs)
		{
			OnMouseHover(eventArgs);
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void OnMouseLeaveFCC(System.EventArgs eventArgs)
		{
			OnMouseLeave(eventArgs);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void SetControlStyles(ControlStyles flag, bool value)
		{
			// UpdateStyles follows SetStyle so that the changed style bit is applied to an
			// existing window handle right away.
			SetStyle(flag, value);
			UpdateStyles();
		}

		/// <summary>Event fired when the view has changed</summary>
		public event System.EventHandler ViewChange;

		#endregion

		#region Members
		/// <summary>
		/// The one object that holds the charts, legends, labels, settings and scene; every
		/// property above reads or writes through it.
		/// </summary>
		internal ChartControlBase m_BaseControl;
		#endregion
	}
	
	#region ChartControlDesigner
	/// <summary>
	/// Designer that adds the context-menu verbs and, for its whole lifetime, registers itself with
	/// the serialization manager so that it can replace the serializer of the collection
	/// properties.
	/// </summary>
	internal class ChartControlDesigner : System.Windows.Forms.Design.ControlDesigner, IDesignerSerializationProvider 
	{		
		/// <summary>
		/// A new collection is built on every get, holding six verbs in menu order, each tied to
		/// one handler below.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				// Create a collection to hold all the verbs
				DesignerVerbCollection designerVerbs = new DesignerVerbCollection();
					
				EventHandler handler;
				DesignerVerb verb;
					
				// Add each verb and a handler for its click event
				handler = new EventHandler(OnShowWizardVerb);
				verb = new DesignerVerb("Chart Wizard...", handler);
				designerVerbs.Add(verb);

				handler = new EventHandler(OnShowChartEditor);
				verb = new DesignerVerb("Chart Editor...", handler);
				designerVerbs.Add(verb);

				handler = new EventHandler(OnClearVerb);
				verb = new DesignerVerb("Clear Chart Control", handler);
				designerVerbs.Add(verb);

				handler = new EventHandler(OnPrintPreviewVerb);
				verb = new DesignerVerb("Print...", handler);
				designerVerbs.Add(verb);

				handler = new EventHandler(OnShowExportDialog);
				verb = new DesignerVerb("Image Export Dialog...", handler);
				designerVerbs.Add(verb);

                handler = new EventHandler(OnShowDBDialog);
                verb = new DesignerVerb("DataBinding Wizard...", handler);
                designerVerbs.Add(verb);
					
				return designerVerbs;
			}
		}
			
		// This event is raised whenever a component is changed
		public void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
		{
			// Only refreshes the control; it reads nothing from the change arguments.
			ChartControl control = (ChartControl) Control;
			control.Refresh();
		}


		/// <summary>
		/// The control is cleared and redrawn before the change is reported, so the host is told
		/// about the control after the reset.
		/// </summary>
		public void OnClearVerb(Object sender, EventArgs e)
		{
			ChartControl control = (ChartControl) Control;
			control.Clear();
			control.Refresh();
			
			// Raise events
			PropertyDescriptorCollection pdc;		
			PropertyDescriptor pd;			
			pdc = TypeDescriptor.GetProperties(this.Component);		
			// Looked up with ignoreCase true. The old value is reported as null and the new value
			// is the State object, which makes the host treat the component as changed and mark it
			// dirty.
			pd	= pdc.Find("State", true);		
			this.RaiseComponentChanged(pd, null, control.State);					
		}

		// ----------- VERBS ---------------------
		public void OnShowWizardVerb(Object sender, EventArgs e)
		{
			ChartControl control = (ChartControl) Control;

			// The change is reported whatever the dialog returns, so cancelling the wizard still
			// marks the component as changed.
			control.Wizard.ShowDialog();
			
			// Raise events
			PropertyDescriptorCollection pdc;		
			PropertyDescriptor pd;			
			pdc = TypeDescriptor.GetProperties(this.Component);		
			pd	= pdc.Find("State", true);		
			this.RaiseComponentChanged(pd, null, control.State);					
		}

		public void OnShowChartEditor(Object sender, EventArgs e)
		{
			ChartControl control = (ChartControl) Control;
			control.ShowEditor();
			
			// Raise events
			PropertyDescriptorCollection pdc;		
			PropertyDescriptor pd;			
			pdc = TypeDescriptor.GetProperties(this.Component);		
			pd	= pdc.Find("State", true);		
			this.RaiseComponentChanged(pd, null, control.State);					
		}

		public void OnPrintPreviewVerb(Object sender, EventArgs e)
		{
			// A new PrintManager bound to the control is created for the dialog, so the control's
			// own PrintManager property is not used here. No change is reported, because printing
			// does not alter the control.
			PrintManager pm = new PrintManager((ChartControl) Control);

			pm.ShowDialog();
		}

		public void OnShowExportDialog(Object sender, EventArgs e)
		{						
			ChartControl control = (ChartControl) Control;

			// As with the wizard, the change notification follows whether or not anything was
			// exported.
			control.ImageExport.ShowDialog();

			// Maintain the state
			// Raise events
			PropertyDescriptorCollection pdc;		
			PropertyDescriptor pd;			
			pdc = TypeDescriptor.GetProperties(this.Component);		
			pd	= pdc.Find("State", true);		
			this.RaiseComponentChanged(pd, null, control.State);					
		}

		public void OnShowDBDialog(Object sender, EventArgs e)
		{
			// Component and Control refer to the same object for a ControlDesigner, so this cast
			// gives the ChartControl.
			ChartControl control = (ChartControl) Component;

			// The dialog is given the internal base control and the component's Site, which links
			// it to the design-time host.
			DataBindingWizardForm dialog = new DataBindingWizardForm(control.m_BaseControl, this.Component.Site);

			dialog.ShowDialog();
			// The form is disposed right after its modal run so that its resources are freed
			// before the change is reported.
			dialog.Dispose();

			// Raise events
			PropertyDescriptorCollection pdc;		
			PropertyDescriptor pd;			
			pdc = TypeDescriptor.GetProperties(this.Component);		
			// The change is reported against the Charts property descriptor, while the value
			// passed is still the State object.
			pd	= pdc.Find("Charts", true);		
			this.RaiseComponentChanged(pd, null, control.State);					
		}

		// Release components
		protected override void Dispose( bool disposing )
		{
			// The designer unregisters as a serialization provider before base disposal, so the
			// manager no longer calls GetSerializer on a disposed designer.
			IDesignerSerializationManager manager = (IDesignerSerializationManager) GetService(typeof(IDesignerSerializationManager));
			if( manager != null )
			{
				manager.RemoveSerializationProvider( this );							
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Initializes the component
		/// </summary>
		/// <param name="component">Component</param>
		public override void Initialize( IComponent component )
		{
			// The base initializes first so that GetService can reach the host, and the designer
			// then registers itself as a serialization provider.
			base.Initialize( component );
			IDesignerSerializationManager manager = (IDesignerSerializationManager) GetService(typeof(IDesignerSerializationManager));
			if( manager != null )
			{
				manager.AddSerializationProvider( this );
			}
		}

		/// <summary>
		/// Returns a serializer for the current object
		/// </summary>
		/// <param name="manager">The serialization manager</param>
		/// <param name="currentSerializer">An instance of the current serializer, or null if there is no current serializer.</param>
		/// <param name="objectType">The Type of the object being serialized</param>
		/// <param name="serializerType">The Type of serializer required</param>
		/// <returns></returns>
		public object GetSerializer(IDesignerSerializationManager manager, object currentSerializer, Type objectType, Type serializerType)
		{
			// Only these five collection types are intercepted. Any other type, or a collection
			// not reached through this control's property, gets currentSerializer back unchanged.
			if (objectType == typeof(ChartCollection)		    || 
				objectType == typeof(LegendCollection)			|| 
				objectType == typeof(ChartLabelCollection)		|| 
				objectType == typeof(WatermarkCollection)		|| 
				objectType == typeof(InteractivityOperationsCollection))
			{
				// The manager's context holds the property being serialized at this moment, which
				// tells whose collection this is.
				PropertyDescriptor propDesc = manager.Context[typeof(PropertyDescriptor)] as PropertyDescriptor;
		
				// The collection counts as this control's only when it belongs to a property
				// declared on this component's type or on a base type. For ChartControl.Charts the
				// test passes, while a ChartCollection held by some other component falls through.
				if( propDesc != null && propDesc.ComponentType.IsAssignableFrom( this.Component.GetType() ) )
				{
					// The serializer the manager supplies for the empty [Serializable]
					// DummySerializableType is returned in place of the collection's own.
					return manager.GetSerializer( typeof( DummySerializableType), serializerType );
				}
			}

			return currentSerializer;
		}

		/// <summary>
		/// Dummy serializable type - just to specify that we have some serializable parameters.
		/// </summary>
		[Serializable]
		public class DummySerializableType
		{
			
		}
		
	}
	#endregion

	#region ChartControlSerializer
	/// <summary>
	/// Wraps the standard Control serializer and only adds one statement that links the form's data
	/// sources to the control.
	/// </summary>
	internal class ChartControlSerializer : CodeDomSerializer
	{
		/// <summary>
		/// Deserialize the given CodeDom object graph.
		/// </summary>
		/// <param name="manager">The serialization manager interface. This allows access to serializers that are needed to serialize sub objects, and also allows you to set error conditions and warnings.</param>
		/// <param name="codeDomObject">An object that contains serialized data. Generally, this can be treated as a CodeDom object graph, and a return value of an object from CodeDomSerializer.Serialize can be passed into this parameter.</param>
		/// <returns>A collection of objects that represent the deserialized objects. If the serializer has created any components that must be added to a container, these components must be returned in the collection.</returns>
		public override object Deserialize(IDesignerSerializationManager manager, object codeDomObject)
		{
			// The serializer is looked up for ChartControl's base type, Control, not for
			// ChartControl, so this call cannot come back into this serializer.
			CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(ChartControl).BaseType, typeof(CodeDomSerializer));			
			return baseSerializer.Deserialize(manager, codeDomObject);
		}

		/// <summary>
		/// Serializes the given object into a CodeDom object.
		/// </summary>
		/// <param name="manager">The serialization manager interface. This allows access to serializers that are needed to serialize sub objects, and also allows you to set error conditions and warnings.</param>
		/// <param name="value">An object that represents the value to serialize. The default serializer, running without the benefit of any other serializers, can serialize the object's state into code.</param>
		/// <returns>A CodeDom object that represents the serialized object.</returns>
		public override object Serialize(IDesignerSerializationManager manager, object value)
		{						
			// Get the base Serializer and serialize the object with it
			CodeDomSerializer baseSerializer = (CodeDomSerializer) manager.GetSerializer(typeof(ChartControl).BaseType, typeof(CodeDomSerializer));
			
			// The base serializer writes all the ordinary properties first; anything other than a
			// statement collection is returned as is.
			object codeObject = baseSerializer.Serialize(manager, value);

			// Get the CodeSTatementCollection (we only support this)
			if(!(codeObject is CodeStatementCollection))
				return codeObject;

			CodeStatementCollection statements = (CodeStatementCollection) codeObject;

			// Try to get a reference to the exiting variable
			CodeExpression serializedObject = SerializeToReferenceExpression(manager, value);
			// This yields the expression for the control's variable, such as a field reference;
			// without one no statement can target the control, so the base output is returned
			// unchanged.
			if(serializedObject == null)
				return codeObject;

			// Get a reference to the property to serialize
			CodePropertyReferenceExpression propertyReference;
			
			// The constructed expression is never null, so the block below always runs once a
			// reference exists.
			propertyReference = new CodePropertyReferenceExpression(serializedObject,"DataBindingManager");
			
			if(propertyReference != null)
			{				
				// For example, a form holding dataSet1 and oleDbDataAdapter1 yields both names,
				// which leads to DataBindingManager.AddDataSources(new object[] { dataSet1,
				// oleDbDataAdapter1 }) in the generated code.
				CodeExpression [] exprs = GetDataSources(value as Control);

				// When the container has no DataSet or adapter, no statement is added at all.
				if(exprs.Length > 0)
				{
					CodeExpression [] args = {new CodeArrayCreateExpression(typeof(object), exprs)};

					CodeMethodInvokeExpression method = new CodeMethodInvokeExpression(propertyReference, "AddDataSources", args);
				
					// The call is added after the base statements, so it runs once the control's
					// other properties have been set.
					statements.Add(method);
				}

			}

			// Return the serialized expression (this can be rendered by your code provider)
			return codeObject;
		}


		/// <summary>
		/// Gets all the possible sources
		/// </summary>
		/// <param name="control">Control containing the exisitng sources</param>
		/// <returns></returns>
		private CodeExpression [] GetDataSources(System.Windows.Forms.Control control)
		{
			// Walks every component in the control's design-time container, so Site and Container
			// must be non-null. This holds during designer serialization.
			ArrayList sources = new ArrayList();

			foreach (IComponent component in control.Site.Container.Components)
			{
				// Any DbDataAdapter subclass matches, OleDb and SqlClient adapters included. Each
				// is referenced by its Site name, the name the designer gives the component's
				// variable, and the order follows the container's order.
				if(component is System.Data.DataSet || component is System.Data.Common.DbDataAdapter)
					sources.Add(new CodeVariableReferenceExpression(component.Site.Name));
			}
			// The typed overload of ToArray produces a CodeExpression array that can be passed
			// straight to CodeArrayCreateExpression.
			return (CodeExpression [])sources.ToArray(typeof(CodeExpression));
		}

	}
	#endregion

	#region ChartControlState
	/// <summary>
	/// Saves and restores the control's content as a sequence of serialized objects, using the base
	/// control captured when the owning ChartControl was built.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class ChartControlState: ChartControlStateBase
	{
		internal ChartControlBase	m_BaseControl;

		// Constructor
		internal ChartControlState(ChartControl control)
		{
			// The ChartControl must have created m_BaseControl before this runs, which the order
			// in InitControl ensures.
			m_BaseControl	= control.m_BaseControl;
		}

		/// <summary>
		/// State load handler; Used for XML serialization
		/// </summary>
		/// <param name="formatter"></param>
		/// <param name="stream"></param>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public override void OnLoadFromStream(IFormatter formatter, Stream stream)
		{
			// Objects are read in the same order OnSaveToStream writes them, because each
			// Deserialize call takes the next object from the stream. Each assignment replaces the
			// base control's object instead of merging into it.
			m_BaseControl.Charts = (ChartCollection)formatter.Deserialize(stream);
			m_BaseControl.Legends = (LegendCollection)formatter.Deserialize(stream);
			m_BaseControl.Labels = (ChartLabelCollection)formatter.Deserialize(stream);
			m_BaseControl.Watermarks = (WatermarkCollection)formatter.Deserialize(stream);
			m_BaseControl.Background = (Background)formatter.Deserialize(stream);
			m_BaseControl.Settings = (Settings)formatter.Deserialize(stream);

			// Deserialize the interactivity operations - eat up an exception if it happens - 
			// this can occur with the old xml based files 
			try
			{
				// The interactivity collection is the last object written. A
				// SerializationException here leaves the current collection cleared instead of
				// failing the whole load, and any other exception still propagates.
				m_BaseControl.InteractivityOperations = (InteractivityOperationsCollection)formatter.Deserialize(stream);			
			}
			catch(SerializationException)
			{
				m_BaseControl.InteractivityOperations.Clear();
			}
		}

		/// <summary>
		/// State save handler; Used for XML serialization
		/// </summary>
		/// <param name="formatter"></param>
		/// <param name="stream"></param>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public override void OnSaveToStream(IFormatter formatter, Stream stream)
		{
			// This write order is the stream format: charts, legends, labels, watermarks,
			// background, settings, then interactivity operations. OnLoadFromStream must read them
			// in exactly this sequence.
			formatter.Serialize(stream, m_BaseControl.Charts);
			formatter.Serialize(stream, m_BaseControl.Legends);
			formatter.Serialize(stream, m_BaseControl.Labels);
			formatter.Serialize(stream, m_BaseControl.Watermarks);
			formatter.Serialize(stream, m_BaseControl.Background);
			formatter.Serialize(stream, m_BaseControl.Settings);
			formatter.Serialize(stream, m_BaseControl.InteractivityOperations);

			
		}

	}
	#endregion
}
