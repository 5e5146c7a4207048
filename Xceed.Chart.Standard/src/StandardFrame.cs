namespace Xceed.Chart.Standard
{
	/// <summary>
	/// In many charting component an object exists to draw a frame around the
	/// chart, each chart of one dimension and two dimensions. The StandardFrame
	/// class is one of these object, assembled directly in the BaseChart class.
	/// <br/>
	/// The standard frame draws a double bevel on the sides of the rectangle
	/// given, with the allowed bevel widths and border styles. The distance
	/// between the outer and the inner bevel can also be defined with the
	/// BevelDistance property.
	/// </summary>
	[System.ComponentModel.Editor(typeof(Xceed.Chart.Utilities.ObjectEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[System.Serializable]
	public class StandardFrame : Xceed.Chart.GraphicsCore.StandardFrameBase, Xceed.Chart.Utilities.IUserControlSupport
	{
		/// <summary>
		/// StandardFrame.StandardFrame. Default constructor.
		/// </summary>
		public StandardFrame()
		{
			// Border starts as a new LineProperties, which the Border getter and the preset styles
			// depend on.
			m_Border = new Xceed.Chart.Standard.LineProperties();
		}
		
		#region IUserControlSupport Members
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Xceed.Chart.Utilities.UserControlBase GetUserControl()
		{
			return new Xceed.Chart.Standard.ImageAndStandardFramePropertiesUC();
		}
		#endregion

        /// <summary>
        /// StandardFrame.OuterStyle. stream/set the outer bevel style of the Frame.
        /// This will draw an outer shadow or not if it's specified.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(Xceed.Chart.GraphicsCore.FrameBevelStyle.Flat)]
        [System.ComponentModel.Description("Controls the outer style of the frame.")]
        public Xceed.Chart.GraphicsCore.FrameBevelStyle OuterStyle
        {
            set { m_nOuterStyle = value; }
            get { return m_nOuterStyle; }
        }

        /// <summary>
        /// StandardFrame.InnerStyle. stream/set the inner bevel style of the Frame.
        /// This will draw an inner shadow or not if it's specified.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(Xceed.Chart.GraphicsCore.FrameBevelStyle.Flat)]
        [System.ComponentModel.Description("Controls the inner style of the frame.")]
        public Xceed.Chart.GraphicsCore.FrameBevelStyle InnerStyle
        {
            set { m_nInnerStyle = value; }
            get { return m_nInnerStyle; }
        }
        /// <summary>
        /// StandardFrame.BevelWidth. stream/set the width of the inner and
        /// outer bevels.
        /// </summary>
        [System.ComponentModel.Category("Size")]
		[System.ComponentModel.DefaultValue(1)]
        [System.ComponentModel.Description("Controls the width of the inner and the outer bevels.")]
        public int BevelWidth
        {
            set { m_nBevelWidth = value; }
            get { return m_nBevelWidth; }
        }
		
        /// <summary>
        /// StandardFrame.BevelDistance. stream/set the distance separating the inner and
        /// outer areas. This gives an appearance of a real 3D frame.
        /// All space in border will be consummed by the edges.
        /// </summary>
        [System.ComponentModel.Category("Size")]
		[System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Description("Controls the distance between the inner and the outer bevel.")]
        public int BevelDistance
        {
            set { m_nBevelDistance = value; }
            get { return m_nBevelDistance; }
        }
       /// <summary>
        /// StandardFrame.InnerLight. stream/set the color of
        /// the frame in his light inner edge side.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Control")]
        [System.ComponentModel.Description("The color of the light inner bevel side.")]
        public System.Drawing.Color InnerLight
        {
            set { m_InnerLight = value; }
            get { return m_InnerLight; }
        }
		
		/// <summary>
        /// StandardFrame.InnerDark. stream/set the color of
        /// the frame in his dark inner edge side.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "ControlDarkDark")]
        [System.ComponentModel.Description("The color of the dark inner bevel side.")]
        public System.Drawing.Color InnerDark
        {
            set { m_InnerDark = value; }
            get { return m_InnerDark; }
        }

		
		/// <summary>
        /// StandardFrame.OuterLight. stream/set the color of
        /// the frame in his light outer edge side.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "ControlLightLight")]
        [System.ComponentModel.Description("The color of the light outer bevel side.")]
        public System.Drawing.Color OuterLight
        {
            set { m_OuterLight = value; }
            get { return m_OuterLight; }
        }

		/// <summary>
        /// StandardFrame.OuterDark. stream/set the color of
        /// the frame in his dark outer edge side.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "ControlDark")]
        [System.ComponentModel.Description("The color of the dark outer bevel side.")]
        public System.Drawing.Color OuterDark
        {
            set { m_OuterDark = value; }
            get { return m_OuterDark; }
        }

		/// <summary>
        /// StandardFrame.BevelDistanceColor. stream/set the color of
        /// the gap between an inner and an outer edge.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "ControlDark")]
        [System.ComponentModel.Description("The color used to fill the gap between the inner and the outer bevel.")]
        public System.Drawing.Color BevelDistanceColor
        {
            set { m_BevelDistanceColor = value; }
            get { return m_BevelDistanceColor; }
        }

		/// <summary>
		/// StandardFrame.Border. stream/set the lines properties of the border on the outside of the frame.
		/// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Controls the line properties applied on the border of the frame.")]
        public Xceed.Chart.Standard.LineProperties Border
        {
            set { m_Border = value; }
            // The cast assumes m_Border still holds a LineProperties. Assigning through this
            // setter keeps that true.
            get { return (Xceed.Chart.Standard.LineProperties)m_Border; }
        }

		/// <summary>
		/// StandardFrame.Clone. Clone the object
		/// </summary>
		/// <returns>The cloned object.</returns>
		public override object Clone()
		{
			// Copies through InitFromFrameProperties, so the clone gets the frame properties
			// without sharing this instance.
			StandardFrame frame = new Xceed.Chart.Standard.StandardFrame();
			frame.InitFromFrameProperties( this );
			return frame;
		}


		/// <summary>
		/// StandardFrame.SetPredefinedFrameStyle sets the properties
		/// of the standard frame according to one of the Standard.Frame 
		/// predefined styles. These styles are defined with the PredefinedStandardFrame enum.
		/// </summary>
        /// <param name="style">The style to be set</param>
        public void SetPredefinedFrameStyle(PredefinedStandardFrame style)
        {
            // None and SingleFixed change only the styles and the border. They leave BevelWidth
            // and BevelDistance as they were. Unknown values change nothing.
            switch (style)
            {
                case PredefinedStandardFrame.None:
                    m_nOuterStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Flat;
                    m_nInnerStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Flat;
                    // A border width of 0 together with two Flat bevels gives the frame with no
                    // visible edges.
                    m_Border.m_nWidth = 0;
                    break;
                case PredefinedStandardFrame.SingleFixed:
                    m_nOuterStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Flat;
                    m_nInnerStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Flat;
                    m_Border.m_nWidth = 1;
                    m_Border.m_Color = System.Drawing.Color.Black;
                    break;
                case PredefinedStandardFrame.Sunken:
                    m_nOuterStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Sunken;
                    m_nInnerStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Sunken;
                    m_Border.m_nWidth = 0;
                    m_nBevelWidth = 1;
                    m_nBevelDistance = 0;
                    break;
                case PredefinedStandardFrame.Raised:
                    m_nOuterStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Raised;
                    m_nInnerStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Raised;
                    m_Border.m_nWidth = 0;
                    m_nBevelWidth = 1;
                    m_nBevelDistance = 0;
                    break;
                case PredefinedStandardFrame.SunkenRaised:
                    // The combined styles use a bevel width of 2, one pixel wider than the single
                    // Sunken and Raised presets.
                    m_nOuterStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Sunken;
                    m_nInnerStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Raised;
                    m_Border.m_nWidth = 0;
                    m_nBevelWidth = 2;
                    m_nBevelDistance = 0;
                    break;
                case PredefinedStandardFrame.RaisedSunken:
                    m_nOuterStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Raised;
                    m_nInnerStyle = Xceed.Chart.GraphicsCore.FrameBevelStyle.Sunken;
                    m_Border.m_nWidth = 0;
                    m_nBevelWidth = 2;
                    m_nBevelDistance = 0;
                    break;
                default:
                    break;
            }
        }
		/// <summary>
		/// StandardFrame.ShowEditor . Shows the standard chart object editor with 
		/// the CenterScreen startPosition and a point(0,0) location.
		/// </summary> 
		/// <returns>True if success, false otherwise.</returns> 
		public bool ShowEditor()
		{
			return this.ShowEditor(System.Windows.Forms.FormStartPosition.CenterScreen,new System.Drawing.Point(0,0));
		}

		/// <summary>
		/// StandardFrame.ShowEditor . Shows the standard chart object editor. 
		/// </summary> 
		/// <param name="startPosition">The position to the edit form.</param>
		/// <param name="location">The location if startPosition is set to Manual.</param>
		/// <returns>True if success, false otherwise.</returns> 
		public bool ShowEditor(System.Windows.Forms.FormStartPosition startPosition,System.Drawing.Point location)
		{
			Xceed.Chart.Utilities.ObjectForm frm = new Xceed.Chart.Utilities.ObjectForm(true);

			// The editor gets a shallow copy, so fields are edited apart from this frame while
			// reference fields such as m_Border stay shared.
			frm.m_ObjectIn = this.MemberwiseClone();

			frm.StartPosition = startPosition;
			frm.Location	= location;

			// Only Cancel discards the edit. Any other dialog result applies m_ObjectOut to this
			// frame.
			if(frm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				return false;	// cancel
			
			this.InitFromFrameProperties((StandardFrame)frm.m_ObjectOut);
			return true;
		}
	}
}
