/*
 * A modal dialog for editing an ordered list of image filters. On Load it replaces
 * m_FiltersCollection with a clone and adds one list-view row per filter, so row i always stands
 * for collection item i. Selecting a row shows that filter in the property grid. The toolbar adds
 * a filter (chosen in AddFilterForm), deletes one, or swaps it with a neighbour, changing the
 * collection and the rows together. OK and Cancel only set DialogResult and close, so after
 * closing the field holds the edited copy whichever button was pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Xceed.Chart.GeneralUtilities;
using Xceed.Chart.Graphics2D.Renderer2D;
using Xceed.Chart.GraphicsCore;


namespace Xceed.Chart.Standard
{
	/// <exclude/>
	[ToolboxItem(false), EditorBrowsable(EditorBrowsableState.Never)]
	public class FillEffectFiltersForm : Form
	{
		private System.Windows.Forms.ToolBarButton DeleteToolBarButton;
		private System.Windows.Forms.Button ButtonOk;
		private System.Windows.Forms.Button ButtonCancel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar FiltersToolBar;
		private System.Windows.Forms.ImageList ToolbarImageList;
		private System.Windows.Forms.ToolBarButton AddToolbarButton;
		private System.Windows.Forms.ToolBarButton MoveUpToolBarButton;
		private System.Windows.Forms.ToolBarButton MoveDownToolBarButton;
		/// <summary>
		/// Must be assigned before the form loads; Load swaps it for a clone, which all later edits
		/// change.
		/// </summary>
		public ImageFiltersCollection m_FiltersCollection;
		private System.Windows.Forms.PropertyGrid PropertyGrid;
		private System.Windows.Forms.ListView FiltersListView;
		private System.Windows.Forms.ImageList FilterImageList;
		protected Filter m_CurrentFilter;

		public FillEffectFiltersForm(  )
		{
			this.InitializeComponent(  );

		}


		//
		/// <summary>Clean up any resources being used.</summary>
		///
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		///
		///	<summary>
		///	Required method for Designer support - do not modify the contents of this
		///	method with the code editor.
		///	</summary>
		///
		private void InitializeComponent(  )
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FillEffectFiltersForm));
			this.FiltersToolBar = new System.Windows.Forms.ToolBar();
			this.AddToolbarButton = new System.Windows.Forms.ToolBarButton();
			this.DeleteToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.MoveUpToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.MoveDownToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.ToolbarImageList = new System.Windows.Forms.ImageList(this.components);
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOk = new System.Windows.Forms.Button();
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.FiltersListView = new System.Windows.Forms.ListView();
			this.FilterImageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// FiltersToolBar
			// 
			this.FiltersToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.FiltersToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							  this.AddToolbarButton,
																							  this.DeleteToolBarButton,
																							  this.MoveUpToolBarButton,
																							  this.MoveDownToolBarButton});
			this.FiltersToolBar.Dock = System.Windows.Forms.DockStyle.None;
			this.FiltersToolBar.DropDownArrows = true;
			this.FiltersToolBar.ImageList = this.ToolbarImageList;
			this.FiltersToolBar.Location = new System.Drawing.Point(8, 263);
			this.FiltersToolBar.Name = "FiltersToolBar";
			this.FiltersToolBar.ShowToolTips = true;
			this.FiltersToolBar.Size = new System.Drawing.Size(121, 28);
			this.FiltersToolBar.TabIndex = 2;
			this.FiltersToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.FiltersToolBar_ButtonClick);
			// 
			// AddToolbarButton
			// 
			this.AddToolbarButton.ImageIndex = 0;
			this.AddToolbarButton.ToolTipText = "Add filter";
			// 
			// DeleteToolBarButton
			// 
			this.DeleteToolBarButton.ImageIndex = 1;
			this.DeleteToolBarButton.ToolTipText = "Delete filter";
			// 
			// MoveUpToolBarButton
			// 
			this.MoveUpToolBarButton.ImageIndex = 2;
			this.MoveUpToolBarButton.ToolTipText = "Move up";
			// 
			// MoveDownToolBarButton
			// 
			this.MoveDownToolBarButton.ImageIndex = 3;
			this.MoveDownToolBarButton.ToolTipText = "Move down";
			// 
			// ToolbarImageList
			// 
			this.ToolbarImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.ToolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ToolbarImageList.ImageStream")));
			this.ToolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(307, 300);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 5;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// ButtonOk
			// 
			this.ButtonOk.Location = new System.Drawing.Point(225, 300);
			this.ButtonOk.Name = "ButtonOk";
			this.ButtonOk.TabIndex = 4;
			this.ButtonOk.Text = "OK";
			this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.CommandsVisibleIfAvailable = true;
			this.PropertyGrid.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.PropertyGrid.LargeButtons = false;
			this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PropertyGrid.Location = new System.Drawing.Point(135, 10);
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.Size = new System.Drawing.Size(247, 281);
			this.PropertyGrid.TabIndex = 3;
			this.PropertyGrid.Text = "PropertyGrid";
			this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// FiltersListView
			// 
			this.FiltersListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.FiltersListView.Location = new System.Drawing.Point(8, 10);
			this.FiltersListView.MultiSelect = false;
			this.FiltersListView.Name = "FiltersListView";
			this.FiltersListView.Size = new System.Drawing.Size(121, 248);
			this.FiltersListView.SmallImageList = this.FilterImageList;
			this.FiltersListView.TabIndex = 1;
			this.FiltersListView.View = System.Windows.Forms.View.Details;
			this.FiltersListView.SelectedIndexChanged += new System.EventHandler(this.FiltersListView_SelectedIndexChanged);
			// 
			// FilterImageList
			// 
			this.FilterImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.FilterImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FilterImageList.ImageStream")));
			this.FilterImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// FillEffectFiltersForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(391, 330);
			this.Controls.Add(this.FiltersListView);
			this.Controls.Add(this.PropertyGrid);
			this.Controls.Add(this.ButtonOk);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.FiltersToolBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FillEffectFiltersForm";
			this.ShowInTaskbar = false;
			this.Text = "Image Filters";
			this.Load += new System.EventHandler(this.FillEffectFiltersForm_Load);
			this.ResumeLayout(false);

		}





		/// <summary>
		/// Gives the label shown in the list; any type other than the four named ones shows as
		/// "Other".
		/// </summary>
		protected string GetFriendlyName( ImageFilterType filterType )
		{
			switch( filterType )
			{
				case ImageFilterType.Blur:
					return "Blur";
				case ImageFilterType.Glow:
					return "Glow";
				case ImageFilterType.Lighting:
					return "Lighting";
				case ImageFilterType.BevelAndEmboss:
					return "Bevel and Emboss";
				default:
					return "Other";
			}
		}
		
		/// <summary>
		/// Returns null for any type it cannot build; AddFilter treats that as "add nothing".
		/// </summary>
		public static Filter CreateImageFilter( ImageFilterType filterType )
		{
			switch( filterType )
			{
				case ImageFilterType.Blur:
					return new BlurFilter( );
				case ImageFilterType.Glow:
					return new GlowFilter( );
				case ImageFilterType.Lighting:
					return new LightingFilter( );
				case ImageFilterType.BevelAndEmboss:
					return new BevelAndEmbossFilter( );
				default:
					return null;

			}
		}

		/// <summary>
		/// Example: with 3 rows and row 2 selected, Delete and Move up are enabled and Move down is
		/// disabled. With no selection all three are off. The Add button is never changed here.
		/// </summary>
		private void UpdateToolbarButtons()
		{
			int index = this.GetSelectedFilterIndex();

			if (index == -1) 
			{
				this.DeleteToolBarButton.Enabled = false;
				this.MoveDownToolBarButton.Enabled = false;
				this.MoveUpToolBarButton.Enabled = false;

				return;
			}

			this.DeleteToolBarButton.Enabled = true;
			this.MoveDownToolBarButton.Enabled = (index != this.FiltersListView.Items.Count - 1);
			this.MoveUpToolBarButton.Enabled = (index != 0);
		}

		private void AddFilter(ImageFilterType filterType)
		{
			Filter newfilter = CreateImageFilter(filterType);

			// An unsupported type leaves both the collection and the list untouched.
			if(newfilter == null)
				return;

			string sFriendlyName = GetFriendlyName(filterType);

			//
			// Add new Filter
			//
			m_FiltersCollection.Add(newfilter);

			//
			// Add new ListView item
			//
			this.FiltersListView.Items.Add(sFriendlyName, (int)filterType);
			// Selecting the new last row raises SelectedIndexChanged, which shows the new filter
			// in the grid and refreshes the buttons.
			this.FiltersListView.Items[this.FiltersListView.Items.Count - 1].Selected = true;
		}

		/// <summary>
		/// Swaps both the collection entries and the list rows, so their indices stay aligned. List
		/// items are cloned before they are reassigned because a ListViewItem cannot sit in two
		/// positions of the list at once.
		/// </summary>
		private void SwapFiltersInCollection(  int nIndex, int nPrevIndex )
		{
			object objHelper;
			// SWAP objects in Collection
			objHelper = m_FiltersCollection[nPrevIndex];
			m_FiltersCollection[nPrevIndex] = m_FiltersCollection[nIndex];
			m_FiltersCollection[nIndex] = objHelper;

			// SWAP items in List
			objHelper = this.FiltersListView.Items[nPrevIndex].Clone();
			this.FiltersListView.Items[nPrevIndex] = (ListViewItem)this.FiltersListView.Items[nIndex].Clone();
			this.FiltersListView.Items[nIndex] = (ListViewItem)objHelper;
		}


		private void FiltersListView_SelectedValueChanged(object sender, EventArgs e)
		{
		}

		private void FiltersListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Looks up the filter at the same index as the selected row; this depends on the
			// collection and the rows staying aligned.
			int selectedIndex = this.GetSelectedFilterIndex();

			if (selectedIndex == -1) 
			{
				this.PropertyGrid.SelectedObject = null;
			}
			else
			{
				Filter Selected = (Filter)m_FiltersCollection[selectedIndex];
				this.PropertyGrid.SelectedObject = Selected;
			}

			this.UpdateToolbarButtons();
		}

		private void FillEffectFiltersForm_Load(object sender, System.EventArgs e)
		{
			//
			// Add column to listview
			//
			System.Windows.Forms.ColumnHeader columnHeader = new System.Windows.Forms.ColumnHeader();
			columnHeader.Width = this.FiltersListView.Width - 4;
			// A Details view shows no items until it has at least one column, so this single
			// header-less column is added before any rows.
			this.FiltersListView.Columns.Add(columnHeader);

			//
			// Create temporary list
			//
			if (m_FiltersCollection == null)
				m_FiltersCollection = new ImageFiltersCollection();
			
			// From here on, adding, deleting or reordering affects only the clone, not the
			// collection object that was assigned before loading.
			m_FiltersCollection = (ImageFiltersCollection)m_FiltersCollection.Clone();

			//
			// Now we have collection of Filters. Populate ListView on Left side
			//
			foreach (Filter item in m_FiltersCollection) 
			{
				ImageFilterType type = item.GetFilterType();
				// The row image is the enum's numeric value used as an index into FilterImageList.
				this.FiltersListView.Items.Add(GetFriendlyName(type), (int)type);
			}
			// Selecting the first row fills the property grid as soon as the dialog opens.
			if (this.FiltersListView.Items.Count != 0)
				this.FiltersListView.Items[0].Selected = true;

			this.UpdateToolbarButtons();
		}

		private void FiltersToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == AddToolbarButton) 
			{
				//
				// Add new BasicFilter button click
				//

				AddFilterForm dlg = new AddFilterForm();
				DialogResult dlgres = dlg.ShowDialog();

				// If the add dialog is not confirmed, nothing is added; the buttons are still
				// refreshed at the end.
				if (dlgres != DialogResult.OK) 
				{
					return;
				}

				this.AddFilter(dlg.m_nSelectedFilter);
			}
			else if (e.Button == DeleteToolBarButton) 
			{
				//
				// Delete BasicFilter button click
				//

				int index = this.GetSelectedFilterIndex();

				// Remove item from collection of AreaFIllEffects FiltersCollection
				m_FiltersCollection.RemoveAt(index);

				// Remove Item from ListView
				this.FiltersListView.Items.RemoveAt(index);

				// Select previous item
				index--;
				// Example: deleting row 0 of 3 gives -1, then Min(0, 1) = 0 selects the new first
				// row. Deleting the only row gives Min(0, -1) = -1, so nothing is selected.
				if (index < 0)
					index = System.Math.Min(0, this.FiltersListView.Items.Count-1);
				if (index != -1)
					this.FiltersListView.Items[index].Selected = true;
			}
			else if (e.Button == MoveUpToolBarButton) 
			{
				//
				// Move Effect up button click
				//

				int nIndex = GetSelectedFilterIndex();
				// The Move up button is disabled at row 0, which keeps nPrevIndex at 0 or above.
				int nPrevIndex = nIndex - 1;

				this.SwapFiltersInCollection(nIndex, nPrevIndex);

				nIndex--;
				// select new index
				this.FiltersListView.Items[nIndex].Selected = true;
			}
			else if (e.Button == MoveDownToolBarButton) 
			{
				//
				// Move Filter down button click
				//
				int nIndex = GetSelectedFilterIndex();
				// After the increment, nIndex is the row below and nPrevIndex is the selected row,
				// so the same swap moves the filter down and the selection follows it.
				nIndex++;
				int nPrevIndex = nIndex - 1;

				this.SwapFiltersInCollection(nIndex, nPrevIndex);

				// select new index
				this.FiltersListView.Items[nIndex].Selected = true;
			}

			// Runs after every click, including a cancelled add.
			this.UpdateToolbarButtons();
		}

		private int GetSelectedFilterIndex()
		{
			// MultiSelect is off, so at most one index exists; -1 means no selection.
			if (this.FiltersListView.SelectedIndices.Count == 0) 
			{
				return -1;
			}
			return this.FiltersListView.SelectedIndices[0];
		}

		private void ButtonOk_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The clone is not reverted on Cancel; only DialogResult tells the caller whether to use
		/// it.
		/// </summary>
		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

	}
}
