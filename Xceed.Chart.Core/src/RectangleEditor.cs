/*
 * Edits a RectangleF in a modal dialog built on the fly by ShowValuesDialog. ShowValuesDialog
 * shows one numeric field per value and returns the numbers entered, or null when the dialog is
 * cancelled. EditValue turns the rectangle into four decimals for the dialog and builds a new
 * rectangle from the results.
 */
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
			// A modal style makes the property grid call EditValue, which opens the dialog.
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Cancelling returns the value unchanged.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			// The value must be a RectangleF, or the cast throws.
			RectangleF rc = ( RectangleF )value;
			// The fields allow one decimal place from -10000 to 10000, so a larger edge is shown
			// and returned clipped.
			decimal[] arrValues = ShowValuesDialog( "Rectangle", "OK",
				new string[] { "Left:", "Top:", "Width:", "Height:" },
				new decimal[] { ( decimal )rc.Left, ( decimal )rc.Top, ( decimal )rc.Width, ( decimal )rc.Height },
				1, -10000 );

			if ( arrValues == null )
				return value;

			return new RectangleF( ( float )arrValues[ 0 ], ( float )arrValues[ 1 ], ( float )arrValues[ 2 ], ( float )arrValues[ 3 ] );
		}

		/// <summary>
		/// A dialog with one numeric field per name, from nMinimum to 10000 with the given decimal
		/// places. Returns the values entered, or null when it is cancelled.
		/// </summary>
		internal static decimal[] ShowValuesDialog( string sTitle, string sOKText, string[] arrNames, decimal[] arrValues, int nDecimalPlaces, int nMinimum )
		{
			NumericUpDown[] arrUpDowns = new NumericUpDown[ arrNames.Length ];

			using ( Form form = new Form() )
			{
				form.Text = sTitle;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MaximizeBox = false;
				form.MinimizeBox = false;
				form.StartPosition = FormStartPosition.CenterParent;
				// The height grows by 26 per field plus 46 for the buttons, so four fields give
				// 150.
				form.ClientSize = new Size( 200, 46 + arrNames.Length * 26 );

				for ( int i = 0; i < arrNames.Length; i++ )
				{
					Label label = new Label();
					label.Text = arrNames[ i ];
					label.Location = new Point( 8, 10 + i * 26 );
					label.Size = new Size( 60, 16 );

					arrUpDowns[ i ] = new NumericUpDown();
					arrUpDowns[ i ].DecimalPlaces = nDecimalPlaces;
					arrUpDowns[ i ].Minimum = nMinimum;
					arrUpDowns[ i ].Maximum = 10000;
					// NumericUpDown.Value throws outside Minimum and Maximum, so the start value
					// is clamped first. A value of 12000 shows as 10000.
					arrUpDowns[ i ].Value = Math.Max( nMinimum, Math.Min( 10000, arrValues[ i ] ) );
					arrUpDowns[ i ].Location = new Point( 72, 8 + i * 26 );
					arrUpDowns[ i ].Size = new Size( 120, 20 );

					form.Controls.Add( label );
					form.Controls.Add( arrUpDowns[ i ] );
				}

				Button okButton = new Button();
				okButton.Text = sOKText;
				okButton.DialogResult = DialogResult.OK;
				// The buttons sit in one row just below the last field.
				okButton.Location = new Point( 32, 12 + arrNames.Length * 26 );
				Button cancelButton = new Button();
				cancelButton.Text = "Cancel";
				cancelButton.DialogResult = DialogResult.Cancel;
				cancelButton.Location = new Point( 116, 12 + arrNames.Length * 26 );
				form.Controls.Add( okButton );
				form.Controls.Add( cancelButton );
				// Enter accepts the dialog and Escape cancels it.
				form.AcceptButton = okButton;
				form.CancelButton = cancelButton;

				// Any result other than OK, including closing the window, returns null.
				if ( form.ShowDialog() != DialogResult.OK )
					return null;

				decimal[] arrResult = new decimal[ arrNames.Length ];
				for ( int i = 0; i < arrNames.Length; i++ )
				{
					// The values are read before the using block disposes the form.
					arrResult[ i ] = arrUpDowns[ i ].Value;
				}
				return arrResult;
			}
		}
	}
}
