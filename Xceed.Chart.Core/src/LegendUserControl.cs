/*
 * Offers "(unchanged)" followed by every PredefinedLegendStyle value in a drop-down list.
 * UpdateFromObject always resets the choice to "(unchanged)", and UpdateObject applies a style to
 * the legend only when a real style was picked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Panel of the legend editor: picks one of the predefined legend styles, which is applied
	/// to the legend when the editor writes its changes back.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class LegendUserControl : UserControlBase
	{
		private System.Windows.Forms.Label StyleLabel;
		private System.Windows.Forms.ComboBox StyleComboBox;

		public LegendUserControl()
		{
			InitializeComponent();

			// The placeholder takes index 0, so the styles start at index 1.
			StyleComboBox.Items.Add( "(unchanged)" );
			foreach ( PredefinedLegendStyle style in Enum.GetValues( typeof( PredefinedLegendStyle ) ) )
			{
				StyleComboBox.Items.Add( style );
			}
		}

		public override void UpdateFromObject( object obj )
		{
			// The legend's current style is not read, and the box always starts at the
			// placeholder.
			StyleComboBox.SelectedIndex = 0;
		}

		public override void UpdateObject( ref object obj )
		{
			Legend legend = obj as Legend;
			// Nothing is applied when the object is not a Legend, the placeholder is selected (0)
			// or nothing is selected (-1).
			if ( legend == null || StyleComboBox.SelectedIndex <= 0 )
				return;

			// The items were added as enum values, so SelectedItem unboxes straight to the style.
			legend.SetPredefinedLegendStyle( ( PredefinedLegendStyle )StyleComboBox.SelectedItem );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.StyleLabel = new System.Windows.Forms.Label();
			this.StyleComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			this.StyleLabel.Location = new System.Drawing.Point( 8, 8 );
			this.StyleLabel.Name = "StyleLabel";
			this.StyleLabel.Size = new System.Drawing.Size( 200, 16 );
			this.StyleLabel.TabIndex = 0;
			this.StyleLabel.Text = "Predefined legend style:";
			this.StyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StyleComboBox.Location = new System.Drawing.Point( 8, 26 );
			this.StyleComboBox.Name = "StyleComboBox";
			this.StyleComboBox.Size = new System.Drawing.Size( 200, 21 );
			this.StyleComboBox.TabIndex = 1;
			this.Controls.Add( this.StyleLabel );
			this.Controls.Add( this.StyleComboBox );
			this.Name = "LegendUserControl";
			this.Size = new System.Drawing.Size( 216, 56 );
			this.ResumeLayout( false );
		}
		#endregion
	}
}
