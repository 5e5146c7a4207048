/*
 * Shows image files as ImagePanels and tracks which file is selected. Init fills the panels from
 * an ImageGallery and keeps only entries whose file exists. SelectedImageFile selects a file by
 * name and appends a panel for an unknown one. StoreGallery writes back the panels flagged
 * StoreInGallery.
 */
using System;
using System.IO;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Summary description for FileImageSelector.
	/// </summary>
	internal class FileImageSelector : ImageSelector
	{
		/// <summary>
		/// Unlike the parameterless constructor, this one also sets m_bAcceptDeleteButton to true.
		/// </summary>
		public FileImageSelector( System.Drawing.Size panelSize, System.Drawing.Size panelDistance, LayoutStrategy layoutStrategy
			) : base( panelSize, panelDistance, layoutStrategy )
		{
			Init();
			m_bAcceptDeleteButton = true;
		}

		public FileImageSelector()
			: base( new System.Drawing.Size( 60, 60 ) , new System.Drawing.Size( 2, 2 ), LayoutStrategy.lsHorizontalOverflow )
		{
			Init();
		}

		/// <summary>
		/// The getter returns "" when nothing is selected, when the file no longer exists, or when
		/// FileInfo throws on the name.
		/// </summary>
		internal string SelectedImageFile
		{
			get
			{
				ImagePanel panelSel = (ImagePanel)SelectedPanel;

				if ( panelSel == null )
					return "";

				try
				{
					FileInfo fileInfo = new FileInfo( panelSel.FileName );
					if ( fileInfo.Exists )
						return panelSel.FileName;
				}
				catch ( Exception )
				{
					return "";
				}

				return "";
			}
			set
			{
				// Null or empty is ignored. A name equal to an existing panel's (an exact,
				// case-sensitive string compare) selects that panel. Otherwise a panel with an
				// empty alias is added and index Count - 1 is selected; the call passes false
				// where Init passes true.
				if ( value == null || value == "" )
					return;

				for ( int i = 0; i < m_arrPanels.Count; ++i )
				{
					ImagePanel imagePanel = (ImagePanel)m_arrPanels[i];

					if ( imagePanel.FileName == value )
					{
						SelectedPanelIndex = i;
						return;
					}
				}

				ImagePanel newPanel = new ImagePanel( this, 4, value, "", false );
				AddPanel( newPanel );
				RearrangePanels();
				SelectedPanelIndex = m_arrPanels.Count - 1;
			}
		}

		internal void StoreGallery()
		{
			ImageGallery galleryNow = new ImageGallery();
			// Cleared so the written gallery holds only the flagged panels below, in panel order.
			galleryNow.Clear();

			for ( int i = 0; i < m_arrPanels.Count; ++i )
			{
				ImagePanel panel = (ImagePanel)m_arrPanels[i];

				if ( panel.StoreInGallery )
					galleryNow.Add( new ImageGalleryItem( panel.FileName, panel.Alias ) );
			}

			galleryNow.WriteToRegistry();
		}

		protected void Init()
		{
			ImageGallery imageGallery = new ImageGallery();
			m_arrPanels.Clear();

			for ( int i = 0; i < imageGallery.Count; ++i )
			{
				ImagePanel imagePanel = null;

				ImageGalleryItem imageGalleryItem = (ImageGalleryItem)imageGallery[i];

				// A name that FileInfo rejects is skipped, like a missing file.
				try
				{
					FileInfo fileInfo = new FileInfo( imageGalleryItem.FileName );
					if ( fileInfo.Exists )
						imagePanel = new ImagePanel( this, 4, imageGalleryItem.FileName, imageGalleryItem.Alias, true );
				}
				catch ( Exception )
				{
				}

				if ( imagePanel != null )
					m_arrPanels.Add( imagePanel );
			}

			RearrangePanels();
		}
	}
}
