namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Controls the shadow of a chart. The shadow type, offset, color and size can all be set with this class.
	/// Here are some examples of the two different styles :
	/// <list type="bullet">
	///		<item><as>A look at a default chart</as> : no shadows displayed.</item>
	///		<item><as>A look at a default chart with a Shadow.Type = ShadowType.Real</as> : a black shadow just around the chart objects of size two pixels.</item>
	///		<item><as>A look at a default chart with a Shadow.Type = ShadowType.Fading</as> : a totally fading shadow with a black color, offset of 5 pixels on the x axis and -5 pixels on the y axis, fading area of six pixels.</item>
	///	</list>
	/// </summary>
	[System.ComponentModel.Editor(typeof(Xceed.Chart.Utilities.ObjectEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[System.Serializable]
	public class Shadow : Xceed.Chart.GraphicsCore.ShadowBase, Xceed.Chart.Utilities.IRebindable
	{
		// ************** Private Implementation (methods and fields) ***************
				
		[System.NonSerialized]
			protected Xceed.Chart.Utilities.IRebindableParent m_Parent;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public Xceed.Chart.Utilities.NestedObjectHistoryStubHolder m_HistoryStubHolder;
		

		public Shadow()
		{
			m_Parent			= null;
			m_HistoryStubHolder = null;
		}

		#region IRebindable Members

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void UpdateBackpointers(Xceed.Chart.Utilities.IRebindableParent parent)
		{
			// The history stub depends on the parent, so it is rebuilt whenever the parent is
			// rebound.
			m_Parent = parent;
			if (m_HistoryStubHolder != null)
				m_HistoryStubHolder.RecreateStub(m_Parent);
		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ClearBackpointers()
		{
			m_Parent = null;
		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void CreateNonSerializedObjects()
		{
		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Xceed.Chart.Utilities.IRebindableParent GetParent()
		{
			return m_Parent;
		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void SetParent(Xceed.Chart.Utilities.IRebindableParent parent)
		{
			m_Parent = parent;
		}

		#endregion

		// ************** Public Interface ***********************
		/// <summary>
		/// Shadow.Type . Controls the type of the shadow.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("Controls the type of the shadow")]
		public Xceed.Chart.GraphicsCore.ShadowType Type
		{
			get{return m_nType;}
			set
			{
				// The field is recorded before the assignment so the stub captures the old value.
				// Nothing is recorded while the holder is absent or its stub is invalid.
				if (m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_nType");
				m_nType = value;
			}
		}

		/// <summary>
		/// Shadow.Offset. Controls the shadow offset.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("Controls the shadow offset")]
		[System.ComponentModel.Editor(typeof(Xceed.Chart.GraphicsCore.PointEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public System.Drawing.PointF Offset
		{
			get{return m_Offset;}
			set
			{
				if (m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_Offset");
				m_Offset = value;
			}
		}

		/// <summary>
		/// Shadow.Color . Controls the shadow color.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("Specifies the color of the shadow")]
		public System.Drawing.Color Color
		{
			get{return m_Color;}
			set
			{
				if (m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_Color");
				m_Color = value;
			}
		}

		/// <summary>
		/// Shadow.FadeArea. Gets the size of the fading area.
		/// The fading area is the size of the blur effect along each axis.
		/// It is define in pixels.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("Controls the size of the fading area")]
		public float FadeArea
		{
			// Only the width of m_ShadowArea is reported, and the property has no setter.
			get{return m_ShadowArea.Width;}
		}

		/// <summary>
		/// Shadow.InitFromShadow . Copy all properties from another instance.
		/// </summary>
		/// <param name="shadow">The input Shadow</param>
		public void InitFromShadow( Shadow shadow )
		{
			// A null source leaves this object unchanged and records no history.
			if (shadow == null)
				return;
			// The whole state is recorded once, and the target is notified before and after.
			// Copying all five fields then forms one undoable change, not five separate ones.
			if (m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
			{
				m_HistoryStubHolder.m_Stub.RecordState();
				m_HistoryStubHolder.m_Stub.NotifyTargetBeforeChange();
			}
			m_nType			= shadow.m_nType;
			m_Color			= shadow.m_Color;
			m_Offset		= shadow.m_Offset;
			m_Scale			= shadow.m_Scale;
			m_ShadowArea	= shadow.m_ShadowArea;
			if (m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
				m_HistoryStubHolder.m_Stub.NotifyTargetAfterChange();
		}
		/// <summary>
		/// Shadow.ShowEditor . Shows the standard property editor with 
		/// the CenterScreen startPosition and a point(0,0) location.
		/// </summary> 
		/// <returns>True if success, false otherwise.</returns> 
		public bool ShowEditor()
		{
			return ShowEditor(System.Windows.Forms.FormStartPosition.CenterScreen,new System.Drawing.Point(0,0));
		}
		
		/// <summary>
		/// Shadow.ShowEditor. Shows the standard property editor.
		/// </summary>
		/// <param name="startPosition">The position to the edit form.</param>
		/// <param name="location">The location if startPosition is set to Manual.</param>
		/// <returns>True if success, false otherwise.</returns>
		public bool ShowEditor( System.Windows.Forms.FormStartPosition startPosition,System.Drawing.Point location )
		{
			Xceed.Chart.Utilities.ObjectForm frm = new Xceed.Chart.Utilities.ObjectForm(true);
			
			// The form gets this instance itself. Its changes come back through m_ObjectOut and
			// are applied by InitFromShadow only on OK.
			frm.m_ObjectIn = this;
			frm.StartPosition = startPosition;
			frm.Location	= location;
			
			frm.Text = "Shadow Editor";
			if(frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				InitFromShadow((Shadow)frm.m_ObjectOut);
				return true;
			}
			else
				return false;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public void InitHistoryStub(string[] pathFromHistoryTarget)
		{
			// Any previous holder is replaced. The path is cloned so later changes to the caller's
			// array do not affect the stored path.
			m_HistoryStubHolder = new Xceed.Chart.Utilities.NestedObjectHistoryStubHolder();
			m_HistoryStubHolder.m_NestedObjectPath = (string[])pathFromHistoryTarget.Clone();
		}

	}
}
