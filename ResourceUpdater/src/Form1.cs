/*
 * A Windows Forms tool that opens a Visual Studio .NET project file, finds the project references
 * that match assemblies listed in Products, and lets the user pick a new DLL version for each
 * matched product. Loading a project builds one row per matched product across three panels (title
 * label, version box, include checkbox), and child index i in each panel belongs to the same row.
 * Update and Simulate validate the checked rows, then pass the filtered products to
 * ResXFileConverter.ConvertResXFileFromProject, created in a separate AppDomain, and write its
 * StatusChanged events into the status box. Version lookups and install checks run an
 * AssemblyLoader in a throwaway AppDomain that is unloaded afterwards. m_processing and
 * m_resXFileConverter are shared between the running conversion and the Quit button, which reads
 * Abort during a run.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Reflection;

namespace ResourceUpdater
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.Button btnConvert;
		private System.Windows.Forms.TextBox txtConversionStatus;
		private System.Windows.Forms.Label lblResXFiles;
		private System.Windows.Forms.Button btnProjectFileName;
		private System.Windows.Forms.TextBox txtProjectFileName;
		private System.Windows.Forms.Panel pnlProject;
		private System.Windows.Forms.Panel pnlProducts;
		private System.Windows.Forms.Label lblNewVersionTitle;
		private System.Windows.Forms.Label lblProductTitle;
		/// <summary>
		/// pnlProduct, pnlChkbox and pnlNewVersion hold the per-product rows, and the code pairs
		/// them by child index, so controls must be added to and removed from all three together.
		/// </summary>
		private System.Windows.Forms.Panel pnlProduct;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox chkBackup;
		private System.Windows.Forms.Label lblUpdate;
		private System.Windows.Forms.Panel pnlChkbox;
		private System.Windows.Forms.Button btnSimulate;
		private System.Windows.Forms.Panel pnlNewVersion;
		/// <summary>
		/// Static product table. The Tag of each row's TextBox and CheckBox is an index into this
		/// array, and Assemblies[0] is the assembly used for version lookup and install checks. Two
		/// entries list the same assemblies, and because LoadProductsFromProject stops at the first
		/// match, the earlier of them is the one picked.
		/// </summary>
		private static ProductInfo[] Products = new ProductInfo[]
							{
								new ProductInfo("Xceed Grid for .NET", 
												new string[] {"Xceed.Grid", "Xceed.Grid.UIStyle"},
												string.Empty),

								new ProductInfo("Xceed SmartUI for .NET", 
												new string[] {"Xceed.SmartUI", "Xceed.SmartUI.UIStyle", "Xceed.SmartUI.Controls"},
												string.Empty),

								new ProductInfo("Xceed Chart for .NET" , 
												new string[] {"Xceed.Chart","Xceed.Chart.Core", "Xceed.Chart.DataManipulation", 
															  "Xceed.Chart.GLCore", "Xceed.Chart.Server", "Xceed.Chart.Standard",
															  "Xceed.Chart.Utilities" },
												string.Empty),
								
								new ProductInfo("Xceed Chart for ASP.NET" , 
												new string[] {"Xceed.Chart","Xceed.Chart.Core", "Xceed.Chart.DataManipulation", 
															  "Xceed.Chart.GLCore", "Xceed.Chart.Server", "Xceed.Chart.Standard",
															  "Xceed.Chart.Utilities" },
												string.Empty),

								new ProductInfo("Xceed Input Validator for .NET" , 
												new string[] { "Xceed.Validation" },
												string.Empty),
								
								new ProductInfo("Xceed Editors for .NET", 
												new string[] { "Xceed.Editors" },
												string.Empty),

								new ProductInfo("Xceed UI for .NET", 
												new string[] { "Xceed.UI" },
												string.Empty)};

																							  
		/// <summary>
		/// Set only while ConvertResXFilesFromProject runs, so btnQuit_Click can call Abort on it;
		/// cleared in that method's finally block.
		/// </summary>
		private ResXFileConverter m_resXFileConverter;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True from the moment a run starts until its finally block, and switches btnQuit_Click
		/// from closing the form to aborting the run.
		/// </summary>
		private bool m_processing = false;
		public Form1()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.pnlProject = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnProjectFileName = new System.Windows.Forms.Button();
			this.txtProjectFileName = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnSimulate = new System.Windows.Forms.Button();
			this.chkBackup = new System.Windows.Forms.CheckBox();
			this.btnQuit = new System.Windows.Forms.Button();
			this.btnConvert = new System.Windows.Forms.Button();
			this.txtConversionStatus = new System.Windows.Forms.TextBox();
			this.lblResXFiles = new System.Windows.Forms.Label();
			this.pnlProducts = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblUpdate = new System.Windows.Forms.Label();
			this.pnlChkbox = new System.Windows.Forms.Panel();
			this.lblProductTitle = new System.Windows.Forms.Label();
			this.lblNewVersionTitle = new System.Windows.Forms.Label();
			this.pnlProduct = new System.Windows.Forms.Panel();
			this.pnlNewVersion = new System.Windows.Forms.Panel();
			this.pnlProject.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.pnlProducts.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlProject
			// 
			this.pnlProject.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.groupBox2});
			this.pnlProject.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlProject.Name = "pnlProject";
			this.pnlProject.Size = new System.Drawing.Size(552, 56);
			this.pnlProject.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnProjectFileName,
																					this.txtProjectFileName});
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(536, 48);
			this.groupBox2.TabIndex = 100;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Select VS.NET project file";
			// 
			// btnProjectFileName
			// 
			this.btnProjectFileName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnProjectFileName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnProjectFileName.Location = new System.Drawing.Point(456, 19);
			this.btnProjectFileName.Name = "btnProjectFileName";
			this.btnProjectFileName.Size = new System.Drawing.Size(72, 22);
			this.btnProjectFileName.TabIndex = 1;
			this.btnProjectFileName.Text = "Browse...";
			this.btnProjectFileName.Click += new System.EventHandler(this.btnProjectFileName_Click);
			// 
			// txtProjectFileName
			// 
			this.txtProjectFileName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtProjectFileName.Location = new System.Drawing.Point(8, 16);
			this.txtProjectFileName.Name = "txtProjectFileName";
			this.txtProjectFileName.ReadOnly = true;
			this.txtProjectFileName.Size = new System.Drawing.Size(440, 21);
			this.txtProjectFileName.TabIndex = 0;
			this.txtProjectFileName.TabStop = false;
			this.txtProjectFileName.Text = "";
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.btnSimulate,
																				 this.chkBackup,
																				 this.btnQuit,
																				 this.btnConvert,
																				 this.txtConversionStatus,
																				 this.lblResXFiles});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 128);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(552, 198);
			this.panel2.TabIndex = 2;
			// 
			// btnSimulate
			// 
			this.btnSimulate.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnSimulate.Enabled = false;
			this.btnSimulate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSimulate.Location = new System.Drawing.Point(288, 32);
			this.btnSimulate.Name = "btnSimulate";
			this.btnSimulate.Size = new System.Drawing.Size(80, 22);
			this.btnSimulate.TabIndex = 9;
			this.btnSimulate.Text = "&Simulate";
			this.btnSimulate.Click += new System.EventHandler(this.btnSimulate_Click);
			// 
			// chkBackup
			// 
			this.chkBackup.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.chkBackup.Location = new System.Drawing.Point(8, 6);
			this.chkBackup.Name = "chkBackup";
			this.chkBackup.Size = new System.Drawing.Size(360, 16);
			this.chkBackup.TabIndex = 0;
			this.chkBackup.Text = "I have made a backup copy of my entire project";
			this.chkBackup.CheckedChanged += new System.EventHandler(this.chkBackup_CheckedChanged);
			// 
			// btnQuit
			// 
			this.btnQuit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnQuit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnQuit.Location = new System.Drawing.Point(464, 32);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(80, 22);
			this.btnQuit.TabIndex = 2;
			this.btnQuit.Text = "&Quit";
			this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// btnConvert
			// 
			this.btnConvert.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnConvert.Enabled = false;
			this.btnConvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnConvert.Location = new System.Drawing.Point(376, 32);
			this.btnConvert.Name = "btnConvert";
			this.btnConvert.Size = new System.Drawing.Size(80, 22);
			this.btnConvert.TabIndex = 1;
			this.btnConvert.Text = "&Update";
			this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
			// 
			// txtConversionStatus
			// 
			this.txtConversionStatus.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtConversionStatus.Location = new System.Drawing.Point(8, 56);
			this.txtConversionStatus.Multiline = true;
			this.txtConversionStatus.Name = "txtConversionStatus";
			this.txtConversionStatus.ReadOnly = true;
			this.txtConversionStatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtConversionStatus.Size = new System.Drawing.Size(536, 134);
			this.txtConversionStatus.TabIndex = 3;
			this.txtConversionStatus.Text = "";
			this.txtConversionStatus.WordWrap = false;
			// 
			// lblResXFiles
			// 
			this.lblResXFiles.Location = new System.Drawing.Point(8, 40);
			this.lblResXFiles.Name = "lblResXFiles";
			this.lblResXFiles.Size = new System.Drawing.Size(128, 16);
			this.lblResXFiles.TabIndex = 8;
			this.lblResXFiles.Text = "Status :";
			// 
			// pnlProducts
			// 
			this.pnlProducts.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.groupBox1});
			this.pnlProducts.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlProducts.Location = new System.Drawing.Point(0, 56);
			this.pnlProducts.Name = "pnlProducts";
			this.pnlProducts.Size = new System.Drawing.Size(552, 72);
			this.pnlProducts.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblUpdate,
																					this.pnlChkbox,
																					this.lblProductTitle,
																					this.lblNewVersionTitle,
																					this.pnlProduct,
																					this.pnlNewVersion});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(536, 56);
			this.groupBox1.TabIndex = 16;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Make desired changes to DLL versions";
			// 
			// lblUpdate
			// 
			this.lblUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUpdate.Location = new System.Drawing.Point(8, 24);
			this.lblUpdate.Name = "lblUpdate";
			this.lblUpdate.Size = new System.Drawing.Size(48, 16);
			this.lblUpdate.TabIndex = 17;
			this.lblUpdate.Text = "Include";
			// 
			// pnlChkbox
			// 
			this.pnlChkbox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.pnlChkbox.Location = new System.Drawing.Point(16, 43);
			this.pnlChkbox.Name = "pnlChkbox";
			this.pnlChkbox.Size = new System.Drawing.Size(24, 5);
			this.pnlChkbox.TabIndex = 2;
			// 
			// lblProductTitle
			// 
			this.lblProductTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProductTitle.Location = new System.Drawing.Point(56, 24);
			this.lblProductTitle.Name = "lblProductTitle";
			this.lblProductTitle.Size = new System.Drawing.Size(248, 16);
			this.lblProductTitle.TabIndex = 14;
			this.lblProductTitle.Text = "Xceed product";
			// 
			// lblNewVersionTitle
			// 
			this.lblNewVersionTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNewVersionTitle.Location = new System.Drawing.Point(312, 24);
			this.lblNewVersionTitle.Name = "lblNewVersionTitle";
			this.lblNewVersionTitle.Size = new System.Drawing.Size(104, 16);
			this.lblNewVersionTitle.TabIndex = 15;
			this.lblNewVersionTitle.Text = "New DLL version";
			// 
			// pnlProduct
			// 
			this.pnlProduct.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.pnlProduct.Location = new System.Drawing.Point(56, 43);
			this.pnlProduct.Name = "pnlProduct";
			this.pnlProduct.Size = new System.Drawing.Size(256, 5);
			this.pnlProduct.TabIndex = 1;
			// 
			// pnlNewVersion
			// 
			this.pnlNewVersion.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.pnlNewVersion.Location = new System.Drawing.Point(312, 43);
			this.pnlNewVersion.Name = "pnlNewVersion";
			this.pnlNewVersion.Size = new System.Drawing.Size(104, 5);
			this.pnlNewVersion.TabIndex = 3;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(552, 326);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel2,
																		  this.pnlProducts,
																		  this.pnlProject});
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(560, 360);
			this.Name = "Form1";
			this.Text = "Xceed Ressource Updater for .NET";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.pnlProject.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.pnlProducts.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// STAThread on Main is needed because Windows Forms and common dialogs such as
			// OpenFileDialog use single-threaded COM.
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
		}

		private void btnProjectFileName_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();

			dialog.CheckFileExists = true; 
			dialog.CheckPathExists = true;
			dialog.DefaultExt = "csproj";
			// Preselects the previously chosen project so the dialog reopens on it.
			dialog.FileName = txtProjectFileName.Text;
			dialog.Filter = "All project files (*.csproj,*.vbproj)|*.csproj;*.vbproj|C# project files (*.csproj)|*.csproj|VB project files(*.vbproj)|*.vbproj|All files (*.*)|*.*";
			dialog.FilterIndex = 0;
			dialog.ValidateNames = true;
			dialog.Title = "Select project file";
			dialog.Multiselect = false;

			if( dialog.ShowDialog() == DialogResult.OK )
			{
				string fileName = dialog.FileName;
				// This rebuilds the product rows from the file; the path is stored only if at
				// least one listed assembly is referenced.
				bool hasXceedReference = this.LoadProductsFromProject( fileName );

				if( hasXceedReference )
				{
					this.txtProjectFileName.Text = fileName;
					this.UpdateConvertBtnState();
				}
				else
				{
					MessageBox.Show( "Project '" + fileName + "' does not contain any xceed component that need to be updated.",
									 "Validation error",
									 MessageBoxButtons.OK,
									 MessageBoxIcon.Error );
				}
			}
		}

		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			// While a run is active, nothing is closed: if the converter exists, its Abort is
			// called; otherwise the click does nothing.
			if( m_processing )
			{
				if( m_resXFileConverter != null )
				{
					m_resXFileConverter.Abort();
					return;
				}
			}
			else
			{
				this.Close();
			}
		}

		private void btnConvert_Click(object sender, System.EventArgs e)
		{
			if( ! this.ValidateContent() )
				return;

			// The caption is saved because the Quit button shows "&Abort" for the duration of the
			// run and must get its old text back in finally.
			string quitButtonText = this.btnQuit.Text;
			m_processing = true;

			this.chkBackup.Enabled			 = false;
			this.btnConvert.Enabled          = false;
			this.btnSimulate.Enabled		 = false;
			this.txtProjectFileName.Enabled	 = false;
			this.btnProjectFileName.Enabled  = false;
			this.pnlNewVersion.Enabled	     = false;
			this.pnlChkbox.Enabled           = false;
			this.btnQuit.Text				 = "&Abort";

			// Forces the disabled state to paint before the call below blocks the UI thread.
			this.Refresh();

			try
			{
				// Passing false performs the real update; btnSimulate_Click runs the same sequence
				// with true.
				this.ConvertResXFilesFromProject( this.txtProjectFileName.Text, false );
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, "Error during conversion.", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			finally
			{
				m_processing = false;
				this.btnQuit.Text			     = quitButtonText;
				this.txtProjectFileName.Enabled	 = true;
				this.btnProjectFileName.Enabled  = true;
				this.pnlNewVersion.Enabled		 = true;
				this.pnlChkbox.Enabled			 = true;
				this.chkBackup.Enabled			 = true;
				// The Update and Simulate buttons are not simply re-enabled; they are recomputed
				// from the checkboxes and the backup box.
				this.UpdateConvertBtnState();
			}
		}

		/// <summary>
		/// Same flow as btnConvert_Click, but the converter gets simulate = true. Because of the
		/// rule in UpdateConvertBtnState, this is also available when the backup box is unchecked.
		/// </summary>
		private void btnSimulate_Click(object sender, System.EventArgs e)
		{
			if( ! ValidateContent() )
				return;

			string quitButtonText = btnQuit.Text;
			m_processing = true;

			this.chkBackup.Enabled			 = false;
			this.btnConvert.Enabled          = false;
			this.btnSimulate.Enabled		 = false;
			this.txtProjectFileName.Enabled	 = false;
			this.btnProjectFileName.Enabled  = false;
			this.pnlNewVersion.Enabled	     = false;
			this.pnlChkbox.Enabled           = false;
			this.btnQuit.Text				 = "&Abort";

			this.Refresh();

			try
			{
				this.ConvertResXFilesFromProject( this.txtProjectFileName.Text, true );
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, "Error during conversion.", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			finally
			{
				m_processing = false;
				this.btnQuit.Text			     = quitButtonText;
				this.txtProjectFileName.Enabled	 = true;
				this.btnProjectFileName.Enabled  = true;
				this.pnlNewVersion.Enabled	     = true;
				this.pnlChkbox.Enabled           = true;
				this.chkBackup.Enabled			 = true;
				this.UpdateConvertBtnState();
			}
		}

		private void chkBackup_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateConvertBtnState();
		}

		public void ResXFileConverter_StatusChanged( object sender, StatusChangedEventArgs e )
		{
			int lastIndex;

			// NewStatus adds a new line. Otherwise the last line is rewritten in place, which lets
			// progress text grow on one line.
			if( e.NewStatus )
			{
				lastIndex = this.txtConversionStatus.Text.Length;
				this.txtConversionStatus.AppendText( Environment.NewLine );      
				this.txtConversionStatus.AppendText( e.Status );
				// Skips the newline, so the caret lands at the start of the line just added.
				this.txtConversionStatus.SelectionStart = lastIndex + Environment.NewLine.Length;
				this.txtConversionStatus.SelectionLength = 0;
				this.txtConversionStatus.ScrollToCaret();
			}
			else
			{
				string content = this.txtConversionStatus.Text;
				// Each new status is appended after a newline, so after the first new status a
				// newline is always found here.
				int lastNLIndex = content.LastIndexOf( Environment.NewLine );
				
				if( lastNLIndex == - 1 )
					lastNLIndex = 0;

				// Updates the last line in place. If the new status extends it, only the tail is
				// appended; otherwise the last line is replaced. Example: content "ab\r\nxyz"
				// gives lastNLIndex 2 and startIndex 7-2-2 = 3 (the newline's length is 2 here), the
				// length of "xyz", so a status "xyz12" appends "12".
				if( e.Status.StartsWith( content.Substring( lastNLIndex + Environment.NewLine.Length ) ) )
				{
					int startIndex = content.Length - lastNLIndex - Environment.NewLine.Length;
					this.txtConversionStatus.AppendText( e.Status.Substring( startIndex ) );
				}
				else
				{
					this.txtConversionStatus.Text = content.Substring( 0, lastNLIndex + Environment.NewLine.Length ) + e.Status;
				}

				this.txtConversionStatus.SelectionStart = lastNLIndex + Environment.NewLine.Length;
				this.txtConversionStatus.SelectionLength = 0;
				this.txtConversionStatus.ScrollToCaret();
			}
			// The converter runs in its own domain, whose DoEvents does not reach this window:
			// pumps it here, so Abort, repaint and the timers work during the run.
			Application.DoEvents();
		}

		private bool ValidateContent()
		{
			TextBox	txtNewVersion;
			string  txtNewVersionValue;
			int     productIndex;
			
			// The path box is read-only and filled only by the Browse handler, so empty means no
			// accepted project yet.
			if( txtProjectFileName.Text == string.Empty )
			{
				MessageBox.Show( "A project file must be entered.", "Required field", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			// Every child of pnlNewVersion is a TextBox created in LoadProductsFromProject. The
			// first failing check focuses that box and stops, so the user sees one error at a
			// time.
			foreach( TextBox newVersionCtrl in this.pnlNewVersion.Controls )
			{
				txtNewVersion      = newVersionCtrl;
				txtNewVersionValue = txtNewVersion.Text;

				// Rows whose Include box is unchecked are not converted, so they are not validated.
				if( ! ((CheckBox)this.pnlChkbox.Controls[this.pnlNewVersion.Controls.IndexOf( newVersionCtrl )]).Checked )
					continue;

				if( txtNewVersionValue.Trim() == string.Empty )
				{
					MessageBox.Show( "A version must be entered.",
									 "Required field",
									 MessageBoxButtons.OK,
									 MessageBoxIcon.Error  );
					txtNewVersion.Focus();
					return false;
				}

				if( ! this.VersionIsValid( txtNewVersionValue ) )
				{
					txtNewVersion.Focus();
					return false;
				}

				// The Tag holds the index into Products that was stored when the row was created.
				productIndex = (int)txtNewVersion.Tag;
				
				// To validate, we only use the first DLL. If people do not use version 
				// numbering consistency, then it is their problem if validation fails.
				if( ! this.VersionIsInstalled( Products[productIndex].Assemblies[0], txtNewVersionValue ) )
				{
					MessageBox.Show( "Version '" + txtNewVersionValue +
									 "' of '" + Products[productIndex].Description + 
									 "' is not installed.",
									 "Validation error",
									 MessageBoxButtons.OK,
									 MessageBoxIcon.Error);
					
					txtNewVersion.Focus();
					return false;
				}
			}

			return true;
		}

		private bool LoadProductsFromProject( string projectFileName )
		{
			XmlDocument xDoc    = new XmlDocument();
			XmlNode     xRefs   = null;

			// With no resolver, loading the project does not fetch external DTDs or entities.
			xDoc.XmlResolver = null;

			this.txtConversionStatus.Clear();
			this.pnlProduct.Controls.Clear();
			this.pnlNewVersion.Controls.Clear();
			this.pnlChkbox.Controls.Clear();
			// The row panels are anchored top and bottom, so their height follows the rows added.
			// Both heights are reduced by that amount before the rows are rebuilt below.
			this.Height -= this.pnlProduct.Height;
			this.pnlProducts.Height -= this.pnlProduct.Height;

			try
			{			
				string vsProjectDir = Path.GetDirectoryName( projectFileName );

				xDoc.Load( projectFileName );
				// The root element must be the only top-level node; a file with an XML declaration
				// or a top-level comment has more than one child and is rejected.
				if( xDoc.ChildNodes.Count != 1 )
				{
					throw new Exception( "Invalid project file format : '" + projectFileName + "'" );
				}

				XmlNode xVSProject = xDoc.ChildNodes[0];
				if( ! xVSProject.Name.ToUpper().Equals("VISUALSTUDIOPROJECT") )
				{
					throw new Exception( "Invalid project file format : '" + projectFileName + "'" );
				}
				if( xVSProject != null )
				{
					XmlNode referencesNode = null;
					// The expected layout is VisualStudioProject, one child element under it, then
					// Build, then References; if any level is missing, xRefs stays null and no
					// rows are made.
					if( xVSProject.ChildNodes.Count == 1 )
					{
						XmlNode build = ResXFileConverter.GetXmlNode(xVSProject.ChildNodes[0].ChildNodes,"BUILD");
						if( build != null )
						{
							referencesNode = ResXFileConverter.GetXmlNode(build.ChildNodes,"REFERENCES");
						}
					}
					if( referencesNode != null )
					{
						xRefs = referencesNode;
					}
				}				
                
				if( xRefs != null )
				{
					XmlAttribute att;
					int i;
					bool found;
					int refIndex;

					foreach( XmlNode refNode in xRefs.ChildNodes )
					{
						// Element and attribute names are compared in upper case, so their case in
						// the file does not matter.
						if( refNode.Name.ToUpper() != "REFERENCE" || refNode.Attributes == null )
							continue;

						att = ResXFileConverter.GetXmlAttribute( refNode.Attributes, "ASSEMBLYNAME" );
						if( att != null )
						{
							i = 0;
							found = false;
							for( i = 0; i < Products.Length; i++ )
							{
								// The search stops at the first product containing the reference,
								// so i is that product's index. If no product matches, found stays
								// false and i equals Products.Length, which is never used.
								refIndex = Array.IndexOf( Products[i].Assemblies, att.Value );
								if( refIndex != -1 )
								{
									found = true;
									break;
								}
							}

							if( found )
							{
								bool alreadyAdded = false;

								// Several references can belong to one product (for example, two
								// of its assemblies), but each product gets only one row.
								foreach( TextBox newVersion in this.pnlNewVersion.Controls )
								{
									if( (int)newVersion.Tag == i )
									{
										alreadyAdded = true;
										break;
									}
								}
						
								if( ! alreadyAdded )
								{
									// Create textbox with last version
									TextBox newTxt = new TextBox();
									newTxt.Tag = i;
									// GetLastVersion runs in another AppDomain; if it throws, the
									// catch below reports it and no further rows are built.
									newTxt.Text =  GetLastVersion( Products[i].Assemblies[0] );
									newTxt.Parent = pnlNewVersion;
									newTxt.Width = 80;
									newTxt.Height = newTxt.PreferredHeight;
									// Each new row is placed 2 pixels below the current bottom of
									// the panel. The panel then grows by the same amount through
									// the height changes below.
									newTxt.Location = new Point( 0, pnlNewVersion.Height + 2 );
									newTxt.Visible = true; 

									// Create checkbox
									CheckBox newChk = new CheckBox();
									newChk.Tag = i;
									newChk.Checked = true;
									newChk.Parent = pnlChkbox;
									newChk.Width = 16;
									newChk.Height = newTxt.Height;
									newChk.Location = newTxt.Location;
									newChk.Visible = true;
									newChk.CheckStateChanged +=  new EventHandler(this.ChkUpdate_CheckStateChanged);

									// Create product title label
									Label newTitle = new Label();
									newTitle.Text = Products[i].Description;
									newTitle.Parent = pnlProduct;
									newTitle.Width = pnlProduct.Width;
									newTitle.Height = newTxt.Height;
									newTitle.Location = newTxt.Location;
									newTitle.Top += 2;
									newTitle.Visible = true;

									// Growth for this row. For example, if the panel is 5 high and
									// PreferredHeight is 21, the box sits at 7 with Bottom 28, and
									// both heights grow by 28 - 5 + 2 = 25. Through anchoring, the
									// panel becomes 30 high, so the next row lands at 32.
									this.Height += (newTxt.Bottom - pnlNewVersion.Height + 2);
									this.pnlProducts.Height += (newTxt.Bottom - pnlNewVersion.Height + 2);
								}
							}
						}
					}
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, "Error reading project file", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}

			// The result is the number of rows built. It is false when the file has no matching
			// reference or an error stopped parsing before any row was made.
			return this.pnlProduct.Controls.Count != 0;
		}

        private string GetLastVersion( string assemblyName )
		{
			// The display name has no Version part, so the loader receives only the name, culture
			// and public key token.
			string assemblyFullName = assemblyName + ", Culture=neutral, PublicKeyToken=ba83ff368b7563c6";

			// The assembly is loaded in a separate domain so the domain can be unloaded
			// afterwards; an assembly loaded into this process's default domain could not be
			// unloaded.
			AppDomain testDomain = AppDomain.CreateDomain( "XceedTempDomain" );
			AssemblyLoader loader = null;

			try
			{
                loader = testDomain.CreateInstance( 
							Assembly.GetAssembly(typeof(AssemblyLoader)).FullName,
							typeof(AssemblyLoader).FullName ).Unwrap() as AssemblyLoader;

				return loader.GetLastVersion( assemblyFullName );
			}
			finally
			{
				loader = null;	
				// Unload runs in finally, so the temporary domain is removed even when the loader
				// throws; the exception still reaches the caller.
				AppDomain.Unload( testDomain );
			}
		}

		private bool VersionIsInstalled( string assemblyName, string version )
		{
			string assemblyFullName = assemblyName + ", Version=" + version + ", Culture=neutral, PublicKeyToken=ba83ff368b7563c6";

			AppDomain testDomain = AppDomain.CreateDomain( "XceedTempDomain" );
			AssemblyLoader loader = null;

			try
			{
				loader = testDomain.CreateInstance( 
							Assembly.GetAssembly(typeof(AssemblyLoader)).FullName,
							typeof(AssemblyLoader).FullName ).Unwrap() as AssemblyLoader;

				return loader.VersionIsInstalled( assemblyFullName );
			}
			finally
			{
				loader = null;	
				AppDomain.Unload( testDomain );
			}
		}
		
        private void ConvertResXFilesFromProject( string projectFileName, bool simulate )
		{
			this.txtConversionStatus.Clear();

			// Indexes run in parallel over pnlChkbox and pnlNewVersion, so row i's checkbox
			// decides whether row i's version is used.
			int numControls = this.pnlNewVersion.Controls.Count;
			ProductInfo[] products = new ProductInfo[numControls];
			int numProducts = 0;

			for( int index = 0; index < numControls; index++ )
			{
				if( ((CheckBox)this.pnlChkbox.Controls[index]).Checked )
				{
					products[numProducts] = new ProductInfo( Products[(int)this.pnlNewVersion.Controls[index].Tag] );
					products[numProducts].Version = this.pnlNewVersion.Controls[index].Text;

					numProducts++;
				}
			}

			// Unchecked rows leave unused slots at the end. For example, with 3 rows and 2
			// checked, the array of 3 is cut to its first 2 entries.
			if( numProducts != numControls )
			{
				ProductInfo[] trimProducts = new ProductInfo[numProducts];

				Array.Copy( products, 0, trimProducts, 0, numProducts );
				products = trimProducts;
			}

			AppDomain testDomain = AppDomain.CreateDomain( "XceedResXDomain" );
			try
			{
				// Stored in the field so btnQuit_Click can reach the converter while the call
				// below is running.
				m_resXFileConverter = testDomain.CreateInstance( 
										Assembly.GetAssembly(typeof(ResXFileConverter)).FullName,
										typeof(ResXFileConverter).FullName ).Unwrap() as ResXFileConverter;
				m_resXFileConverter.StatusChanged += new StatusChangedEventHandler(ResXFileConverter_StatusChanged);
				// The cross-domain call blocks this thread until the run ends. Status events come
				// back through the handler above while it runs.
				m_resXFileConverter.ConvertResXFileFromProject( projectFileName, products, simulate );
			}
			finally
			{
				if( m_resXFileConverter != null )
				{
					// The handler is removed and the field cleared before the domain is unloaded,
					// so Quit cannot call into an unloaded domain.
					m_resXFileConverter.StatusChanged -= new StatusChangedEventHandler(ResXFileConverter_StatusChanged);
					m_resXFileConverter = null;
				}
				
				AppDomain.Unload( testDomain );
			}
		}

		private bool VersionIsValid( string version )
		{
			string errorMessage = string.Empty;

			try
			{
				System.Version v = new System.Version( version );
				if( v.Build == -1 || v.Major == -1 || v.Minor == -1 || v.Revision == -1 )
				{
					errorMessage = "All parts of the version must be specified.";
				}
			}
			catch( Exception ex )
			{
				// The Version constructor throws on a malformed or out-of-range string; its
				// message is shown to the user.
				errorMessage = ex.Message;
			}

			if( errorMessage == string.Empty )
				return true;

			// show error;
			MessageBox.Show( "Invalid DLL version : " + errorMessage + "\n\nHere is an example of what it should look like : 2.1.100.0",
							 "Validation error",
							 MessageBoxButtons.OK,
							 MessageBoxIcon.Error  );
			return false;
		}

		private void UpdateConvertBtnState()
		{
			bool enableConvertBtn = false;

			foreach( CheckBox cb in this.pnlChkbox.Controls)
			{
				// Simulate needs at least one checked row; with no rows at all, both buttons stay
				// disabled.
				enableConvertBtn = enableConvertBtn || cb.Checked;
			}

			this.btnSimulate.Enabled = enableConvertBtn;

			// Update additionally requires the backup checkbox to be checked.
			enableConvertBtn = enableConvertBtn && this.chkBackup.Checked;

			this.btnConvert.Enabled = enableConvertBtn;
		}

		private void ChkUpdate_CheckStateChanged(object sender, System.EventArgs e)
		{
			CheckBox thisCB = sender as CheckBox;
			// The checkbox's position in pnlChkbox is its row number, and that number is used to
			// find the matching title and version box.
			int index = thisCB.Parent.Controls.IndexOf( thisCB );

			if( thisCB.Checked )
			{
				this.pnlProduct.Controls[index].Enabled = true;
				this.pnlNewVersion.Controls[index].Enabled = true;
			}
			else
			{
				this.pnlProduct.Controls[index].Enabled = false;
				this.pnlNewVersion.Controls[index].Enabled = false;
			}

			this.UpdateConvertBtnState();
		}
	}
}
