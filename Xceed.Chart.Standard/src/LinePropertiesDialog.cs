/*
 * Modal dialog for editing line properties. It edits a private clone that it shares with the
 * embedded property control, and it refreshes the preview button when that control raises
 * UpdatePreview. It closes with OK or Cancel, and callers read the edited clone only after OK.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Xceed.Chart.Standard
{
	internal class LinePropertiesDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Button ButtonCancel;
		private LineButton LinePreviewButton;
		private System.Windows.Forms.Label label4;

		private LinePropertiesUC	nLinePropertiesUC1;
		private Xceed.Chart.Standard.LineProperties m_LineProperties;
		private System.ComponentModel.Container components = null;

		public LinePropertiesDialog()
		{
			InitializeComponent();
			m_LineProperties = new LineProperties();
		}

		public Xceed.Chart.Standard.LineProperties LineProperties
		{
			set
			{
				// Cloning leaves the caller's object unchanged if the dialog is cancelled. The
				// control is handed this same clone, which UpdatePreview then reads back.
				m_LineProperties = (LineProperties)value.Clone();
				nLinePropertiesUC1.m_LineProperties = m_LineProperties;
			}
			get
			{
				return m_LineProperties;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LinePropertiesDialog));
			this.ButtonOK = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.LinePreviewButton = new Xceed.Chart.Standard.LineButton();
			this.label4 = new System.Windows.Forms.Label();
			this.nLinePropertiesUC1 = new Xceed.Chart.Standard.LinePropertiesUC();
			this.SuspendLayout();
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(127, 215);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 14;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(210, 215);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 1;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// LinePreviewButton
			// 
			this.LinePreviewButton.ButtonImageType = Xceed.Chart.Standard.ButtonImageType.None;
			this.LinePreviewButton.DrawImageBoundRect = true;
			this.LinePreviewButton.Enabled = false;
			this.LinePreviewButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.LinePreviewButton.LineColor = System.Drawing.Color.Black;
			this.LinePreviewButton.LineFactor = 1;
			this.LinePreviewButton.LineImageType = Xceed.Chart.Standard.LineImageType.litWidhts;
			this.LinePreviewButton.LinePattern = 65535;
			this.LinePreviewButton.LineWidth = 1;
			this.LinePreviewButton.Location = new System.Drawing.Point(7, 159);
			this.LinePreviewButton.Name = "LinePreviewButton";
			this.LinePreviewButton.Size = new System.Drawing.Size(277, 46);
			this.LinePreviewButton.TabIndex = 0;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 141);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(68, 15);
			this.label4.TabIndex = 11;
			this.label4.Text = "Preview:";
			// 
			// nLinePropertiesUC1
			// 
			this.nLinePropertiesUC1.Location = new System.Drawing.Point(4, 9);
			this.nLinePropertiesUC1.Name = "nLinePropertiesUC1";
			this.nLinePropertiesUC1.Size = new System.Drawing.Size(288, 126);
			this.nLinePropertiesUC1.TabIndex = 13;
			this.nLinePropertiesUC1.UpdatePreview += new System.EventHandler(this.nLinePropertiesUC1_UpdatePreview);
			// 
			// LinePropertiesDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 244);
			this.Controls.Add(this.nLinePropertiesUC1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.LinePreviewButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LinePropertiesDialog";
			this.ShowInTaskbar = false;
			this.Text = "Line Properties Editor";
			this.ResumeLayout(false);
		}
		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void nLinePropertiesUC1_UpdatePreview(object sender, System.EventArgs e)
		{
			LinePreviewButton.LineColor = m_LineProperties.Color;
			LinePreviewButton.LineWidth = m_LineProperties.Width;
			// The pattern is narrowed to its low 16 bits for the button.
			LinePreviewButton.LinePattern = (ushort)m_LineProperties.Pattern;
			LinePreviewButton.LineFactor = m_LineProperties.Factor;
			LinePreviewButton.Invalidate();
		}

		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
