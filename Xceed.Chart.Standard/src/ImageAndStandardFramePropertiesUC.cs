/*
 * Hosts an editor for one frame, either an image frame or a standard frame, with a property grid
 * beside a preview. UpdateFromObject clones the incoming frame into the preview's background, sets
 * the frame type, and binds the grid to that clone, so grid edits change the preview's copy and
 * not the caller's object. Each grid change redraws the preview. UpdateObject returns a further
 * clone of whichever frame the frame type selects. The preview's device is assigned in the
 * constructor and initialized on Load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Standard
{
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	public class ImageAndStandardFramePropertiesUC: UserControlBase
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox1;
		public Preview m_Preview;
		private System.Windows.Forms.PropertyGrid PropertyGrid;
		private System.ComponentModel.Container components = null;

		public ImageAndStandardFramePropertiesUC()
		{
			InitializeComponent();
			// The device must be set here, before InitDevice runs in the Load handler.
			m_Preview.SetDevice( new PreviewSceneGDI() );

		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
				// The preview is disposed explicitly, alongside the designer container.
				m_Preview.Dispose();
			}

			base.Dispose( disposing );
		}

		public override string GetCaption()
		{
			// The caption follows the frame type currently loaded; no frame gives an empty
			// caption.
			switch ( m_Preview.m_Background.m_FrameType )
			{
				case FrameType.ftImageFrame:
					return "Image Frame Editor";			
				case FrameType.ftStandardFrame:
					return "Standard Frame Editor";			
				default:
					return "";
			}
		}

		/// <summary>
		/// The loaded frame is returned as a clone; with no frame, as after a null input, the
		/// result is null.
		/// </summary>
		public override void UpdateObject( ref object obj )
		{
			if ( m_Preview.m_Background.m_FrameType == FrameType.ftImageFrame )
				obj = m_Preview.m_Background.m_ImageFrame.Clone();
			else if ( m_Preview.m_Background.m_FrameType == FrameType.ftStandardFrame )
                obj = m_Preview.m_Background.m_StandardFrame.Clone();
			else
				obj = null;
		}


		public override void UpdateFromObject( object obj )
		{
			// A null input clears both frames and unbinds the grid, so UpdateObject later returns
			// null.
			if ( obj == null )
			{
				m_Preview.m_Background.m_FrameType = FrameType.ftNoFrame;
				m_Preview.m_Background.m_StandardFrame = null;
				m_Preview.m_Background.m_ImageFrame = null;
				PropertyGrid.SelectedObject = null;
			}
			else if ( obj is StandardFrame )
			{
				// The grid edits this clone rather than obj itself.
				StandardFrame frame = (StandardFrame)((StandardFrame)obj).Clone();
				m_Preview.m_Background.m_StandardFrame = frame;
				m_Preview.m_Background.m_FrameType = FrameType.ftStandardFrame;
				PropertyGrid.SelectedObject = frame;
			}
			else if ( obj is ImageFrame )
			{
				ImageFrame frame = (ImageFrame)((ImageFrame)obj).Clone();
				m_Preview.m_Background.m_ImageFrame = frame;
				m_Preview.m_Background.m_FrameType = FrameType.ftImageFrame;
				PropertyGrid.SelectedObject = frame;
			}
			
			// Runs on every path, including the null path.
			m_Preview.RefreshPreview();
		}

		/// <summary>
		/// Designer layout: the panel holding the preview docks to the right at 199 pixels wide,
		/// and the grid fills the remaining space.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_Preview = new Xceed.Chart.GraphicsCore.Preview();
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(274, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(199, 376);
			this.panel1.TabIndex = 16;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m_Preview);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(184, 186);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Preview";
			// 
			// m_Preview
			// 
			this.m_Preview.Location = new System.Drawing.Point(9, 17);
			this.m_Preview.Name = "m_Preview";
			this.m_Preview.Size = new System.Drawing.Size(165, 153);
			this.m_Preview.TabIndex = 9;
			this.m_Preview.TabStop = false;
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.CommandsVisibleIfAvailable = true;
			this.PropertyGrid.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropertyGrid.LargeButtons = false;
			this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.Size = new System.Drawing.Size(274, 376);
			this.PropertyGrid.TabIndex = 17;
			this.PropertyGrid.Text = "PropertyGrid";
			this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.PropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PropertyGrid_PropertyValueChanged);
			// 
			// ImageAndStandardFramePropertiesUC
			// 
			this.Controls.Add(this.PropertyGrid);
			this.Controls.Add(this.panel1);
			this.Name = "ImageAndStandardFramePropertiesUC";
			this.Size = new System.Drawing.Size(473, 376);
			this.Load += new System.EventHandler(this.ImageAndStandardFramePropertiesUC_Load);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Every property change in the grid redraws the preview from the edited clone.
		/// </summary>
		private void PropertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			m_Preview.RefreshPreview();
		}

		private void ImageAndStandardFramePropertiesUC_Load(object sender, System.EventArgs e)
		{
			m_Preview.InitDevice();
		}
	
	}
}
