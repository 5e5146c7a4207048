/*
 * A fixed-size modal about dialog whose layout is built entirely in InitializeComponent. A single
 * panel, with a background image taken from the form's resources, holds every label and both link
 * labels. On Load, the window is resized to fit the panel, and the product and build labels are
 * filled in from the version constants. The two link handlers open the support web page and start
 * a new support mail through the shell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Xceed.DockingWindows.Design
{
	internal class AboutBox : Form
	{
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.LinkLabel lnkEmail;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblPhone;
		private System.Windows.Forms.Label lblWebSite;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.LinkLabel lnkSite;
		private System.Windows.Forms.Label lblNumber;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel pnlImage;

		public AboutBox()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Let the base do the basic cleanup
			base.Dispose( disposing );
		}
      
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutBox));
			this.lblVersion = new System.Windows.Forms.Label();
			this.lnkEmail = new System.Windows.Forms.LinkLabel();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblPhone = new System.Windows.Forms.Label();
			this.lblWebSite = new System.Windows.Forms.Label();
			this.lblEmail = new System.Windows.Forms.Label();
			this.lnkSite = new System.Windows.Forms.LinkLabel();
			this.lblNumber = new System.Windows.Forms.Label();
			this.pnlImage = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlImage.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.BackColor = System.Drawing.Color.Transparent;
			this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lblVersion.Location = new System.Drawing.Point(32, 152);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(36, 17);
			this.lblVersion.TabIndex = 2;
			this.lblVersion.Text = "Build ";
			// 
			// lnkEmail
			// 
			this.lnkEmail.AutoSize = true;
			this.lnkEmail.BackColor = System.Drawing.Color.Transparent;
			this.lnkEmail.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lnkEmail.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lnkEmail.Location = new System.Drawing.Point(176, 296);
			this.lnkEmail.Name = "lnkEmail";
			this.lnkEmail.Size = new System.Drawing.Size(141, 17);
			this.lnkEmail.TabIndex = 14;
			this.lnkEmail.TabStop = true;
			this.lnkEmail.Text = "support@vendor.example";
			this.lnkEmail.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lnkEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEmail_LinkClicked);
			// 
			// lblCopyright
			// 
			this.lblCopyright.AutoSize = true;
			this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
			this.lblCopyright.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lblCopyright.Location = new System.Drawing.Point(32, 136);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(226, 17);
			this.lblCopyright.TabIndex = 3;
			this.lblCopyright.Text = "Copyright © 2005 Xceed Software Inc.";
			// 
			// lblProduct
			// 
			this.lblProduct.AutoSize = true;
			this.lblProduct.BackColor = System.Drawing.Color.Transparent;
			this.lblProduct.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProduct.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lblProduct.Location = new System.Drawing.Point(32, 120);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(0, 17);
			this.lblProduct.TabIndex = 8;
			// 
			// lblPhone
			// 
			this.lblPhone.AutoSize = true;
			this.lblPhone.BackColor = System.Drawing.Color.Transparent;
			this.lblPhone.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lblPhone.Location = new System.Drawing.Point(32, 328);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(63, 17);
			this.lblPhone.TabIndex = 13;
			this.lblPhone.Text = "By phone:";
			// 
			// lblWebSite
			// 
			this.lblWebSite.AutoSize = true;
			this.lblWebSite.BackColor = System.Drawing.Color.Transparent;
			this.lblWebSite.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lblWebSite.Location = new System.Drawing.Point(32, 312);
			this.lblWebSite.Name = "lblWebSite";
			this.lblWebSite.Size = new System.Drawing.Size(109, 17);
			this.lblWebSite.TabIndex = 12;
			this.lblWebSite.Text = "From our website:";
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.BackColor = System.Drawing.Color.Transparent;
			this.lblEmail.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lblEmail.Location = new System.Drawing.Point(32, 296);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(64, 17);
			this.lblEmail.TabIndex = 11;
			this.lblEmail.Text = "By e-mail:";
			// 
			// lnkSite
			// 
			this.lnkSite.AutoSize = true;
			this.lnkSite.BackColor = System.Drawing.Color.Transparent;
			this.lnkSite.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lnkSite.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lnkSite.Location = new System.Drawing.Point(176, 312);
			this.lnkSite.Name = "lnkSite";
			this.lnkSite.Size = new System.Drawing.Size(254, 17);
			this.lnkSite.TabIndex = 5;
			this.lnkSite.TabStop = true;
			this.lnkSite.Text = "http://www.vendor.example/redirect/support";
			this.lnkSite.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lnkSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSite_LinkClicked);
			// 
			// lblNumber
			// 
			this.lblNumber.AutoSize = true;
			this.lblNumber.BackColor = System.Drawing.Color.Transparent;
			this.lblNumber.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.lblNumber.Location = new System.Drawing.Point(176, 328);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new System.Drawing.Size(96, 17);
			this.lblNumber.TabIndex = 15;
			this.lblNumber.Text = "(555) 010-0000";
			// 
			// pnlImage
			// 
			this.pnlImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlImage.BackgroundImage")));
			this.pnlImage.Controls.Add(this.label3);
			this.pnlImage.Controls.Add(this.label2);
			this.pnlImage.Controls.Add(this.lblProduct);
			this.pnlImage.Controls.Add(this.lblCopyright);
			this.pnlImage.Controls.Add(this.lblVersion);
			this.pnlImage.Controls.Add(this.lblEmail);
			this.pnlImage.Controls.Add(this.lnkEmail);
			this.pnlImage.Controls.Add(this.lblWebSite);
			this.pnlImage.Controls.Add(this.lnkSite);
			this.pnlImage.Controls.Add(this.lblPhone);
			this.pnlImage.Controls.Add(this.lblNumber);
			this.pnlImage.Location = new System.Drawing.Point(0, 0);
			this.pnlImage.Name = "pnlImage";
			this.pnlImage.Size = new System.Drawing.Size(474, 367);
			this.pnlImage.TabIndex = 16;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.label3.Location = new System.Drawing.Point(32, 240);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(416, 40);
			this.label3.TabIndex = 18;
			this.label3.Text = "Support: our expert technical support staff will be pleased to help you with any " +
				"support questions or issues on using this product. Please don\'t hesitate to cont" +
				"act them:";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(59)), ((System.Byte)(149)));
			this.label2.Location = new System.Drawing.Point(32, 176);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(416, 56);
			this.label2.TabIndex = 17;
			this.label2.Text = "Source code: the C# source code for Xceed Docking Windows for .NET is included in" +
				" the Xceed Docking Windows for .NET Blueprint Edition. The layout portion of th" +
				"e code (all the code in the Xceed.DockingWindows.Layout assembly) is not provide" +
				"d.";
			// 
			// AboutBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(474, 368);
			this.Controls.Add(this.pnlImage);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Xceed Docking Windows for .NET";
			this.Load += new System.EventHandler(this.AboutBox_Load);
			this.pnlImage.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void lnkSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start( "http://www.vendor.example/redirect/support" );
		}

		private void lnkEmail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The subject carries the full build number, so each support mail names the installed
			// build.
			System.Diagnostics.Process.Start( "mailto:support@vendor.example?subject=Xceed Docking Windows for .NET Support Question [" + _XceedVersionInfo.Version + "]" );
		}

		private void AboutBox_Load(object sender, System.EventArgs e)
		{
			// The panel is 474 by 367 while the designed client area is 474 by 368, so this trims
			// the window to the panel exactly.
			this.ClientSize = pnlImage.Size;
			lblProduct.Text="Xceed Docking Windows for .NET" + " v" + _XceedVersionInfo.BaseVersion;
			// Appends to the designed "Build " text instead of replacing it.
			lblVersion.Text += _XceedVersionInfo.Version;
		}
	}
}
