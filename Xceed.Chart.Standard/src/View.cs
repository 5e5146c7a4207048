using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// View class. This is the standard implementation of the view object in the chart library.
	/// </summary>
	[System.ComponentModel.Editor(typeof(Xceed.Chart.Utilities.ObjectEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[System.Serializable]
	public class View : Xceed.Chart.GraphicsCore.ViewBase, Xceed.Chart.Utilities.IUserControlSupport
    {
		// ************** Private Implementation (methods and fields) ***************

		[System.NonSerialized]
			internal Xceed.Chart.Utilities.IRebindableParent m_Parent;

       public View()
		{
			// These defaults match the DefaultValue attributes on PerspectiveAngle, XDepth and
			// YDepth.
			m_fPerspectiveAngle = 60.0f;

			m_fXDepth = 0.25f;
			m_fYDepth = 0.25f;

		}

		#region IUserControlSupport Members

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Xceed.Chart.Utilities.UserControlBase GetUserControl()
		{
			// If there is no parent, or the parent cannot be converted to IBaseControl, the editor
			// is given a null preview device.
			Xceed.Chart.GraphicsCore.GraphicsDeviceBase dev = null;
			if (m_Parent != null)
			{
                Xceed.Chart.Standard.IBaseControl ctrl = m_Parent.ConvertTo(typeof(Xceed.Chart.Standard.IBaseControl)) as Xceed.Chart.Standard.IBaseControl;
				if (ctrl != null)
					dev = ctrl.CreatePreviewDevice();
			}
			return new Xceed.Chart.Standard.ViewEditorUC(dev);
		}

		#endregion

		#region IRebindable Members

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void UpdateBackpointers(Xceed.Chart.Utilities.IRebindableParent parent)
		{
			// m_Parent is not serialized, so it is set again here after deserialization.
			m_Parent = parent;
		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void ClearBackpointers()
		{
			m_Parent = null;
		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override Xceed.Chart.Utilities.IRebindableParent GetParent()
		{
			return m_Parent;
		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override void SetParent(Xceed.Chart.Utilities.IRebindableParent parent)
		{
			m_Parent = parent;
		}

		#endregion

		// ************** Public Interface ***************

		/// <summary>
		/// View.Elevation. Controls the elevation of the view.
		/// </summary>
		[System.ComponentModel.DefaultValue(0.0f)]
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("The elevation of the viewpoint in degrees. ")]
		public float Elevation
		{
			get{return m_fElevation;}
			set{m_fElevation = value;}
		}
		
		/// <summary>
		/// View.Rotation. Controls the rotation of the view.
		/// </summary>
		[System.ComponentModel.DefaultValue(0.0f)]
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("The rotation of the viewpoint in degrees.")]
		public float Rotation
		{
			get{return m_fRotation;}
			set{m_fRotation = value;}
		}
		
		/// <summary>
		/// View.Zoom . Controls the zoom factor in percents.
		/// </summary>
		[System.ComponentModel.DefaultValue(100.0f)]
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("The zooming factor applied to the chart camera in percents.")]
		public float Zoom
		{
			get{return m_fZoom;}
			set
			{
				// Negative zoom values become 0. Values above 100 percent are kept.
				if(value<0.0f)
					m_fZoom = 0.0f;
				else
					m_fZoom = value;
			}
		}

		/// <summary>
		/// View.Projection . Controls the projection type of the camera.
		/// </summary>
		[System.ComponentModel.DefaultValue(Xceed.Chart.GraphicsCore.ProjectionType.Orthogonal)]
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("Controls the projection type of the camera. Can be ProjectionType.Orthogonal or ProjectionType.Perspective.")]
		public Xceed.Chart.GraphicsCore.ProjectionType Projection
		{
			get{return m_nProjection;}
			set{m_nProjection = value;}
		}

		/// <summary>
		/// View.PerspectiveAngle. If the Projection property is set to Perspective then
		/// this value will be the angle in degrees used for the field of view of the camera
		/// </summary>
		[System.ComponentModel.DefaultValue(60.0f)]
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("The field of view angle, in degrees when the Projection property is set to ProjectionType.Perspective")]
		public float PerspectiveAngle
		{
			get
			{
				return m_fPerspectiveAngle;
			}
			set
			{
				// Keeps the field of view strictly between 0 and 180 degrees. For example, 200 is
				// stored as 179.99 and 0 as 0.01.
				if ( value < 0.01 )
				{
					m_fPerspectiveAngle = 0.01f;
				}
				else if ( value > 179.99 )
				{
					m_fPerspectiveAngle = 179.99f;
				}
				else
				{
					m_fPerspectiveAngle = value;
				}
			}
		}

		/// <summary>
		/// View.ViewerRotation . Controls the rotation of the camera.
		/// </summary>
		[System.ComponentModel.DefaultValue(0.0f)]
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("The rotation (or tilting) of the camera.")]
		public float ViewerRotation
		{
			get{return m_fViewerRotation;}
			set{m_fViewerRotation = value;}
		}

		/// <summary>
		/// View.XDepth . Controls the Depth factor between the rear and the front of the 3D Chart.
		/// </summary>
		[System.ComponentModel.DefaultValue(0.25f)]
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("The offset of the 3D objects along the X axis depending on their Z depth when the projection is ProjectionType.Orthogonal")]
		public float XDepth
		{
			get{return m_fXDepth;}
			set{m_fXDepth = value;}
		}

		/// <summary>
		/// View.YDepth . Controls the Depth factor between the top and the bottom of the 3D Chart.
		/// </summary>
		[System.ComponentModel.DefaultValue(0.25f)]
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("The offset of the 3D objects along the Y axis depending on their Z depth when the projection is ProjectionType.Orthogonal.")]
		public float YDepth
		{
			get{return m_fYDepth;}
			set{m_fYDepth = value;}
		}

		/// <summary>
		/// View.ShowEditor . Shows the standard chart object editor with 
		/// the CenterScreen startPosition and a point(0,0) location.
		/// </summary> 
		/// <returns>True if success, false otherwise.</returns> 
		public bool ShowEditor()
		{
			return this.ShowEditor(System.Windows.Forms.FormStartPosition.CenterScreen,new System.Drawing.Point(0,0));
		}

		/// <summary>
        /// View.ShowEditor . Shows the standard chart object editor. 
		/// </summary> 
		/// <param name="startPosition">The position to the edit form.</param>
		/// <param name="location">The location if startPosition is set to Manual.</param>
		/// <returns>True if success, false otherwise.</returns> 
		public bool ShowEditor(System.Windows.Forms.FormStartPosition startPosition,System.Drawing.Point location)
		{
			ObjectForm frm = new ObjectForm(true);
				
			// This passes the view itself, unlike StandardFrame which passes a copy. Results come
			// back through m_ObjectOut.
			frm.m_ObjectIn = this;

			frm.StartPosition = startPosition;
			frm.Location	= location;
			// Only Cancel discards the edit. Any other dialog result copies the edited values
			// back.
			if(frm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				return false;	// cancel

			InitFromView((View)frm.m_ObjectOut);

			return true;
		}

		/// <summary>
		/// View.InitFromView. Initialize from another view
		/// </summary>
		public void InitFromView( View view )
		{
			// Copies the eight camera fields directly, bypassing the Zoom and PerspectiveAngle
			// setters and their clamping.
			m_fElevation		= view.m_fElevation;
			m_fRotation			= view.m_fRotation;
			m_fZoom				= view.m_fZoom;
			m_fViewerRotation	= view.m_fViewerRotation;
			m_fPerspectiveAngle = view.m_fPerspectiveAngle;
			m_fXDepth			= view.m_fXDepth;
			m_fYDepth			= view.m_fYDepth;
			m_nProjection    	= view.m_nProjection;
		}
	}
}
