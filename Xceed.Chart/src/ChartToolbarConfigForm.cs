using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Xceed.Chart
{
	/// <summary>
	/// Edits the button list of a chart toolbar: the predefined buttons on the left, the toolbar's
	/// list on the right. The list given in m_ButtonConfig is left as it is; on OK m_ButtonConfig
	/// holds a new list with the edits.
	/// </summary>
	public class ChartToolbarConfigForm : Form
	{
		public ChartToolbarButtonsArray m_ButtonConfig;

		ListBox m_Available = new ListBox();
		ListBox m_Config = new ListBox();

		public ChartToolbarConfigForm()
		{
			Text = "Toolbar Buttons";
			ClientSize = new System.Drawing.Size( 420, 300 );
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;

			m_Available.SetBounds( 8, 8, 160, 284 );
			m_Config.SetBounds( 252, 8, 160, 250 );
			Controls.Add( m_Available );
			Controls.Add( m_Config );

			// The first fields of ChartToolbarButtons are the predefined buttons and Separator, in
			// value order; the other names after them stand for the same buttons.
			for ( int i = 0; i <= ( int )ChartToolbarButtons.Separator; i++ )
				m_Available.Items.Add( GetButtonName( ( ChartToolbarButtons )i ) );

			AddButton( "Add >", 8, new EventHandler( OnAdd ) );
			AddButton( "< Remove", 40, new EventHandler( OnRemove ) );
			AddButton( "Up", 72, new EventHandler( OnUp ) );
			AddButton( "Down", 104, new EventHandler( OnDown ) );
			AcceptButton = AddButton( "OK", 264, new EventHandler( OnOK ) );
			CancelButton = AddButton( "Cancel", 296, null );
			( ( Button )CancelButton ).DialogResult = DialogResult.Cancel;
			( ( Button )CancelButton ).Location = new System.Drawing.Point( 332, 266 );
			( ( Button )AcceptButton ).Location = new System.Drawing.Point( 252, 266 );

			Load += new EventHandler( OnLoad );
		}

		internal static string GetButtonName( ChartToolbarButtons button )
		{
			return typeof( ChartToolbarButtons ).GetFields( BindingFlags.Public | BindingFlags.Static )[ ( int )button ].Name;
		}

		Button AddButton( string sText, int nTop, EventHandler handler )
		{
			Button button = new Button();
			button.Text = sText;
			button.SetBounds( 176, nTop, 68, 24 );
			if ( handler != null )
				button.Click += handler;
			Controls.Add( button );
			return button;
		}

		void OnLoad( object sender, EventArgs e )
		{
			m_Config.Items.Clear();
			if ( m_ButtonConfig == null )
				return;
			foreach ( ChartToolbarButtons button in m_ButtonConfig )
				m_Config.Items.Add( GetButtonName( button ) );
		}

		void OnAdd( object sender, EventArgs e )
		{
			if ( m_Available.SelectedIndex < 0 )
				return;
			int nIndex = m_Config.SelectedIndex < 0 ? m_Config.Items.Count : m_Config.SelectedIndex + 1;
			m_Config.Items.Insert( nIndex, m_Available.SelectedItem );
			m_Config.SelectedIndex = nIndex;
		}

		void OnRemove( object sender, EventArgs e )
		{
			int nIndex = m_Config.SelectedIndex;
			if ( nIndex < 0 )
				return;
			m_Config.Items.RemoveAt( nIndex );
			m_Config.SelectedIndex = Math.Min( nIndex, m_Config.Items.Count - 1 );
		}

		void OnUp( object sender, EventArgs e )
		{
			Move( m_Config.SelectedIndex, m_Config.SelectedIndex - 1 );
		}

		void OnDown( object sender, EventArgs e )
		{
			Move( m_Config.SelectedIndex, m_Config.SelectedIndex + 1 );
		}

		void Move( int nFrom, int nTo )
		{
			if ( nFrom < 0 || nTo < 0 || nTo >= m_Config.Items.Count )
				return;
			object item = m_Config.Items[ nFrom ];
			m_Config.Items.RemoveAt( nFrom );
			m_Config.Items.Insert( nTo, item );
			m_Config.SelectedIndex = nTo;
		}

		void OnOK( object sender, EventArgs e )
		{
			ChartToolbarButtonsArray config = new ChartToolbarButtonsArray( null );
			foreach ( string sName in m_Config.Items )
				config.Add( ( ChartToolbarButtons )Enum.Parse( typeof( ChartToolbarButtons ), sName ) );
			m_ButtonConfig = config;
			DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// Designer of the chart toolbar.
	/// </summary>
	internal class ChartToolbarControlDesigner : ControlDesigner
	{
	}
}
