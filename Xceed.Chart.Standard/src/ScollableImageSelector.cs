/*
 * Hosts one ImageSelector as a child panel and zooms it by growing or shrinking its PanelSize in
 * 20-pixel steps, then asks it to rearrange and repaint. The child's LayoutChanged event is
 * handled here to set the child's height to the size it reports.
 */
namespace Xceed.Chart.Standard
{
	//************************************************************
	// Dummy component that provide attributes like in Word
	// for 2D editors.
	//************************************************************
	internal class ScollableImageSelector : System.Windows.Forms.Panel
	{
		//************************************************************
		// Constructor
		//************************************************************
		public ScollableImageSelector()
		{
		}

		//************************************************************
		// Properties
		//************************************************************
		public ImageSelector ImageSelector
		{
			get
			{
				return m_ImageSelector;
			}

			set
			{
				// Detaches from the old selector first, so a replaced selector no longer resizes
				// itself through this panel.
				if(m_ImageSelector!=null)
					m_ImageSelector.LayoutChanged -= new System.EventHandler(this.OnLaoyoutChanged);
				
				m_ImageSelector = value;

				if(m_ImageSelector!=null)
				{
					m_ImageSelector.LayoutChanged += new System.EventHandler(this.OnLaoyoutChanged);				
					m_ImageSelector.Parent = this;
					m_ImageSelector.Location = new System.Drawing.Point (0,0);
					// The child is placed at the top-left and made 20 pixels narrower than this
					// panel.
					m_ImageSelector.Width = this.Width- 20;
					m_ImageSelector.Height=this.Height;
					m_ImageSelector.Invalidate();
				}
			}
		}

		public bool CanZoomIn()
		{
			// Zooming in must leave the grown panel 20 pixels inside the client width. With a
			// client width of 200, a panel 160 wide may grow to 180, but one 161 wide may not.
			if(m_ImageSelector.PanelSize.Width + 20 <= (this.ClientRectangle.Width - 20))
				return true;
			else
				return false;
		}

		public bool CanZoomOut()
		{
			// Panels narrower than 41 pixels do not shrink further, so a 60-pixel panel can go to
			// 40 and then stops.
			if(m_ImageSelector.PanelSize.Width > 40)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Both zoom methods read m_ImageSelector without a null check, so ImageSelector must be
		/// set first.
		/// </summary>
		public void ZoomOut()
		{			
			System.Drawing.Size szPanelSize = m_ImageSelector.PanelSize;

			if(CanZoomOut())
			{									
				m_ImageSelector.PanelSize = new System.Drawing.Size(szPanelSize.Width-20,szPanelSize.Height-20);
				m_ImageSelector.RearrangePanels();
				m_ImageSelector.Invalidate();
			}
		}

		public void ZoomIn()
		{
			System.Drawing.Size szPanelSize = m_ImageSelector.PanelSize;

			if(CanZoomIn())
			{				
				m_ImageSelector.PanelSize = new System.Drawing.Size(szPanelSize.Width+20,szPanelSize.Height+20);
				m_ImageSelector.RearrangePanels();
				m_ImageSelector.Invalidate();
			}
		}

		//***************************************************************
		// Events for the sample control
		//***************************************************************
		private void OnLaoyoutChanged(object sender, System.EventArgs e)
		{
			m_ImageSelector.Height = m_ImageSelector.GetSize().Height;
		}


		//************************************************************
		// Variables
		//************************************************************
		protected ImageSelector m_ImageSelector;
	}
}
