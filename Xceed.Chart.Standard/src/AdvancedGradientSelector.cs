using System;
using System.Collections;
using System.Drawing;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Selector of advanced gradients: either the user's custom gradients (kept in the advanced
	/// gradient gallery) or the predefined variants of one scheme.
	/// </summary>
	internal class AdvancedGradientSelector : ImageSelector
	{
		/// <summary>
		/// Variants shown per predefined scheme (0 to 5; the samples set variant 5).
		/// </summary>
		protected const int PredefinedVariantCount = 6;

		public AdvancedGradientSelector()
			: base( new Size( 60, 60 ), new Size( 2, 2 ), LayoutStrategy.lsHorizontalOverflow )
		{
			m_arrCustomAdvancedGradients = new ArrayList();

			AdvancedGradientGallery gallery = new AdvancedGradientGallery();

			foreach ( AGGalleryItem item in gallery )
			{
				AdvancedGradientPanel panel = new AdvancedGradientPanel( this, 4, item.AdvancedGradientDescription );
				panel.StoreInGallery = true;
				panel.Alias = item.Alias;
				m_arrCustomAdvancedGradients.Add( panel );
			}
		}

		/// <summary>
		/// The custom gradient panels; while the custom list is shown, Panels holds the same
		/// panels in the same order.
		/// </summary>
		public ArrayList CustomAdvancedGradients
		{
			get { return m_arrCustomAdvancedGradients; }
		}

		/// <summary>
		/// Shows the custom gradients, or the predefined variants of the scheme.
		/// </summary>
		public void LoadGradientsInSelector( bool bCustom, AdvancedGradientScheme scheme )
		{
			m_arrPanels.Clear();

			if ( bCustom )
			{
				m_arrPanels.AddRange( m_arrCustomAdvancedGradients );
			}
			else
			{
				for ( int i = 0; i < PredefinedVariantCount; i++ )
				{
					AdvancedGradientFill fill = new AdvancedGradientFill();
					fill.SetPredefindedAdvancedGradient( scheme, i );
					m_arrPanels.Add( new AdvancedGradientPanel( this, 4, fill ) );
				}
			}

			RearrangePanels();
		}

		/// <summary>
		/// Selects the panel showing this gradient; a gradient not listed is added to the custom
		/// list, not stored in the gallery, and selected.
		/// </summary>
		public AdvancedGradientFill SelectedAdvancedGradientDescription
		{
			set
			{
				if ( value == null )
					return;

				for ( int i = 0; i < m_arrPanels.Count; i++ )
				{
					if ( ((AdvancedGradientPanel)m_arrPanels[i]).AdvancedGradientDescription == value )
					{
						SelectedPanelIndex = i;
						return;
					}
				}

				AdvancedGradientPanel panel = new AdvancedGradientPanel( this, 4, value );
				m_arrCustomAdvancedGradients.Add( panel );
				AddPanel( panel );
				RearrangePanels();
				SelectedPanelIndex = m_arrPanels.Count - 1;
			}
		}

		internal void StoreGallery()
		{
			AdvancedGradientGallery gallery = new AdvancedGradientGallery();
			gallery.Clear();

			foreach ( AdvancedGradientPanel panel in m_arrCustomAdvancedGradients )
			{
				if ( panel.StoreInGallery )
					gallery.Add( new AGGalleryItem( panel.AdvancedGradientDescription, panel.Alias ) );
			}

			gallery.WriteToRegistry();
		}

		protected ArrayList m_arrCustomAdvancedGradients;
	}
}
