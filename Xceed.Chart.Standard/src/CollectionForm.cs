/*
 * Edits a list of objects on a cloned working copy, either as a dialog or as an embedded panel.
 * UpdateFromInCollection runs on Load: it clones m_CollectionIn into m_Collection, builds the
 * toolbar and fills the list view. The OK button runs UpdateOutCollection, which clones the
 * working copy again into m_CollectionOut. The first item shown decides the editor for all later
 * ones: its own user control if it implements IUserControlSupport, otherwise the PropertyGrid.
 * Subclasses supply the collection type, new items, row names, icons and extra buttons through
 * virtual methods, as ChartLabelCollectionForm does for labels.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  #region CollectionForm
  [EditorBrowsable( EditorBrowsableState.Never )]
	[ToolboxItem( false )]
  public class CollectionForm : Form
	{
    /// <summary>
    /// bTopLevel picks dialog or embedded use and is kept in m_bTopLevel, which
    /// UpdateFromInCollection reads to hide the OK/Cancel panel. The defaults set here can be
    /// overwritten by a subclass constructor or by the caller, because they are only read when the
    /// form loads.
    /// </summary>
    public CollectionForm( string sTitle, bool bTopLevel )
		{
			m_bDisableObjectUpdate = false;

			m_CollectionIn = null;
			m_CollectionOut = null;
			m_Collection = null;

			m_ExplicitParent = null;

      this.SetTopLevel( bTopLevel );
      m_bTopLevel = bTopLevel;

      // Required for Windows Form Designer support
      InitializeComponent();

			m_sTitle = sTitle;

			m_bHasToolbar = true;
			m_bHasAddButton = true;
			m_bHasDeleteButton = true;
			m_sAddButtonTooltip = "Add";
			m_sDeleteButtonTooltip = "Delete";

			m_bModeDetermined = false;
			m_bUserControl = false;
      m_UserControl = null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (CollectionForm));
      this.ImageList = new ImageList(this.components);
      this.ButtonOK = new System.Windows.Forms.Button();
      this.AddButton = new System.Windows.Forms.ToolBarButton();
      this.DeleteButton = new System.Windows.Forms.ToolBarButton();
      this.ToolbarSeparator = new System.Windows.Forms.ToolBarButton();
      this.ToolbarImageList = new System.Windows.Forms.ImageList(this.components);
      this.ButtonCancel = new System.Windows.Forms.Button();
      this.panelEditArea = new System.Windows.Forms.Panel();
      this.panelObject = new System.Windows.Forms.Panel();
      this.Splitter = new System.Windows.Forms.Splitter();
      this.panelCollection = new System.Windows.Forms.Panel();
      this.ObjView = new System.Windows.Forms.ListView();
      this.ToolBar = new System.Windows.Forms.ToolBar();
      this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
      this.EditAreaSeparator = new System.Windows.Forms.GroupBox();
      this.EmptyCollectionLabel = new System.Windows.Forms.Label();
      this.panelButtons = new System.Windows.Forms.Panel();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.panelEditArea.SuspendLayout();
      this.panelCollection.SuspendLayout();
      this.panelButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // ImageList
      // 
      this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
      this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("ImageList.ImageStream")));
      this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // ButtonOK
      // 
      this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.ButtonOK.Location = new System.Drawing.Point(418, 17);
      this.ButtonOK.Name = "ButtonOK";
      this.ButtonOK.TabIndex = 23;
      this.ButtonOK.Text = "OK";
      this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
      // 
      // AddButton
      // 
      this.AddButton.ImageIndex = 0;
      this.AddButton.ToolTipText = "Add";
      // 
      // DeleteButton
      // 
      this.DeleteButton.ImageIndex = 1;
      this.DeleteButton.ToolTipText = "Delete";
      // 
      // ToolbarSeparator
      // 
      this.ToolbarSeparator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // ToolbarImageList
      // 
      this.ToolbarImageList.ImageSize = new System.Drawing.Size(16, 16);
      this.ToolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("ToolbarImageList.ImageStream")));
      this.ToolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ButtonCancel.Location = new System.Drawing.Point(499, 17);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.TabIndex = 24;
      this.ButtonCancel.Text = "Cancel";
      // 
      // panelEditArea
      // 
      this.panelEditArea.Controls.Add(this.panelObject);
      this.panelEditArea.Controls.Add(this.Splitter);
      this.panelEditArea.Controls.Add(this.panelCollection);
      this.panelEditArea.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelEditArea.Location = new System.Drawing.Point(0, 0);
      this.panelEditArea.Name = "panelEditArea";
      this.panelEditArea.Size = new System.Drawing.Size(582, 352);
      this.panelEditArea.TabIndex = 22;
      // 
      // panelObject
      // 
      this.panelObject.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelObject.Location = new System.Drawing.Point(203, 0);
      this.panelObject.Name = "panelObject";
      this.panelObject.Size = new System.Drawing.Size(379, 352);
      this.panelObject.TabIndex = 0;
      // 
      // Splitter
      // 
      this.Splitter.Location = new System.Drawing.Point(200, 0);
      this.Splitter.Name = "Splitter";
      this.Splitter.Size = new System.Drawing.Size(3, 352);
      this.Splitter.TabIndex = 2;
      this.Splitter.TabStop = false;
      // 
      // panelCollection
      // 
      this.panelCollection.Controls.Add(this.ObjView);
      this.panelCollection.Controls.Add(this.ToolBar);
      this.panelCollection.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelCollection.Location = new System.Drawing.Point(0, 0);
      this.panelCollection.Name = "panelCollection";
      this.panelCollection.Size = new System.Drawing.Size(200, 352);
      this.panelCollection.TabIndex = 1;
      // 
      // ObjView
      // 
      this.ObjView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ObjView.FullRowSelect = true;
      this.ObjView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.ObjView.HideSelection = false;
      this.ObjView.Location = new System.Drawing.Point(0, 0);
      this.ObjView.MultiSelect = false;
      this.ObjView.Name = "ObjView";
      this.ObjView.Size = new System.Drawing.Size(200, 310);
      this.ObjView.SmallImageList = this.ImageList;
      this.ObjView.TabIndex = 2;
      this.ObjView.View = System.Windows.Forms.View.Details;
      this.ObjView.SelectedIndexChanged += new System.EventHandler(this.View_SelectedIndexChanged);
      // 
      // ToolBar
      // 
      this.ToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      this.ToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.ToolBar.DropDownArrows = true;
      this.ToolBar.ImageList = this.ToolbarImageList;
      this.ToolBar.Location = new System.Drawing.Point(0, 310);
      this.ToolBar.Name = "ToolBar";
      this.ToolBar.ShowToolTips = true;
      this.ToolBar.Size = new System.Drawing.Size(200, 42);
      this.ToolBar.TabIndex = 1;
      this.ToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ToolBar_ButtonClick);
      // 
      // PropertyGrid
      // 
      this.PropertyGrid.CommandsVisibleIfAvailable = true;
      this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PropertyGrid.LargeButtons = false;
      this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.PropertyGrid.Location = new System.Drawing.Point(203, 0);
      this.PropertyGrid.Name = "PropertyGrid";
      this.PropertyGrid.Size = new System.Drawing.Size(377, 344);
      this.PropertyGrid.TabIndex = 0;
      this.PropertyGrid.Text = "PropertyGrid";
      this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // EditAreaSeparator
      // 
      this.EditAreaSeparator.Location = new System.Drawing.Point(-21, -21);
      this.EditAreaSeparator.Name = "EditAreaSeparator";
      this.EditAreaSeparator.Size = new System.Drawing.Size(574, 11);
      this.EditAreaSeparator.TabIndex = 25;
      this.EditAreaSeparator.TabStop = false;
      this.EditAreaSeparator.Text = "EditAreaSeparator";
      // 
      // EmptyCollectionLabel
      // 
      this.EmptyCollectionLabel.Location = new System.Drawing.Point(0, 0);
      this.EmptyCollectionLabel.Name = "EmptyCollectionLabel";
      this.EmptyCollectionLabel.TabIndex = 0;
      this.EmptyCollectionLabel.Text = "Collection is Empty";
      this.EmptyCollectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panelButtons
      // 
      this.panelButtons.Controls.Add(this.groupBox1);
      this.panelButtons.Controls.Add(this.ButtonCancel);
      this.panelButtons.Controls.Add(this.ButtonOK);
      this.panelButtons.Controls.Add(this.EditAreaSeparator);
      this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelButtons.Location = new System.Drawing.Point(0, 355);
      this.panelButtons.Name = "panelButtons";
      this.panelButtons.Size = new System.Drawing.Size(582, 48);
      this.panelButtons.TabIndex = 26;
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Location = new System.Drawing.Point(8, 6);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(567, 3);
      this.groupBox1.TabIndex = 26;
      this.groupBox1.TabStop = false;
      // 
      // splitter1
      // 
      this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.splitter1.Location = new System.Drawing.Point(0, 352);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(582, 3);
      this.splitter1.TabIndex = 27;
      this.splitter1.TabStop = false;
      // 
      // CollectionForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(582, 403);
      this.Controls.Add(this.panelEditArea);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.panelButtons);
      this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
      this.Name = "CollectionForm";
      this.Text = "CollectionForm";
      this.Load += new System.EventHandler(this.CollectionForm_Load);
      this.panelEditArea.ResumeLayout(false);
      this.panelCollection.ResumeLayout(false);
      this.panelButtons.ResumeLayout(false);
      this.ResumeLayout(false);
    }
		#endregion

		#region Virtual Methods
		/// <summary>
		/// The base version only shows a message and returns null, so nothing is added.
		/// </summary>
		protected virtual object OnAddButtonClicked()
		{
			System.Windows.Forms.MessageBox.Show( "Must override" );
			return null;
		}

    /// <summary>
    /// Receives every toolbar click that is neither AddButton nor DeleteButton; the base version
    /// ignores it.
    /// </summary>
    protected virtual void OnCustomButtonClicked( object sender, ToolBarButtonClickEventArgs e )
		{
		}

		/// <summary>
		/// A nonzero count adds a separator and then calls AddCustomButtonsToToolbar.
		/// </summary>
		protected virtual int GetCustomButtonCount()
		{
			return 0;
		}

		/// <summary>
		/// Runs after the separator is added, so buttons appended to ToolBar here appear after it.
		/// </summary>
		protected virtual void AddCustomButtonsToToolbar()
		{
		}

		/// <summary>
		/// Checked on every selection to enable or disable Delete.
		/// </summary>
		protected virtual bool CanDeleteAtIndex( int nIndex )
		{
			return true;
		}

		/// <summary>
		/// The result is cast to ArrayList and cleared before use.
		/// </summary>
		protected virtual object CreateCollection()
		{
			System.Windows.Forms.MessageBox.Show( "Must override" );
			return null;
		}

		/// <summary>
		/// Supplies the text of each list row; index is the item's position in m_Collection, and
		/// the base version gives every row the same text.
		/// </summary>
		protected virtual string GetObjectName( object obj, int index )
		{
			return "object";
		}

		/// <summary>
		/// The result indexes ImageList, the small image list of ObjView.
		/// </summary>
		protected virtual int GetImageIndex( object obj, int index )
		{
			return 0;
		}

		/// <summary>
		/// Runs on each selection change, after the previous item's edits are saved, and also when
		/// the list becomes empty.
		/// </summary>
		protected virtual void OnSelChanged()
		{
		}

		/// <summary>
		/// Called after each copy, in both directions, with the finished target and its source.
		/// </summary>
		protected virtual void OnCollectionCopy( ArrayList colTarget, ArrayList colSource )
		{
		}
		#endregion

		#region Helper functions
		/// <summary>
		/// Rows are added in collection order, so a list index always equals the m_Collection
		/// index; selection and delete rely on this. Clearing drops the selection, so callers
		/// reselect with SelectObject afterwards.
		/// </summary>
		protected void RebuildView()
		{
			ObjView.Items.Clear();
			int nIndex=0;
			foreach( object o in m_Collection )
			{
				ObjView.Items.Add( GetObjectName( o, nIndex ), GetImageIndex( o, nIndex ) );
				nIndex++;
			}
		}

    /// <summary>
    /// Setting Selected raises SelectedIndexChanged, which moves m_nSelObj and fills the editor. On
    /// an empty list it shows the empty label instead and resets the editor mode, so the next item
    /// shown chooses it again.
    /// </summary>
    public void SelectObject( int nIndex )
    {
      // Negative indexes clamp to 0, for example after the first item is deleted.
      if( nIndex < 0 )
      {
        nIndex = 0;
      }

      if( ObjView.Items.Count > 0 )
      {
        ObjView.Items[ nIndex ].Selected = true;
        DeleteButton.Enabled = CanDeleteAtIndex( nIndex );
      }
      else
      {
        DeleteButton.Enabled = false;

        m_nSelObj = -1;

        panelObject.Controls.Clear();

        EmptyCollectionLabel.Dock = DockStyle.Fill;
        panelObject.Controls.Add( EmptyCollectionLabel );

        m_bModeDetermined = false;
        OnSelChanged();
      }
    }
		#endregion

		/// <summary>
		/// Also called on Load, so m_CollectionIn, m_ExplicitParent and the option fields must be
		/// set before the form is shown.
		/// </summary>
		public void UpdateFromInCollection()
		{
      // When embedded, OK and Cancel are hidden and the panel is sized to zero, so the docked
      // bottom panel takes no space.
      if( m_bTopLevel == false )
      {
        panelButtons.Enabled = false;
        panelButtons.Visible = false;
        panelButtons.Size    = new Size( 0, 0 );
      }

			// With no input the form shows no toolbar and no editor.
			if( m_CollectionIn == null )
			{
				ToolBar.Visible = false;
				ObjView.Items.Clear();
				UpdatePanelFromObject( null );
				return;
			}
			// Set while the working copy is rebuilt. UpdateObjectFromPanel returns early while it
			// is set, so selection events raised by RebuildView and SelectObject cannot write
			// stale editor state into the fresh copy.
			m_bDisableObjectUpdate = true;

			m_Collection = (ArrayList) CreateCollection();
			m_Collection.Clear();
			if( m_Collection is RebindableArrayList )
			{
        // The working copy's Parent is m_ExplicitParent when one is given, otherwise the input
        // collection's Parent.
        if( m_ExplicitParent != null )
				{
					(m_Collection as RebindableArrayList).Parent = m_ExplicitParent;
				}
        else
        {
          (m_Collection as RebindableArrayList).Parent = (m_CollectionIn as RebindableArrayList).Parent;
        }
			}

			foreach( object obj in m_CollectionIn )
			{
				// Every item is cloned, so edits touch only copies and Cancel leaves
				// m_CollectionIn unchanged. Items must implement ICloneable, or this cast throws.
				object objClone = ((ICloneable) obj).Clone();

				// Rebindable lists take the clones through AddNoRebind instead of Add.
				if( m_Collection is RebindableArrayList )
				{
					(m_Collection as RebindableArrayList).AddNoRebind( objClone );
				}
				else
				{
					m_Collection.Add( objClone );
				}
			}
			// Lets a subclass copy state that cloning the items does not carry over.
			OnCollectionCopy( m_Collection, m_CollectionIn );

			Text = m_sTitle;
			if( m_bHasToolbar )
			{
				ToolBar.Visible = true;
			}
			else
			{
				ToolBar.Visible = false;
			}

			// Cleared first, so repeated calls do not add the buttons twice.
			ToolBar.Buttons.Clear();
			if( m_bHasAddButton )
				ToolBar.Buttons.AddRange( new ToolBarButton[] {AddButton} );

			if( m_bHasDeleteButton )
				ToolBar.Buttons.AddRange( new ToolBarButton[] {DeleteButton} );

			// The separator is added only when custom buttons follow it.
			if( GetCustomButtonCount() != 0 )
			{
				ToolBar.Buttons.AddRange( new ToolBarButton[] {ToolbarSeparator} );
				AddCustomButtonsToToolbar();
			}

			AddButton.ToolTipText = m_sAddButtonTooltip;
			DeleteButton.ToolTipText = m_sDeleteButtonTooltip;

			// Details view shows nothing without a column, so a single headerless column about the
			// list's width is added. It is rebuilt on each call so columns do not accumulate.
			ColumnHeader ch = new ColumnHeader();
			ch.Width = ObjView.Width - 4;
			ObjView.Columns.Clear();
			ObjView.Columns.Add( ch );

			RebuildView();

			// Selects the first row, or shows the empty label if the input had no items.
			SelectObject( 0 );

			m_bDisableObjectUpdate = false;
		}

		/// <summary>
		/// Cancel does not call this, so only OK refreshes m_CollectionOut. If the form never
		/// loaded, m_Collection is null and nothing happens.
		/// </summary>
		public void UpdateOutCollection()
		{
			if( m_Collection == null )
				return;

			// Write pending editor changes into the selected item first, so they are part of the
			// copy handed back.
			UpdateObjectFromPanel();

			m_CollectionOut = (ArrayList) CreateCollection();
			m_CollectionOut.Clear();

			// The output gets the working copy's Parent, which UpdateFromInCollection set.
			if( m_CollectionOut is RebindableArrayList )
			{
				( m_CollectionOut as RebindableArrayList).Parent = (m_Collection as RebindableArrayList).Parent;
			}

			for( int nIndex=0; nIndex< m_Collection.Count; nIndex++ )
			{
				object obj = m_Collection[ nIndex ];
				// Clones again, so m_CollectionOut shares no objects with the working copy.
				object objClone = ((ICloneable) obj).Clone();

				// If an add fails, the message is shown, that item is left out and the loop goes
				// on with the rest.
				try
				{
					if( m_CollectionOut is RebindableArrayList )
					{
						( m_CollectionOut as RebindableArrayList).AddNoRebind( objClone );
					}
					else
					{
						m_CollectionOut.Add( objClone );
					}
				}
				catch( System.Exception excpt )
				{
					System.Windows.Forms.MessageBox.Show( excpt.Message );
				}
			}
			OnCollectionCopy( m_CollectionOut, m_Collection );
		}

		/// <summary>
		/// The caller's list; it is only read, by cloning, never edited.
		/// </summary>
		public ArrayList m_CollectionIn;
		/// <summary>
		/// Filled by UpdateOutCollection when OK is pressed.
		/// </summary>
		public ArrayList m_CollectionOut;
		/// <summary>
		/// The working copy shown in ObjView; every edit, add and delete touches only this list.
		/// </summary>
		public ArrayList m_Collection;

		public IRebindableParent m_ExplicitParent;

		/// <summary>
		/// Index of the selected item in m_Collection, or -1 when nothing is selected;
		/// UpdateObjectFromPanel writes back to this index.
		/// </summary>
		public int m_nSelObj;

		public string m_sTitle;

		/// <summary>
		/// These flags and tooltips are read only in UpdateFromInCollection.
		/// </summary>
		public bool m_bHasToolbar;
		public bool m_bHasAddButton;
		public bool m_bHasDeleteButton;
		public string m_sAddButtonTooltip;
		public string m_sDeleteButtonTooltip;

		public bool m_bDisableObjectUpdate;

		/// <summary>
		/// Enabled only when the selected index passes CanDeleteAtIndex.
		/// </summary>
		public System.Windows.Forms.ToolBarButton DeleteButton;
		public System.Windows.Forms.ToolBarButton AddButton;

		/// <summary>
		/// m_bModeDetermined fixes the editor choice; m_bUserControl and m_UserControl record which
		/// editor was chosen.
		/// </summary>
		private bool m_bModeDetermined;
		private bool m_bUserControl;
    private UserControlBase m_UserControl;

		private System.Windows.Forms.Label EmptyCollectionLabel;
		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Splitter Splitter;
		private System.Windows.Forms.GroupBox EditAreaSeparator;
		private System.Windows.Forms.ImageList ImageList;
		private System.Windows.Forms.ImageList ToolbarImageList;
		private System.Windows.Forms.PropertyGrid PropertyGrid;
		/// <summary>
		/// Protected so subclasses can append their own buttons in AddCustomButtonsToToolbar.
		/// </summary>
		protected System.Windows.Forms.ToolBar ToolBar;
		private System.Windows.Forms.ToolBarButton ToolbarSeparator;
		protected System.Windows.Forms.ListView ObjView;
		private System.Windows.Forms.Panel panelEditArea;
		private System.Windows.Forms.Panel panelCollection;
		private System.Windows.Forms.Panel panelObject;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panelButtons;

    // Required designer variable.
		private System.ComponentModel.IContainer components;

		private bool m_bTopLevel;

    /// <summary>
    /// Once the mode is fixed, even a null object is passed to the chosen editor instead of
    /// clearing the panel.
    /// </summary>
    private void UpdatePanelFromObject( object obj )
		{
			// The editor kind is chosen from the first object shown and kept for every later one.
			// It is reset only when the list becomes empty.
			if( m_bModeDetermined )
			{
				// panel is set for user control mode
				if( m_bUserControl )
				{
					m_UserControl.UpdateFromObject( obj );
				}
				else
				{
					PropertyGrid.SelectedObject = obj;
				}
				return;
			}

			// check for null object
			if( obj == null )
			{
				// clear the panel
				panelObject.Controls.Clear();
				return;
			}


			// check for IUserControlSupport interface
			if( obj is IUserControlSupport )
			{
        // The control gets the whole working collection and this form as well as the object, then
        // replaces whatever panelObject held.
        m_UserControl = ( (IUserControlSupport)obj).GetUserControl();
        m_UserControl.SetCollection( m_Collection );
        m_UserControl.SetContainer( this );
        m_UserControl.UpdateFromObject( obj );

        m_UserControl.Dock = DockStyle.Fill;

				panelObject.Controls.Clear();
				panelObject.Controls.Add( m_UserControl );
				m_bUserControl = true;
			}
			else
			{
				// if no IUserControlSupport then
				// use property grid
				PropertyGrid.SelectedObject = obj;

				PropertyGrid.Dock = DockStyle.Fill;

				panelObject.Controls.Clear();
				panelObject.Controls.Add( PropertyGrid );
				m_bUserControl = false;
			}
			m_bModeDetermined = true;
		}

		/// <summary>
		/// Only user control mode needs a write-back. In grid mode the PropertyGrid sets properties
		/// on the selected object directly, so nothing is copied here.
		/// </summary>
		private void UpdateObjectFromPanel()
		{
			if( m_bDisableObjectUpdate )
				return;

			if( m_nSelObj == -1 )
				return;

			// check for user control update
			if( m_bUserControl )
			{
				object obj = m_Collection[ m_nSelObj ];
				m_UserControl.UpdateObject( ref obj );
				return;
			}
		}

    private void CollectionForm_Load( object sender, EventArgs e )
    {
      UpdateFromInCollection();
    }


    /// <summary>
    /// ButtonOK has DialogResult OK, so the form closes with that result after this handler fills
    /// m_CollectionOut.
    /// </summary>
    private void ButtonOK_Click(object sender, System.EventArgs e)
    {
      UpdateOutCollection();
    }

    private void View_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Save the previous item's edits before m_nSelObj moves to the new selection.
      UpdateObjectFromPanel();
      OnSelChanged();
      // Also reached when the old item is deselected, before the new one is selected.
      if( ObjView.SelectedIndices.Count == 0 )
      {
        m_nSelObj = -1;
        UpdatePanelFromObject( null );
        DeleteButton.Enabled = false;
        return;
      }

      m_nSelObj = ObjView.SelectedIndices[ 0 ];
      object obj = m_Collection[ m_nSelObj ];

      UpdatePanelFromObject( obj );

      DeleteButton.Enabled = CanDeleteAtIndex( m_nSelObj );
    }

    /// <summary>
    /// Add and Delete change the working copy and then reselect; any other button goes to
    /// OnCustomButtonClicked.
    /// </summary>
    private void ToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
      int nNewSel;

      if( e.Button == AddButton )
      {
        object newObj = null;
        try
        {
          // A null result means nothing is added. An exception is shown and also adds nothing.
          newObj = OnAddButtonClicked();
          if (newObj == null)
          {
            return;
          }
        }
        catch (System.Exception excpt)
        {
          System.Windows.Forms.MessageBox.Show(excpt.Message);
          return;
        }

        // The new object is added as returned; it is cloned only when OK copies the list out.
        m_Collection.Add(newObj);
        // A new item goes at the end and becomes the selection.
        nNewSel = m_Collection.Count - 1;
      }
      else if( e.Button == DeleteButton )
      {
        // Select the item above the deleted one. Deleting index 3 gives 2. Deleting index 0 gives
        // -1, which SelectObject clamps to 0.
        nNewSel = ObjView.SelectedIndices[0] - 1;
        m_Collection.RemoveAt(ObjView.SelectedIndices[0]);
        // Cleared after the removal so that selection events during the rebuild do not write
        // editor state to an index that now holds a different item or none.
        m_nSelObj = -1;
      }
      else
      {
        OnCustomButtonClicked( sender, e );
        return;
      }

      RebuildView();

      SelectObject( nNewSel );
    }
  }
  #endregion

  #region ChartLabelCollectionForm

  /// <summary>
  /// Edits a ChartLabelCollection, with Add Header and Add Footer buttons after the standard Add
  /// and Delete.
  /// </summary>
  [EditorBrowsable( EditorBrowsableState.Never )]
	[ToolboxItem( false )]
  public class ChartLabelCollectionForm : CollectionForm
  {
    /// <summary>
    /// The tooltips must be set here, before Load, because UpdateFromInCollection copies them onto
    /// the buttons. The two extra buttons take their images from ToolbarImageList by
    /// CollectionFormToolbarIcons value.
    /// </summary>
    public ChartLabelCollectionForm( bool bTopLevel ):
      base( "Label Collection Editor", bTopLevel )
		{
			m_sAddButtonTooltip = "Add Label";
			m_sDeleteButtonTooltip = "Delete Label";
			AddHeaderButton = new System.Windows.Forms.ToolBarButton();
			AddFooterButton = new System.Windows.Forms.ToolBarButton();
			AddHeaderButton.ImageIndex = (int)CollectionFormToolbarIcons.AddHeader;
			AddHeaderButton.ToolTipText = "Add Header";
			AddFooterButton.ImageIndex = (int)CollectionFormToolbarIcons.AddFooter;
			AddFooterButton.ToolTipText = "Add Footer";
		}

		/// <summary>
		/// Each Add click creates a new ChartLabel, which the base form appends at the end.
		/// </summary>
		protected override object OnAddButtonClicked()
		{
			return new ChartLabel();
		}

		/// <summary>
		/// Used for both the working copy and the output, so both are ChartLabelCollection
		/// instances and can be rebindable.
		/// </summary>
		protected override object CreateCollection()
		{
			return new ChartLabelCollection();
		}

		protected override string GetObjectName( object obj, int index )
		{
			// Names come from position, so labels renumber after each rebuild.
			return "Label - " + index.ToString();
		}

		protected override int GetImageIndex( object obj, int index )
		{
			return (int)CollectionFormIcons.Label;
		}

		/// <summary>
		/// Nonzero, so the base form adds the separator before these buttons.
		/// </summary>
		protected override int GetCustomButtonCount()
		{
			return 2;
		}

		protected override void AddCustomButtonsToToolbar()
		{
			ToolBar.Buttons.AddRange( new ToolBarButton[] {AddHeaderButton} );
			ToolBar.Buttons.AddRange( new ToolBarButton[] {AddFooterButton} );
		}

    /// <summary>
    /// Header and footer are added through the collection's own AddHeader and AddFooter methods,
    /// not through the base Add path.
    /// </summary>
    protected override void OnCustomButtonClicked( object sender, ToolBarButtonClickEventArgs e )
		{
			if( e.Button == AddHeaderButton )
			{
				( m_Collection as ChartLabelCollection ).AddHeader( "Header" );
			}
			else if( e.Button == AddFooterButton )
			{
				( m_Collection as ChartLabelCollection ).AddFooter( "Footer" );
			}
			RebuildView();
			// Selects the last item in the list.
			SelectObject( m_Collection.Count - 1 );
		}

    private System.Windows.Forms.ToolBarButton AddHeaderButton;
    private System.Windows.Forms.ToolBarButton AddFooterButton;

  }
  #endregion
}
