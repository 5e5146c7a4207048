using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// A dialog to allow user to set properties of a FillEffect.
	/// After performing the editing tasks, the caller parses the FillEffect property
	/// to access the user's defined FillEffect
	/// </summary>
	internal class FillEffectDialog : System.Windows.Forms.Form
	{
		#region nested controls
		private Xceed.Chart.Standard.FillEffectUC nFillEffectUC1;
		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Button ButtonCancel;
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region ctor - dtor
		/// <summary>
		/// Copies the given fill into the control's own FillEffect. Edits go to that instance,
		/// which is read back through the FillEffect property.
		/// </summary>
		public FillEffectDialog(ref FillEffect fillEffect)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		
			this.nFillEffectUC1.FillEffect.InitFromFillEffect(fillEffect);

		}

		/// <summary>
		/// The control keeps its default fill.
		/// </summary>
		public FillEffectDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager res = new System.Resources.ResourceManager(typeof(FillEffectDialog));
			this.nFillEffectUC1 = new Xceed.Chart.Standard.FillEffectUC();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nFillEffectUC1
			// 
			this.nFillEffectUC1.Location = new System.Drawing.Point(4, 5);
			this.nFillEffectUC1.Name = "nFillEffectUC1";
			this.nFillEffectUC1.Size = new System.Drawing.Size(424, 341);
			this.nFillEffectUC1.TabIndex = 0;
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(267, 357);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 1;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(353, 357);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 2;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// FillEffectDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(437, 385);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.nFillEffectUC1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(res.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FillEffectDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Fill Effect Editor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FillEffectDialog_Closing);
			this.Load += new System.EventHandler(this.FillEffectDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region method : dialog load

		private void FillEffectDialog_Load(object sender, System.EventArgs e)
		{
		
		}
		#endregion 

		#region events : cancel

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		#endregion 

		#region event : OK

		private void ButtonOK_Click(object sender, System.EventArgs e)
		{

			this.DialogResult = DialogResult.OK;

			// Pushes the editor's values into FillEffect before the form closes, so the caller
			// reads the final values after ShowDialog returns.
			nFillEffectUC1.UpdateFillEffectProperties();

			Close();
		}
		#endregion 

		#region properties 

		public FillEffect FillEffect
		{
			get 
			{
				// Returns the control's own instance, not a copy.
				return nFillEffectUC1.FillEffect;
			}
		}

		#endregion

		#region event: closing 

		/// <summary>
		/// Closing fires for OK, Cancel and the title-bar close alike, so the collections are
		/// updated whether or not the edit is kept.
		/// </summary>
		private void FillEffectDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Updates the FillTypes registry collections of the custom images 
			// and custom patterns every time the dialog is closed.
			nFillEffectUC1.UpdateRegistryCollections();
		}

		#endregion
	}
}
