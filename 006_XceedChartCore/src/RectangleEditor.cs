using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Property grid editor of a RectangleF, such as the chart margins: a dialog with its left,
	/// top, width and height.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class RectangleEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Cancelling returns the value unchanged.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			RectangleF rc = ( RectangleF )value;
			string[] arrNames = new string[] { "Left:", "Top:", "Width:", "Height:" };
			float[] arrValues = new float[] { rc.Left, rc.Top, rc.Width, rc.Height };
			NumericUpDown[] arrUpDowns = new NumericUpDown[ 4 ];

			using ( Form form = new Form() )
			{
				form.Text = "Rectangle";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MaximizeBox = false;
				form.MinimizeBox = false;
				form.StartPosition = FormStartPosition.CenterParent;
				form.ClientSize = new Size( 200, 150 );

				for ( int i = 0; i < 4; i++ )
				{
					Label label = new Label();
					label.Text = arrNames[ i ];
					label.Location = new Point( 8, 10 + i * 26 );
					label.Size = new Size( 60, 16 );

					arrUpDowns[ i ] = new NumericUpDown();
					arrUpDowns[ i ].DecimalPlaces = 1;
					arrUpDowns[ i ].Minimum = -10000;
					arrUpDowns[ i ].Maximum = 10000;
					arrUpDowns[ i ].Value = ( decimal )arrValues[ i ];
					arrUpDowns[ i ].Location = new Point( 72, 8 + i * 26 );
					arrUpDowns[ i ].Size = new Size( 120, 20 );

					form.Controls.Add( label );
					form.Controls.Add( arrUpDowns[ i ] );
				}

				Button okButton = new Button();
				okButton.Text = "OK";
				okButton.DialogResult = DialogResult.OK;
				okButton.Location = new Point( 32, 116 );
				Button cancelButton = new Button();
				cancelButton.Text = "Cancel";
				cancelButton.DialogResult = DialogResult.Cancel;
				cancelButton.Location = new Point( 116, 116 );
				form.Controls.Add( okButton );
				form.Controls.Add( cancelButton );
				form.AcceptButton = okButton;
				form.CancelButton = cancelButton;

				if ( form.ShowDialog() != DialogResult.OK )
					return value;

				return new RectangleF( ( float )arrUpDowns[ 0 ].Value, ( float )arrUpDowns[ 1 ].Value,
					( float )arrUpDowns[ 2 ].Value, ( float )arrUpDowns[ 3 ].Value );
			}
		}
	}
}
