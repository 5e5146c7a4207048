namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;

	using Xceed.Chart.GraphicsCore;
	using Xceed.Chart.Graphics2D;
	using Xceed.Chart.GraphicsGL;
	using Xceed.Chart.Standard;
	using Xceed.Chart.Utilities;
	using View = Xceed.Chart.Standard.View;

	/// <summary>
	/// The Chart class is the handle on a given chart definition.
	/// With the chart object you have access to all essential chart properties
	/// allowing you to create a chart or inspect an existing one.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Chart: ICloneable, IRebindable, IRebindableParent
	{
		#region Fields
		// attributes
		internal SeriesCollection m_Series;
		internal AxisCollection m_Axes;
		internal ChartWallCollection m_Walls;
		internal LightModel m_LightModel;
		internal View m_View;

		// general
		internal bool m_bVisible;
		internal string m_sName;
		internal float m_fWidth;
		internal float m_fHeight;
		internal float m_fDepth;
		internal int m_nDisplayOnLegend;
		internal PredefinedChartStyle m_PredefinedChartStyle;
		internal int m_nDataSourceIndex;

		// non-serialized
		[NonSerialized]
		internal Legend m_Legend;
		[NonSerialized]
		internal ChartControlBase m_ChartControl;
		[NonSerialized]
		internal ChartCollection m_ChartCollection;
		[NonSerialized]
		internal IRebindableParent m_Parent;

		// render coordinates
		[NonSerialized]
		internal float m_fBeginX;
		[NonSerialized]
		internal float m_fEndX;
		[NonSerialized]
		internal float m_fBeginY;
		[NonSerialized]
		internal float m_fEndY;
		[NonSerialized]
		internal float m_fBeginZ;
		[NonSerialized]
		internal float m_fEndZ;
		[NonSerialized]
		internal float m_fOuterBeginX;
		[NonSerialized]
		internal float m_fOuterEndX;
		[NonSerialized]
		internal float m_fOuterBeginY;
		[NonSerialized]
		internal float m_fOuterBeginZ;
		[NonSerialized]
		internal float m_fOuterEndZ;
		[NonSerialized]
		protected bool m_bCanRender;
		#endregion

		/// <summary>
		/// constructor
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Chart()
		{
			// defaults
			m_nDataSourceIndex = -1;
			m_Legend			= null;
			m_fWidth			= 70.0f;
			m_fHeight			= 55.0f;
			m_fDepth			= 15.0f;
			m_bVisible			= true;
			m_PredefinedChartStyle = PredefinedChartStyle.Vertical;
			m_nDisplayOnLegend	= 0;

			// attributes
			m_Series	= new SeriesCollection();
			m_Axes		= new AxisCollection();
			m_Walls		= new ChartWallCollection();

			m_LightModel= new LightModel();
			m_View		= new View();

			// defaults
			m_sName 	= "Chart";

			m_LightModel.SetPredefinedScheme (LightScheme.Linear);

			// create non-serialized objects
			CreateNonSerializedObjects();
		}

		#region ICloneable, IRebindable, IRebindableParent members

		/// <summary>
		/// clones the object
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// let the reflector work its magic (ref counter loops, etc.)
			ReflectorReplicator replicator = new ReflectorReplicator();
			Chart clone = (Chart) replicator.Replicate (this);

			// handle non-cloned members
			clone.UpdateBackpointers (m_Parent);

			// done
			return clone;
		}

		/// <summary>
		/// causes all nested objects to pass their backpointers to what they contain
		/// </summary>
		/// <param name="parent"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateBackpointers (IRebindableParent parent)
		{
			// asign our parent
			m_Parent = parent;

			// make 2 calls to the conversion method
			// we do this since the next object may not implement both
			m_ChartControl = (m_Parent == null) ? null : (ChartControlBase) m_Parent.ConvertTo (typeof(ChartControlBase));
			m_ChartCollection = (m_Parent == null) ? null : (ChartCollection) m_Parent.ConvertTo (typeof(ChartCollection));

			// object reflection
			ReflectorReplicator replicator = new ReflectorReplicator();
			// The nested objects are rebound only after m_Parent is set, so their lookups through
			// this chart can reach the new parent.
			replicator.UpdateBackpointers (this, this);
		}

		/// <summary>
		/// clears all backpointers
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearBackpointers()
		{
			m_Parent = null;

			// object reflection
			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.ClearBackpointers (this);
		}

		/// <summary>
		/// creates the non-serialized objects
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CreateNonSerializedObjects()
		{
			// object reflection
			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.CreateNonSerializedObjects (this);
		}

		/// <summary>
		/// returns the handle on the next object in the parent chain
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		/// <summary>
		/// Set the parent of this object.
		/// </summary>
		/// <param name="parent"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetParent (IRebindableParent parent)
		{
			m_Parent = parent;
		}

		/// <summary>
		/// returns whether this object or its nested objects can convert to the given type
		/// </summary>
		/// <param name="parentType"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool CanConvertTo (Type parentType)
		{
			if (parentType.IsInstanceOfType (this))
			{
			   return true;
			}

			// not us... try next parents
			if (m_Parent!=null && m_Parent.CanConvertTo (parentType))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// returns an instance of a parent of the given type
		/// </summary>
		/// <param name="parentType"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object ConvertTo (Type parentType)
		{
			if (parentType.IsInstanceOfType (this))
			{
			   return this;
			}

			// not us... try next parents
			if (m_Parent!=null && m_Parent.CanConvertTo(parentType))
			{
				return m_Parent.ConvertTo (parentType);
			}

			return null;
		}
		#endregion

		#region General properties
		/// <summary>
		/// gives you access to the index of the data source use by this chart
		/// </summary>
		[Browsable(false)]
		public int DataSourceIndex
		{
			get
			{
				return m_nDataSourceIndex;
			}
			set
			{
				m_nDataSourceIndex = value;
			}
		}

		/// <summary>
		/// gives you access to the chart name property
		/// </summary>
		[Category("General")]
		[Description("Controls the name of the chart")]
		public string Name
		{
			get
			{
				return m_sName;
			}
			set
			{
				m_sName = value;
			}
		}

		/// <summary>
		/// gives you access to the chart visible property
		/// </summary>
		[Category("General")]
		[Description("Controls the visibility of the chart")]
		[DefaultValue(true)]
		public bool Visible
		{
			get
			{
				return m_bVisible;
			}
			set
			{
				m_bVisible = value;
			}
		}

		/// <summary>
		/// gives you access to the width of the chart property
		/// </summary>
		[Category("Dimensions")]
		[Description("Controls the width of the chart in model units")]
		[DefaultValue(70.0f)]
		public float Width
		{
			get
			{
				return m_fWidth;
			}
			set
			{
				// Negative sizes are clamped to 0, so setting a size never throws. A zero width
				// makes a pie chart skip rendering.
				if (value < 0)
				{
					value = 0.0f;
				}
				m_fWidth = value;
			}
		}

		/// <summary>
		/// gives you access to the height of the chart property
		/// </summary>
		[Category("Dimensions")]
		[Description("Controls the chart area height in model units")]
		[DefaultValue(55.0f)]
		public float Height
		{
			get
			{
				return m_fHeight;
			}
			set
			{
				if (value < 0)
				{
					value = 0.0f;
				}
				m_fHeight = value;
			}
		}

		/// <summary>
		/// gives you access to the depth of the chart property
		/// </summary>
		[Category("Dimensions")]
		[Description("Controls the chart area depth in model units")]
		[DefaultValue(15.0f)]
		public float Depth
		{
			get
			{
				return m_fDepth;
			}
			set
			{
				if (value < 0)
				{
					value = 0.0f;
				}
				m_fDepth = value;
			}
		}

		/// <summary>
		/// gives you access to the margin mode of the chart properties
		/// </summary>
		[Category("Margins")]
		[Description("Defines the strategy used to fit the chart into the chart area.")]
		[DefaultValue(MarginMode.MinMax)]
		public MarginMode MarginMode
		{
			get
			{
				return m_View.m_nMarginMode;
			}
			set
			{
				m_View.m_nMarginMode = value;
			}
		}

		/// <summary>
		/// gives you access to the margins of the chart properties
		/// </summary>
		[Category("Margins")]
		[Description("Controls the margin rectangle of the chart")]
		[Editor (typeof(RectangleEditor), typeof(UITypeEditor))]
		public RectangleF Margins
		{
			get
			{
				return m_View.GetMarginsRect();
			}
			set
			{
				m_View.SetMarginsRect (value);
			}
		}

		/// <summary>
		/// gives you access to the Series attribute of the chart
		/// </summary>
		[Category("Attributes")]
		[Description("Gives you access to the Series of the Chart object")]
		[Editor("Xceed.Chart.Core.SeriesCollectionEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public SeriesCollection Series
		{
			get
			{
				return m_Series;
			}
			set
			{
				m_Series = value;
				// A collection assigned here gets its backpointers redirected to this chart, so
				// its items can resolve the control through ConvertTo.
				m_Series.UpdateBackpointers (this);
			}
		}

		/// <summary>
		/// shows the series editor for this collection
		/// </summary>
		/// <returns></returns>
		public bool ShowSeriesEditor()
		{
			SeriesCollectionForm form = new SeriesCollectionForm (true);
			form.m_CollectionIn = this.Series;
			DialogResult dr = form.ShowDialog();
			if (dr == DialogResult.Cancel)
				return false;

			// Cancel leaves the current collection untouched. Only an accepted dialog replaces it,
			// through the setter so the backpointers are rebound.
			this.Series = (SeriesCollection)form.m_CollectionOut;
			return true;
		}

		/// <summary>
		/// gives you access to the display on legend property
		/// </summary>
		[Category("General")]
		[Description("Specifies the index of the legend on which the chart information is displayed")]
		[DefaultValue(0)]
		public int DisplayOnLegend
		{
			get
			{
				return m_nDisplayOnLegend;
			}
			set
			{
				// allow "-1" (display nowhere)
				if (value==-1)
				{
					m_nDisplayOnLegend = value;
					return;
				}

				// throw exception if becomes invalid
				if (value<0 ||
					value>=m_ChartControl.m_Legends.Count)
				{
					throw new Exception ("Invalid legend index");
				}

				m_nDisplayOnLegend = value;
			}
		}

		/// <summary>
		/// gives you access to the light model attribute of the chart
		/// </summary>
		[Category("Attributes")]
		[Description("Gives you access to the LightModel controlling the chart scene lighting")]
		public LightModel LightModel
		{
			get
			{
				return m_LightModel;
			}
			set
			{
				m_LightModel = value;
			}
		}

		/// <summary>
		/// gives you access to the chart view attribute
		/// </summary>
		[Category("Attributes")]
		[Description("Gives you access to the View controlling the view on the scene")]
		public View View
		{
			get
			{
				return m_View;
			}
			set
			{
				m_View = value;
			}
		}

		/// <summary>
		/// gives you access to the chart axes attribute
		/// </summary>
		[Category("Attributes")]
		[Description("Gives you access to the collection of chart axes")]
		[Editor("Xceed.Chart.Core.AxisCollectionEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public AxisCollection Axes
		{
			get
			{
				return m_Axes;
			}
			set
			{
				m_Axes = value;
				m_Axes.UpdateBackpointers(this);
			}
		}

		/// <summary>
		/// shows the axes editor for this collection
		/// </summary>
		/// <returns></returns>
		public bool ShowAxesEditor()
		{
			AxisCollectionForm form = new AxisCollectionForm (true);
			form.m_CollectionIn = this.Axes;
			DialogResult dr = form.ShowDialog();
			if (dr == DialogResult.Cancel)
				return false;

			this.Axes = form.m_CollectionOut;
			return true;
		}

		/// <summary>
		/// gives you access to the chart walls attribute
		/// </summary>
		[Category("Attributes")]
		[Description("Gives you access to the collection of chart walls")]
		public ChartWallCollection Walls
		{
			get
			{
				return m_Walls;
			}
			set
			{
				m_Walls = value;
				m_Walls.UpdateBackpointers (this);
			}
		}

		/// <summary>
		/// shows the walls editor for this collection
		/// </summary>
		/// <returns></returns>
		public bool ShowWallsEditor()
		{
			ChartWallCollectionForm form = new ChartWallCollectionForm (true);
			form.m_CollectionIn = this.Walls;
			DialogResult dr = form.ShowDialog();
			if (dr == DialogResult.Cancel)
				return false;

			this.Walls = form.m_CollectionOut;
			return true;
		}

		/// <summary>
		/// gives you access to the predefined chart style attribute
		/// </summary>
		[Category("General")]
		[Description("Controls the predefined chart style")]
		[DefaultValue(PredefinedChartStyle.Vertical)]
		public PredefinedChartStyle PredefinedChartStyle
		{
			get
			{
				return m_PredefinedChartStyle;
			}
			set
			{
				// The field is assigned before InitViewFromChartStyle runs, because that method
				// reads it back through the property. Walls and axes are then reinitialized for
				// the same style.
				m_PredefinedChartStyle = value;
				InitViewFromChartStyle();
				m_Walls.InitFromChartStyle (value);
				m_Axes.InitFromChartStyle (value);
			}
		}
		#endregion

		#region External API
		/// <summary>
		/// returns the axis of a specific type
		/// </summary>
		/// <param name="type">The type of the axis to retrieve.</param>
		/// <returns>The axis of the specified type.</returns>
		public Axis Axis (StandardAxis type)
		{
			return m_Axes.GetAxis ((int) type);
		}

		/// <summary>
		/// returns the axis with the given identifier
		/// </summary>
		/// <param name="nAxisId">The identifier of the axis to retrieve.</param>
		/// <returns>The retrieved axis.</returns>
		public Axis Axis (int nAxisId)
		{
			return m_Axes.GetAxis (nAxisId);
		}

		/// <summary>
		/// returns a wall of a specific type
		/// </summary>
		/// <param name="type">The type of the wall to retrieve.</param>
		/// <returns>The wall of the specified type.</returns>
		public ChartWall Wall (ChartWallType type)
		{
			return m_Walls.GetWall (type);
		}

		/// <summary>
		/// This method converts one model coordinates given as a Vector instance to a client windows coordinates 
		/// 
		/// Points are returned in 3D space, the z value representing the depth of the model point.
		/// (closer to the user = smaller values)
		/// </summary>
		/// <param name="vecModelPoint">The 3D space vector representing the model coordinates to be converted.</param>
		/// <param name="vecClientPoint">Returns the 3D space vector representing the resulting client coordinates.
		/// The z value of this vector returns the depth of this model point in later.</param>
		/// <returns>True if successful, otherwise false.</returns>
		public bool ConvertModelToClientCoordinate (Vector vecModelPoint, ref Vector vecClientPoint)
		{
			// access the graphics device
			GraphicsDeviceBase device = (GraphicsDeviceBase) this.ConvertTo (typeof(GraphicsDeviceBase));
			if (device==null)
			{
				return false;
			}

			// project
			device.Project (this.m_View, ref vecModelPoint, ref vecClientPoint);
			return true;
		}

		/// <summary>
		/// This method converts one view coordinates given as a Vector instance to a model coordinates 
		/// 
		/// Points are returned in 3D model space and represent a given chart model point.
		/// </summary>
		/// <param name="vecViewPoint">The 3D space vector representing the client coordinates to be converted.</param>
		/// <param name="vecModelPoint">Returns the 3D space vector representing the resulting model coordinates.</param>
		/// <returns>True if successful, otherwise false.</returns>
		public bool ConvertClientToModelCoordinate (Vector vecViewPoint, ref Vector vecModelPoint)
		{
			// access the graphics device
			GraphicsDeviceBase device = (GraphicsDeviceBase) this.ConvertTo (typeof(GraphicsDeviceBase));
			if (device==null)
			{
				return false;
			}

			// project
			return device.UnProject (this.m_View, ref vecViewPoint, ref vecModelPoint);
		}

		/// <summary>
		/// This method converts one model coordinates given as a Vector instance to a viewport windows coordinates
		/// 
		/// Points are returned in 3D space, the z value representing the depth of the model point.
		/// (closer to the user = smaller values)
		/// </summary>
		/// <param name="vecModelPoint">The 3D space vector representing the model coordinates to be converted.</param>
		/// <param name="vecViewPoint">Returns the 3D space vector representing the resulting viewport coordinates.
		/// The z value of this vector returns the depth of this model point in later.</param> 
		/// <returns>True if successful, otherwise false.</returns>
		public bool ConvertModelToViewportCoordinate (Vector vecModelPoint, ref Vector vecViewPoint)
		{
			// access the graphics device
			GraphicsDeviceBase device = (GraphicsDeviceBase) this.ConvertTo (typeof(GraphicsDeviceBase));
			if (device==null)
			{
				return false;
			}

			// project
			device.Project (this.m_View, ref vecModelPoint, ref vecViewPoint);
			// The viewport origin is the camera viewport margin's top-left corner. Example: a
			// projected x of 120 with a left margin of 20 gives 100.
			vecViewPoint.x -= device.m_CameraViewportMargin.Left;
			vecViewPoint.y -= device.m_CameraViewportMargin.Top;

			return true;
		}

		/// <summary>
		/// This method maps a client 2D point (x and y) to a model coordinate at the given depth value by intersecting
		/// the corresponding ray-cast with a plane representing the axes definition at the given depth value.
		/// </summary>
		/// <param name="horzAxis">The horizontal axis</param>
		/// <param name="vertAxis">The vertical axis</param>
		/// <param name="depthAxis">The depth axis</param>
		/// <param name="fDepthValue">The depth value</param>
		/// <param name="ptViewPoint">A pair  2D view coordinates</param>
		/// <param name="vecModelPoint">Returns the 3D space vector representing the resulting model coordinates.</param>
		/// <returns></returns>
		public bool MapClientPointToModelPlane (Axis horzAxis, Axis vertAxis, Axis depthAxis, float fDepthValue, Point ptViewPoint, ref Vector vecModelPoint)
		{
			// define two vertical planes, one close to the client and one far from it
			Vector vecClientCoordinatesBackPlane = new Vector (ptViewPoint.X, ptViewPoint.Y, 0.1f);
			Vector vecClientCoordinatesFrontPlane = new Vector (ptViewPoint.X, ptViewPoint.Y, 0.9f);
			Vector vecModelCoordinatesBackPlane = new Vector();
			Vector vecModelCoordinatesFrontPlane = new Vector();
			if (!this.ConvertClientToModelCoordinate(vecClientCoordinatesBackPlane, ref vecModelCoordinatesBackPlane))
				return false;
			if (!this.ConvertClientToModelCoordinate(vecClientCoordinatesFrontPlane, ref vecModelCoordinatesFrontPlane))
				return false;

			// define a ray cast from the client to the model scene
			Line3D lnRayCast = new Line3D();
			lnRayCast.Origin = vecModelCoordinatesBackPlane;
			lnRayCast.Direction.Subtract (ref vecModelCoordinatesFrontPlane, ref vecModelCoordinatesBackPlane);

			// calculate the normalized vectors describing the two axes
			Vector vecHorzAxisDirection = horzAxis.GetDirectionVector();
			Vector vecVertAxisDirection = vertAxis.GetDirectionVector();
			vecHorzAxisDirection.Normalize();
			vecVertAxisDirection.Normalize();

			// determine the depth from camera
			Vector vecCross = vecHorzAxisDirection.CrossProduct (ref vecVertAxisDirection);
			// Parallel axes have a zero cross product and define no plane, so the mapping fails.
			if (vecCross.GetLength()==0)
				return false;

			// determine the plane representing the axes representation
			// at the given depth value
			Vector vecDepthAxisOrigin = depthAxis.GetBeginVector();
			Vector vecDepthDistanceOffset = depthAxis.GetDirectionVector();
			vecDepthDistanceOffset.Normalize();
			// The offset is the unit depth direction scaled by the coordinate of the depth value
			// on the depth axis.
			vecDepthDistanceOffset.Multiply (ref vecDepthDistanceOffset, depthAxis.GetValueCoordinate (fDepthValue));
			vecDepthAxisOrigin.Add (ref vecDepthAxisOrigin, ref vecDepthDistanceOffset);

			// plane3D object
			Plane3D pl = new Plane3D();
			// The plane normal is the cross product of the horizontal and vertical axis
			// directions.
			pl.Define (ref vecCross, ref vecDepthDistanceOffset);

			// find the projection point of the ray cast on the plane
			return pl.Intersect (ref lnRayCast, ref vecModelPoint);
		}
		#endregion

		#region Chart on *engine events*

		/// <summary>
		/// Triggered just before any rendering (besides the scene.Clear) occurs.
		/// 
		/// The chart is entirely rendered as a Z-Buffered virtual 3D scene.
		/// To set a stencil while that scene is being populated, use the API method GraphicsDevice.SetStencil().
		/// 
		/// This event allows a control to set the stencil on the scene BEFORE it gets filled with geometry.
		/// </summary>
		public event System.EventHandler BeforePaint;

		/// <summary>
		/// This event is defined to manually signal to objects in the chart 
		/// that they can call their OnBeforePaint method.
		/// </summary>
		protected void OnBeforePaint()
		{
			if (BeforePaint == null)
				return;

			BeforePaint (this, new System.EventArgs());				
		}

		/// <summary>
		/// Triggered just after all geometry resulting from scene creation has been rendered.
		/// 
		/// This event allows a control to set a stencil on the scene after it has been filled with its contents.
		/// </summary>
		public event System.EventHandler AfterPaint;

		/// <summary>
		/// This event is defined to manually signal to objects in the chart 
		/// that they can call their OnAfterPaint method.
		/// </summary>
		protected void OnAfterPaint()
		{
			if (AfterPaint == null)
				return;

			AfterPaint (this, new System.EventArgs());
		}
		#endregion // Chart events

		#region Internal API
		internal void UpdateControl()
		{
		}

		/// <summary>
		/// handles object subscribing to a legend
		/// </summary>
		internal void PopulateLegend()
		{
			// done?
			if (!m_bVisible)
			{
				return;
			}
			// A value of -1, or any index that is no longer valid because legends were removed,
			// means the chart is left out of every legend silently.
			if (m_nDisplayOnLegend<0 ||
				m_nDisplayOnLegend>=m_ChartControl.m_Legends.Count)
			{
				return;
			}

			// automatic population?
			m_Legend = m_ChartControl.m_Legends[m_nDisplayOnLegend];
			// m_Legend is assigned before the mode check, so it refers to the target legend even
			// when automatic population is skipped.
			if (m_Legend.Mode != LegendMode.Automatic)
			{
				// no automatic population
				return;
			}

			switch (m_Series.m_SeriesTolerance)
			{
			case SeriesTolerance.All:
				// 1. Series objects
				int nCounter;
				// Under All, only series that report CanRender add entries. Under SelfAlike the
				// check is the visible flag instead.
				for (nCounter=0; nCounter < m_Series.Count; nCounter++)
				{
					SeriesBase series = m_Series[nCounter];
					if (series.CanRender()) // the series is able to render
					{
						series.PopulateLegend();
					}
				}
				break;

			case SeriesTolerance.None:
				// This assumes a tolerated series exists whenever the tolerance is None.
				SeriesBase exclusiveSeries = m_Series.GetToleratedSeries();
				exclusiveSeries.PopulateLegend();
				break;

			case SeriesTolerance.SelfAlike:
			{
				int nIndex = m_Series.GetFirstFromType (m_Series.m_ToleratedSeriesType);
				// GetFirstFromType and GetNextFromType return -1 when there are no more series of
				// the type, which ends the loop.
				while (nIndex != -1)
				{
					SeriesBase series = m_Series[nIndex];
					if (series.m_bVisible)
					{
						series.PopulateLegend();
					}
					nIndex = m_Series.GetNextFromType (m_Series.m_ToleratedSeriesType, nIndex);
				}
				break;
			}
			}
		}

		/// <summary>
		/// handles chart rendering passes
		/// </summary>
		/// <param name="scene"></param>
		internal void Render (SceneGL scene)
		{
			if (!m_bVisible)
			{
				return;
			}

			// prepare for rendering
			PrepareForRender();
			// PrepareForRender can clear m_bCanRender, for example for a zero-width pie or a
			// zero-radius polar or radar axis. BeforePaint is then never raised.
			if (!m_bCanRender)
			{
				return;
			}

			// inform whoever is interested BEFORE
			OnBeforePaint();

			// prepare camera
			scene.Camera.m_vecSceneOffset = this.GetSceneOffset();
			scene.Camera.m_vecSceneDimensions = this.GetSceneDimensions (true);
			scene.Camera.Activate (this.m_View, true, true);
			scene.Camera.StoreProjection();

			// comon setting
			scene.ActivateLightModel (this.m_LightModel);
			// This flag is reset on every render. It must be cleared before pass 1, because
			// objects drawn in that pass set it to request the alpha passes.
			scene.AlphaPassIsRequested = false; // disable transparency until at least one object declares they require it

			// Pass 1: depth-buffered rendering
			scene.ActivatePolygonRendering();
			MakeRenderPass (scene, RenderPass.PolygonRendering);
			scene.DeactivatePolygonRendering();

			// Pass 2: transparent rendering (if required)
			if (scene.AlphaPassIsRequested && scene.EnableAntialiasing)
			{
				scene.ActivateAlphaRendering();
				MakeRenderPass (scene, RenderPass.AlphaBlendedRendering);
				scene.DeactivateAlphaRendering();
			}

			// Pass 3: line rendering
			scene.ActivateLineRendering();
			MakeRenderPass (scene, RenderPass.LineRendering);
			scene.DeactivateLineRendering();

			// Pass 4: transparent lines (if required)
			if (scene.AlphaPassIsRequested)
			{
				if (!scene.EnableAntialiasing || m_ChartControl.m_Settings.DoublePassBlending)
				{
					scene.ActivateAlphaRendering();
					MakeRenderPass (scene, RenderPass.AlphaBlendedRendering);
					scene.DeactivateAlphaRendering();
				}
			}	
		}

		/// <summary>
		/// handles chart rendering passes
		/// </summary>
		/// <param name="scene"></param>
		internal void RenderTexts (SceneGL scene)
		{
			// This relies on m_bCanRender set by the earlier Render or Render2D call, so the text
			// pass must come after the geometry pass of the same frame.
			if (!m_bVisible || !m_bCanRender)
			{
				return;
			}

			// Pass 5: labels on top of everything
			MakeRenderPass (scene, RenderPass.LabelRendering);

			// inform any whoever is interested
			OnAfterPaint();
		}

		/// <summary>
		/// handles one rendering pass in 3D
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="rp"></param>
		private void MakeRenderPass (SceneGL scene, RenderPass rp)
		{
			scene.CurrentPass = rp;
			switch (m_Series.m_SeriesTolerance)
			{
			case SeriesTolerance.All:
                // order of rendering is very important here, DO NOT CHANGE IT
                m_Walls.Render (scene, rp);
				m_Series.Render (scene, rp);
				m_Axes.Render (scene, rp);
				break;

			case SeriesTolerance.None:
				m_Series.RenderExclusiveSeries (scene, rp);
				break;

			case SeriesTolerance.SelfAlike:
				// order of rendering is very important here
				if (m_Series.m_ToleratedSeriesType == SeriesType.Polar)
				{
                    m_Axes.GetAxis((int)StandardAxis.PolarMinMax).Render(scene, rp);
                    m_Walls.PolarWall.Render(scene, rp);
				}
				else if (m_Series.m_ToleratedSeriesType == SeriesType.Radar)
				{
                    m_Axes.GetAxis((int)StandardAxis.RadarMinMax).Render(scene, rp);
                    m_Walls.RadarWall.Render(scene, rp);
				}
				m_Series.RenderToleratedSeries (scene, rp);
				break;
			}		
		}

		/// <summary>
		/// handles chart rendering passes
		/// </summary>
		/// <param name="scene"></param>
		internal void Render2D (SceneGDI scene)
		{
			if (!m_bVisible)
			{
				return;
			}

			// prepare for rendering
			this.PrepareForRender();

			if (!m_bCanRender)
			{
				return;
			}

			// inform whoever is interested BEFORE
			OnBeforePaint();

			// camera init
			scene.Camera.m_vecSceneOffset = this.GetSceneOffset();
			scene.Camera.m_vecSceneDimensions = this.GetSceneDimensions (false); // Do not include the walls width
            scene.Camera.Activate(this.m_View, true);
			// The 2D scene copies the model scales from the camera, so this must come after
			// Activate has computed them.
			scene.m_fModelScaleX = scene.Camera.m_fModelScaleX;
			scene.m_fModelScaleY = scene.Camera.m_fModelScaleY;

			// all in the same pass
            this.MakeRenderPass2D(scene, RenderPass.PolygonRendering);
		}

		/// <summary>
		/// handles chart rendering passes
		/// </summary>
		/// <param name="scene"></param>
		internal void RenderTexts2D (SceneGDI scene)
		{
			if (!m_bVisible || !m_bCanRender)
			{
				return;
			}

			// Pass 5: labels on top of everything
			this.MakeRenderPass2D (scene, RenderPass.LabelRendering);

			// inform any whoever is interested
			this.OnAfterPaint();
		}

		/// <summary>
		/// handles one rendering pass in 2D
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="rp"></param>
		private void MakeRenderPass2D (SceneGDI scene, RenderPass rp)
		{
			// The GDI path does not set scene.CurrentPass, unlike the GL path.
			switch (m_Series.m_SeriesTolerance)
			{
			case SeriesTolerance.All:
				m_Walls.Render2D (scene, rp);
				m_Series.Render2D (scene, rp);
				m_Axes.Render2D (scene, rp);
				break;

			case SeriesTolerance.None:
				m_Series.RenderExclusiveSeries2D (scene, rp);
				break;
                
			case SeriesTolerance.SelfAlike:
				// For Polar and Radar the wall is drawn before the axis, so that the axis stays on
				// top in GDI painting order.
				if (m_Series.m_ToleratedSeriesType == SeriesType.Polar)
				{
					m_Walls.PolarWall.Render2D (scene, rp);
					m_Axes.GetAxis ((int) StandardAxis.PolarMinMax).Render2D (scene, rp);
				}
				else if (m_Series.m_ToleratedSeriesType == SeriesType.Radar)
				{
					m_Walls.RadarWall.Render2D (scene, rp);
					m_Axes.GetAxis ((int) StandardAxis.RadarMinMax).Render2D (scene, rp);
				}
				m_Series.RenderToleratedSeries2D (scene, rp);
				break;
			}		
		}
		#endregion

		#region Private methods
		/// <summary>
		/// called when PredefinedChartStyle is set
		/// </summary>
		private void InitViewFromChartStyle()
		{
			// Only the three styles listed change the projection; any other style leaves the View
			// projection as it is.
			switch (this.PredefinedChartStyle)
			{
			case PredefinedChartStyle.HorizontalLeft:
				m_View.SetPredefinedProjection (PredefinedProjection.Predefined_Left);
				break;
            case PredefinedChartStyle.HorizontalRight:
				m_View.SetPredefinedProjection (PredefinedProjection.Predefined_Right);
				break;
            case PredefinedChartStyle.Vertical:
                m_View.SetPredefinedProjection(PredefinedProjection.Predefined_Phoenix);
                break;
            default:
                break;
            }
		}

		/// <summary>
		/// call this to initialize internal render status
		/// </summary>
		private void	PrepareForRender()
		{
			// DetermineTolerance must run first, because every later branch and both
			// MakeRenderPass methods switch on the tolerance it sets.
			m_Series.DetermineTolerance();
			switch (m_Series.m_SeriesTolerance)
			{
			case SeriesTolerance.All:
				CalculateBeginEndCoordinates();
				m_Series.PrepareForRender();
				m_Axes.PrepareForRender();
				m_bCanRender = true;
				break;

			case SeriesTolerance.None:
				// With pie charts, it is possible to end up with a Chart.Width = 0 
				// so check for this.
				if (m_Series.m_ToleratedSeriesType == SeriesType.Pie)
				{
					PieSeries pieSeries = (PieSeries) m_Series[m_Series.GetFirstFromType(SeriesType.Pie)];
					// Only the width is checked for pies; the looked-up pie series does not affect
					// the result.
					m_bCanRender = (this.Width != 0.0f);
				}
				else
				{
					m_bCanRender = true;
				}
				break;

			case SeriesTolerance.SelfAlike:
				// SelfAlike computes the same centered bounds as CalculateBeginEndCoordinates but
				// leaves the outer bounds unchanged. It also skips m_Axes.PrepareForRender and
				// prepares only the polar or radar axis.
				m_fBeginX = -m_fWidth/2.0f;
				m_fEndX = m_fWidth/2.0f;
				m_fBeginY = -m_fHeight/2.0f;
				m_fEndY = m_fHeight/2.0f;
				m_fBeginZ = m_fDepth/2.0f;
				m_fEndZ = -m_fDepth/2.0f;
				m_Series.PrepareForRender();

				// If the tolerated type is neither Radar nor Polar, m_bCanRender is not assigned
				// here and keeps its value from the previous render.
				if (m_Series.m_ToleratedSeriesType == SeriesType.Radar)
				{
					RadarAxis axis = (RadarAxis) (m_Axes.GetAxis ((int) StandardAxis.RadarMinMax));
					axis.CalculateRadarParameters();
					axis.PrepareForRender();
					// A zero radius on either axis means there is no area to draw, so the render
					// and text passes are both skipped.
					m_bCanRender = (axis.m_fXRadius != 0.0f && axis.m_fYRadius != 0.0f);
				}
				else if (m_Series.m_ToleratedSeriesType == SeriesType.Polar)
				{
					PolarAxis axis = (PolarAxis) (m_Axes.GetAxis ((int) StandardAxis.PolarMinMax));
					axis.PrepareForRender();
					m_bCanRender = (axis.m_fXRadius != 0.0f && axis.m_fYRadius != 0.0f);
				}
				break;
			}
		}

		/// <summary>
		/// call this to calculate begin/end chart coordinates
		/// </summary>
		private void	CalculateBeginEndCoordinates()
		{
			// the width should be centered at the origin of the Model/world coordinates
			m_fBeginX = -m_fWidth/2.0f;
			m_fEndX = m_fWidth/2.0f;
			m_fBeginY = -m_fHeight/2.0f;
			m_fEndY = m_fHeight/2.0f;
			// Z runs the other way from X and Y: Begin is the positive half and End the negative
			// half. Example: depth 15 gives BeginZ = 7.5 and EndZ = -7.5.
			m_fBeginZ = m_fDepth/2.0f;
			m_fEndZ = -m_fDepth/2.0f;

			// additional results
			if (m_ChartControl.m_Settings.RenderDevice == RenderDevice.Direct3D_9)
			{
				m_fOuterBeginX = m_fBeginX - this.Wall(ChartWallType.Left).GetVisibleWidth();
				m_fOuterEndX = m_fEndX + this.Wall(ChartWallType.Right).GetVisibleWidth();
				m_fOuterBeginY = m_fBeginY - this.Wall(ChartWallType.Floor).GetVisibleWidth();
				m_fOuterBeginZ = m_fBeginZ + this.Wall(ChartWallType.Front).GetVisibleWidth();
				m_fOuterEndZ = m_fEndZ - this.Wall(ChartWallType.Back).GetVisibleWidth();
			}
			else
			{
				m_fOuterBeginX = m_fBeginX;
				m_fOuterEndX = m_fEndX;
				m_fOuterBeginY = m_fBeginY;
				m_fOuterBeginZ = m_fBeginZ;
				m_fOuterEndZ = m_fEndZ;
			}
		}
      
		/// <summary>
		/// retreive the scene dimensions
		/// </summary>
		/// <returns></returns>
		Vector GetSceneDimensions (bool bIncludeWallWidth)
		{
			if (m_Series.m_SeriesTolerance == SeriesTolerance.All)
			{
				float x = m_fWidth;
				float y = m_fHeight;
				float z = m_fDepth;

				// The GL pass includes the visible wall thickness so the camera fits the walls
				// too. The GDI pass passes false. Example: width 70 with left and right walls of 1
				// each gives x = 72.
				if (bIncludeWallWidth)
				{
					x += this.Wall(ChartWallType.Left).GetVisibleWidth();
					x += this.Wall(ChartWallType.Right).GetVisibleWidth();
					y += this.Wall(ChartWallType.Floor).GetVisibleWidth();
					z += this.Wall(ChartWallType.Front).GetVisibleWidth();
					z += this.Wall(ChartWallType.Back).GetVisibleWidth();
				}

				return new Vector (x, y, z);
			}
            if (m_Series.m_SeriesTolerance == SeriesTolerance.None)
            {
                // Exclusive series get a square footprint that reuses the width for both x and y,
                // so Height has no effect here. This matches PrepareForRender, which refuses to
                // render a pie when Width is 0.
                return new Vector (m_fWidth, m_fWidth, m_fDepth);
            }
			// else
			return new Vector (m_fWidth, m_fHeight, m_fDepth);
		}

		/// <summary>
		/// retreive the scene offset
		/// </summary>
		/// <returns></returns>
		Vector GetSceneOffset()
		{
			float x = 0;
			float y = 0;
			float z = 0;

			// Walls only shift the scene when every series type may render together (All); Polar,
			// Radar and exclusive series are centered without wall offsets. Example: left wall 2
			// and right wall 0 give x = (2 - 0) / 2 = 1.
			if (m_Series.m_SeriesTolerance != SeriesTolerance.SelfAlike &&
				m_Series.m_SeriesTolerance != SeriesTolerance.None)
			{
				x += this.Wall(ChartWallType.Left).GetVisibleWidth();
				x -= this.Wall(ChartWallType.Right).GetVisibleWidth();

				y += this.Wall(ChartWallType.Floor).GetVisibleWidth();

				z -= this.Wall(ChartWallType.Front).GetVisibleWidth();
				z += this.Wall(ChartWallType.Back).GetVisibleWidth();
			}

			return new Vector (x/2.0f, y/2.0f, z/2.0f);
		}
		#endregion
	}
}
