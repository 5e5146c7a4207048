/*
 * Editor panel for an axis stripe that lists the walls the stripe's axis allows, each checked
 * where the stripe is shown, and writes the check states back. UpdateFromObject fills the list and
 * UpdateObject reads it by index, so the items must stay in the same order between the two calls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Panel of the axis stripe editor: a check box for each wall the stripe's axis allows,
	/// checked where the stripe is shown.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class AxisStripeUserControl : UserControlBase
	{
		private System.Windows.Forms.Label WallsLabel;
		private System.Windows.Forms.CheckedListBox WallsList;

		public AxisStripeUserControl()
		{
			InitializeComponent();
		}

		public override void UpdateFromObject( object obj )
		{
			// The list is cleared first, so an object that is not a stripe, or a stripe with no
			// axis, leaves it empty.
			WallsList.Items.Clear();

			AxisStripe stripe = obj as AxisStripe;
			if ( stripe == null || stripe.m_Axis == null )
				return;

			foreach ( ChartWallType wall in stripe.m_Axis.m_arrAllowedWalls )
			{
				// The item stored is the ChartWallType value itself, which UpdateObject casts
				// back.
				WallsList.Items.Add( wall, stripe.GetShowAtWall( wall ) );
			}
		}

		public override void UpdateObject( ref object obj )
		{
			AxisStripe stripe = obj as AxisStripe;
			if ( stripe == null || stripe.m_Axis == null )
				return;

			// Only the walls in the list are set, so walls the axis does not allow keep their
			// current setting.
			for ( int i = 0; i < WallsList.Items.Count; i++ )
			{
				stripe.SetShowAtWall( (ChartWallType)WallsList.Items[i], WallsList.GetItemChecked( i ) );
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.WallsLabel = new System.Windows.Forms.Label();
			this.WallsList = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			this.WallsLabel.Location = new System.Drawing.Point( 8, 8 );
			this.WallsLabel.Name = "WallsLabel";
			this.WallsLabel.Size = new System.Drawing.Size( 200, 16 );
			this.WallsLabel.TabIndex = 0;
			this.WallsLabel.Text = "Show on walls:";
			this.WallsList.CheckOnClick = true;
			this.WallsList.Location = new System.Drawing.Point( 8, 26 );
			this.WallsList.Name = "WallsList";
			this.WallsList.Size = new System.Drawing.Size( 200, 94 );
			this.WallsList.TabIndex = 1;
			this.Controls.Add( this.WallsLabel );
			this.Controls.Add( this.WallsList );
			this.Name = "AxisStripeUserControl";
			this.Size = new System.Drawing.Size( 216, 128 );
			this.ResumeLayout( false );
		}
		#endregion
	}
}
