/*
 * Color panel that switches between two colors by selection state. It uses the checked color when
 * selected or track-selected and the unchecked color otherwise, then paints through the base
 * ColorPanel.
 */
namespace Xceed.Chart.Standard
{
	//************************************************************
	// Dummy component that provide attributes like in Word
	// for 2D editors.
	//************************************************************
	internal class StateColorPanel : ColorPanel
	{
		//************************************************************
		// Constructor
		//************************************************************
		public StateColorPanel(ImageSelector imageSelector,System.Drawing.Color colorChecked, System.Drawing.Color colorUnchecked,int nDistanceFromBorder )
			:base(imageSelector,colorChecked, nDistanceFromBorder)
		{
			m_ColorChecked = colorChecked;
			m_ColorUnchecked = colorUnchecked;
		}

		//************************************************************
		// OnPaintContent. This will paint the panel itself.
		//************************************************************
		public override void OnPanelPaintContents(System.Drawing.Graphics graphics)
		{	
			// m_Color is assigned before the base call so the color for the current state is in
			// place when the base paint runs.
			if(PanelState == PanelState.psTrackSelected ||
				PanelState == PanelState.psSelected)
				m_Color = m_ColorChecked;	
			else
				m_Color = m_ColorUnchecked;

			base.OnPanelPaintContents(graphics);
		}

		//************************************************************
		// Variables
		//************************************************************
		private System.Drawing.Color m_ColorChecked;
		private System.Drawing.Color m_ColorUnchecked;
	}
}
