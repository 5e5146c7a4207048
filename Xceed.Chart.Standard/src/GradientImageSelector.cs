/*
 * Builds the set of gradient preview panels that an image selector shows, one panel per gradient
 * variant of the current style and color pair. Both constructors and each setter of style, begin
 * color or end color rebuild the whole set through Init. Init disposes the old panels, creates new
 * ones, restores the selected index where it still fits, and then has the base lay the panels out
 * again. Each panel gets a reference back to this selector.
 */
using System;
using System.Drawing;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Standard
{
	internal class GradientImageSelector : ImageSelector
	{
		protected GradientStyle m_nGradientStyle;
		protected Color         m_beginColor;
		protected Color         m_endColor;

		public GradientImageSelector( Size panelSize, Size panelDistance, LayoutStrategy layoutStrategy, GradientStyle nGradientStyle, Color startColor, Color endColor )
			: base( panelSize, panelDistance, layoutStrategy ) 
		{
			m_nGradientStyle    = nGradientStyle;
			m_beginColor        = startColor;
			m_endColor          = endColor;

			Init();
		}
    
		/// <summary>
		/// Defaults: 40x40 panels with 2 pixels between them, a horizontal overflow layout, and a
		/// white-to-black horizontal gradient.
		/// </summary>
		public GradientImageSelector()
      :	base( new Size( 40, 40 ), new Size( 2, 2 ), Xceed.Chart.Standard.LayoutStrategy.lsHorizontalOverflow ) 
		{
			m_nGradientStyle    = GradientStyle.gsHorizontal;
			m_beginColor        = System.Drawing.Color.White;
			m_endColor          = System.Drawing.Color.Black;

			Init();
		}

		public GradientStyle GradientStyle 
		{
			get
			{
				return m_nGradientStyle;
			}
      
			// Every set rebuilds all panels, even when the value is unchanged.
			set
			{
				m_nGradientStyle = value;
				Init();
			}
		}
    
		public Color BeginColor 
		{
			get
			{
				return m_beginColor;
			}
      
			set
			{
				m_beginColor = value;
				Init();
			}
		}

		public Color EndColor 
		{
			get
			{
				return m_endColor;
			}
      
			set
			{
				m_endColor = value;
				Init();
			}
		}

		protected void Init()
		{
			// Disposing the existing panels
			for ( int i = 0 ; i < m_arrPanels.Count; i++ )
			{
				GradientPanel panel = (GradientPanel)m_arrPanels[ i ];
				panel.Dispose();
			}

			// Read before Clear, because the index refers to the old list.
			int nSelectedPanelIndex = SelectedPanelIndex;
      
			m_arrPanels.Clear();
      
			// The center style yields 2 variants and every other style 4; the loop casts 0..n-1 to
			// GradientVariant.
			int nVariants = 4;
			if ( m_nGradientStyle == GradientStyle.gsCenter )
				nVariants = 2;

			for ( int i = 0 ; i < nVariants; i++ )
			{
				GradientPanel panel = new GradientPanel( this, 4,  m_nGradientStyle, (GradientVariant)i, m_beginColor, m_endColor );
				m_arrPanels.Add( panel );
			}

			if ( nSelectedPanelIndex != -1 )
			{
				// Example: panel 3 is selected under the horizontal style and the style becomes
				// center, so there are 2 variants and the index is clamped to 1.
				if ( nSelectedPanelIndex >= nVariants )
					nSelectedPanelIndex = nVariants - 1;

				// Negative indexes other than -1 are not applied.
				if ( nSelectedPanelIndex >=0 && nSelectedPanelIndex < m_arrPanels.Count )
					SelectedPanelIndex = nSelectedPanelIndex;
			}
      
			// Runs after the list changes so that the new panels get positions.
			RearrangePanels();
		}
	}
}
