/*
 * Pops up a colour picker at a given point: a palette selector sits above a button that opens the
 * full system colour dialog. Picking a palette colour, or accepting the dialog, stores that
 * colour, sets DialogResult to OK and closes the form. Escape, a click outside the form or
 * cancelling the dialog closes it with the colour unchanged. On load the form sizes itself to the
 * laid-out palette and captures the mouse, then routes its own mouse events to the selector and
 * the button by hit-testing. Callers read the result from Color after the form closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Summary description for ColorSelectForm.
	/// </summary>
	internal class ColorSelectForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The location takes effect because InitializeComponent sets StartPosition to Manual; the
		/// size is recomputed in the Load handler.
		/// </summary>
		public ColorSelectForm(System.Drawing.Point location, System.Drawing.Color defaultColor)
		{
			this.Size = new System.Drawing.Size( 185, 144 );
			this.Location = location;
			m_DefaultColor = defaultColor;

			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.ChooseColorButton = new System.Windows.Forms.Button();
			this.nColorImageSelector1 = new ColorImageSelector();
			this.SuspendLayout();
			// 
			// ChooseColorButton
			// 
			this.ChooseColorButton.Location = new System.Drawing.Point(4, 117);
			this.ChooseColorButton.Name = "ChooseColorButton";
			this.ChooseColorButton.Size = new System.Drawing.Size(175, 23);
			this.ChooseColorButton.TabIndex = 1;
			this.ChooseColorButton.Text = "Choose color...";
			this.ChooseColorButton.Click += new System.EventHandler(this.ChooseColorButton_Click);
			// 
			// nColorImageSelector1
			// 
			this.nColorImageSelector1.AcceptDeleteButton = false;
			this.nColorImageSelector1.AcceptEnterKey = false;
			this.nColorImageSelector1.LayoutStrategy = LayoutStrategy.lsHorizontalOverflow;
			this.nColorImageSelector1.Location = new System.Drawing.Point(-2, -3);
			this.nColorImageSelector1.LockInvalidate = false;
			this.nColorImageSelector1.MaxColCount = 8;
			this.nColorImageSelector1.MaxRowCount = 8;
			this.nColorImageSelector1.Name = "nColorImageSelector1";
			this.nColorImageSelector1.PanelDistance = new System.Drawing.Size(2, 2);
			this.nColorImageSelector1.PanelSize = new System.Drawing.Size(21, 21);
			this.nColorImageSelector1.RespondToKeyboardEvents = true;
			this.nColorImageSelector1.RespondToMouseEvents = true;
			this.nColorImageSelector1.SelectedColor = System.Drawing.Color.Black;
			this.nColorImageSelector1.SelectedPanel = null;
			this.nColorImageSelector1.SelectedPanelIndex = -1;
			this.nColorImageSelector1.Size = new System.Drawing.Size(201, 111);
			this.nColorImageSelector1.TabIndex = 0;
			// 
			// ColorSelectForm
			// 
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(179, 139);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ChooseColorButton,
																		  this.nColorImageSelector1});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColorSelectForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColorSelectForm_MouseDown);
			this.Load += new System.EventHandler(this.ColorSelectForm_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ColorSelectForm_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		private void ColorSelectForm_Load(object sender, System.EventArgs e)
		{
			this.nColorImageSelector1.SelectedItemChanged
				+=new System.EventHandler(OnSelectedItemChanged);

			// A 5x5 button placed off-screen at (-10, -10) and made the form's CancelButton, so
			// Escape clicks it and closes the form with DialogResult.Cancel without showing a
			// control.
			cancelButton.Size = new System.Drawing.Size( 5, 5 );
			cancelButton.Location = new System.Drawing.Point( -10, -10 );
			cancelButton.Click += new System.EventHandler(cancelButton_Click);
			this.Controls.Add( cancelButton );
			cancelButton.TabIndex = 0;
			cancelButton.TabStop = false;
			cancelButton.DialogResult = DialogResult.Cancel;
			this.CancelButton = cancelButton;

			this.nColorImageSelector1.Location = new System.Drawing.Point( 0, 0 );
			this.nColorImageSelector1.PanelSize = new System.Drawing.Size( 21, 21 );
			this.nColorImageSelector1.PanelDistance = new System.Drawing.Size( 0, 0 );
			this.nColorImageSelector1.LayoutStrategy = LayoutStrategy.lsHorizontalMaxCol;
			this.nColorImageSelector1.MaxColCount = 8;
			this.nColorImageSelector1.SelectedColor = m_DefaultColor;

			this.nColorImageSelector1.AcceptEnterKey = true;
			// Rearranging comes before GetSize, so the size is read after the new layout settings
			// apply.
			this.nColorImageSelector1.RearrangePanels();
			this.nColorImageSelector1.Invalidate();

			System.Drawing.Size preferredSize = this.nColorImageSelector1.GetSize();
			this.nColorImageSelector1.Width = preferredSize.Width;
			this.nColorImageSelector1.Height = preferredSize.Height;

			// Border and caption sizes are added back so the client area fits the content. For
			// example, if GetSize gives 168x126 and the button is 23 high, the client area is 168
			// wide and 23 + 126 + 5 = 154 high, with the button spanning y = 130 to 153.
			int nDiffWidth = this.Width - this.ClientRectangle.Width;
			int nDiffHeight = this.Height - this.ClientRectangle.Height;
			this.Width = preferredSize.Width + nDiffWidth;
			this.Height = ChooseColorButton.Height + preferredSize.Height + 5 + nDiffHeight;

			m_nDividerLinePosition = preferredSize.Height + 1;

			this.ChooseColorButton.Location = new System.Drawing.Point( 0, 0 );
			this.ChooseColorButton.Width = preferredSize.Width;
			this.ChooseColorButton.Top = preferredSize.Height + 4;

			this.nColorImageSelector1.Focus();
			// Capturing the mouse sends clicks anywhere to this form's MouseDown, which closes the
			// form on an outside click and dispatches inside clicks itself.
			this.Capture = true;
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Any selection change ends the picker: the chosen colour is kept and the form closes with
		/// OK.
		/// </summary>
		private void OnSelectedItemChanged( object sender, System.EventArgs e )
		{
			m_DefaultColor = this.nColorImageSelector1.SelectedColor;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Opens the full colour dialog seeded with the current colour. Only OK stores the new
		/// colour and sets the result; the form closes either way.
		/// </summary>
		private void ChooseColorButton_Click(object sender, System.EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog();
			colorDialog.FullOpen = true;
			colorDialog.Color = m_DefaultColor;

			if ( colorDialog.ShowDialog() == DialogResult.OK )
			{
				m_DefaultColor = colorDialog.Color;
				this.DialogResult = DialogResult.OK;
			}

			colorDialog.Dispose();

			this.Close();
		}

		public System.Drawing.Color Color
		{
			get
			{
				return m_DefaultColor;
			}
		}

		/// <summary>
		/// Coordinates are in form client space. The selector sits at (0, 0) after Load, so the
		/// event is forwarded to it unchanged. The button's rectangle is its Location plus its
		/// ClientSize. A point outside the client area cancels.
		/// </summary>
		private void ColorSelectForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Drawing.Point pt = new System.Drawing.Point( e.X, e.Y );

			if ( !this.ClientRectangle.Contains( pt ) )
			{
				cancelButton_Click( null, null );
				return;
			}

			System.Drawing.Rectangle rectInside = new System.Drawing.Rectangle( nColorImageSelector1.Location, nColorImageSelector1.ClientSize );

			if ( rectInside.Contains( pt ) )
			{
				nColorImageSelector1.OnMouseDown( null, e );
				return;
			}

			rectInside = new System.Drawing.Rectangle( ChooseColorButton.Location, ChooseColorButton.ClientSize );

			if ( rectInside.Contains( pt ) )
				ChooseColorButton_Click( null, null );
		}

		/// <summary>
		/// Forwarded because the form holds mouse capture, so the selector would not otherwise
		/// receive mouse moves.
		/// </summary>
		private void ColorSelectForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			nColorImageSelector1.OnMouseMove(null, e);
		}

		#region instance variables

		/// <summary>
		/// Holds the starting colour until a palette pick or an accepted dialog replaces it; read
		/// through Color.
		/// </summary>
		protected System.Drawing.Color m_DefaultColor;
		protected int m_nDividerLinePosition;

		private System.Windows.Forms.Button ChooseColorButton;
		private ColorImageSelector nColorImageSelector1;

		private System.Windows.Forms.Button cancelButton = new System.Windows.Forms.Button();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion instance variables
	}
}
