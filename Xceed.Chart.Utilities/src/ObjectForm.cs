using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// Edits one object: m_ObjectIn is copied into the working object m_Object, shown in the
	/// object's own editor panel (IUserControlSupport) or else in a property grid, and written to
	/// m_ObjectOut by UpdateOutObject. A top level form is a dialog with OK and Cancel; otherwise
	/// it is embedded in another control.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class ObjectForm : System.Windows.Forms.Form
	{
		public object m_ObjectIn;
		public object m_Object;
		public object m_ObjectOut;
		public UserControlBase m_UserControl;

		private bool m_bTopLevel;
		private Panel m_EditorPanel;
		private PropertyGrid m_PropertyGrid;

		public ObjectForm( bool bTopLevel )
		{
			m_bTopLevel = bTopLevel;

			m_EditorPanel = new Panel();
			m_EditorPanel.Dock = DockStyle.Fill;
			this.Controls.Add( m_EditorPanel );

			if ( bTopLevel )
			{
				Panel buttonPanel = new Panel();
				buttonPanel.Dock = DockStyle.Bottom;
				buttonPanel.Height = 36;

				Button cancelButton = new Button();
				cancelButton.Text = "Cancel";
				cancelButton.DialogResult = DialogResult.Cancel;
				cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				cancelButton.Location = new Point( buttonPanel.Width - 85, 7 );

				Button okButton = new Button();
				okButton.Text = "OK";
				okButton.DialogResult = DialogResult.OK;
				okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				okButton.Location = new Point( buttonPanel.Width - 165, 7 );
				okButton.Click += new EventHandler( OKButton_Click );

				buttonPanel.Controls.Add( okButton );
				buttonPanel.Controls.Add( cancelButton );
				this.Controls.Add( buttonPanel );

				this.AcceptButton = okButton;
				this.CancelButton = cancelButton;
				this.FormBorderStyle = FormBorderStyle.FixedDialog;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.ShowInTaskbar = false;
				this.Text = "Editor";
				this.Load += new EventHandler( ObjectForm_Load );
			}
			else
			{
				this.TopLevel = false;
			}
		}

		/// <summary>
		/// Uses this panel instead of the one the object supplies.
		/// </summary>
		public void SetUserControl( UserControlBase userControl )
		{
			m_UserControl = userControl;
		}

		/// <summary>
		/// Copies m_ObjectIn into the working object and loads the editor from it.
		/// </summary>
		public void UpdateFromInObject()
		{
			if ( m_ObjectIn is ICloneable )
				m_Object = ( ( ICloneable )m_ObjectIn ).Clone();
			else
				m_Object = m_ObjectIn;

			if ( m_Object == null )
				return;

			if ( m_UserControl == null && m_Object is IUserControlSupport )
				m_UserControl = ( ( IUserControlSupport )m_Object ).GetUserControl();

			Control editor;
			if ( m_UserControl != null )
			{
				editor = m_UserControl;
			}
			else
			{
				if ( m_PropertyGrid == null )
					m_PropertyGrid = new PropertyGrid();
				m_PropertyGrid.SelectedObject = m_Object;
				editor = m_PropertyGrid;
			}

			if ( !m_EditorPanel.Controls.Contains( editor ) )
			{
				m_EditorPanel.Controls.Clear();
				if ( m_bTopLevel )
					this.ClientSize = new Size( Math.Max( editor.Width, 260 ), editor.Height + 36 );
				editor.Dock = DockStyle.Fill;
				m_EditorPanel.Controls.Add( editor );
			}

			if ( m_UserControl != null )
			{
				m_UserControl.UpdateFromObject( m_Object );
				if ( m_UserControl.GetCaption().Length > 0 )
					this.Text = m_UserControl.GetCaption();
			}
		}

		/// <summary>
		/// Writes the edited state into m_ObjectOut.
		/// </summary>
		public void UpdateOutObject()
		{
			object obj = m_Object;
			if ( m_UserControl != null )
				m_UserControl.UpdateObject( ref obj );
			m_ObjectOut = obj;
		}

		private void ObjectForm_Load( object sender, EventArgs e )
		{
			UpdateFromInObject();
		}

		private void OKButton_Click( object sender, EventArgs e )
		{
			UpdateOutObject();
		}
	}

	/// <summary>
	/// Property grid editor that edits the value in an ObjectForm dialog.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class ObjectEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			ObjectForm form = new ObjectForm( true );
			form.m_ObjectIn = value;
			if ( form.ShowDialog() == DialogResult.Cancel )
				return value;
			return form.m_ObjectOut;
		}
	}
}
