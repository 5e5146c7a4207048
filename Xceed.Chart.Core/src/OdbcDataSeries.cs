using System;
using Xceed.Chart.Utilities;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OleDb;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;

#pragma warning disable 1684, 0612

namespace Xceed.Chart.Core
{
	/// <summary>
	/// DataSeriesSubsetUserControl is a subclass of UserControlBase and allows
	/// to display the UI related to the DataSeriesSubset class.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class DataSeriesSubsetUserControl : Xceed.Chart.Utilities.UserControlBase
	{
		protected DataSeriesSubset		m_Subset;
		private System.Windows.Forms.ListBox			IndexRangeList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox To;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox From;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox Index;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ToolBar IndexToolBar;
		private System.Windows.Forms.ImageList ImageList;
		private System.Windows.Forms.ToolBar RangeToolBar;
		private System.Windows.Forms.ToolBarButton AddIndexToolBarButton;
		private System.Windows.Forms.ToolBarButton AddRangeToolBarButton;
		private System.Windows.Forms.ToolBarButton RemoveIndexToolBarButton;
		private System.Windows.Forms.ToolBarButton RemoveRangeToolBarButton;
		private System.ComponentModel.IContainer components;

		public override void UpdateObject(ref object obj)
		{
			if(obj == null)
				return;
			((DataSeriesSubset)obj).FromSubset(m_Subset);
		}

		public override void UpdateFromObject(object obj)
		{
			IndexRangeList.Items.Clear();
			if(obj == null)
				return;
			m_Subset.FromSubset(((DataSeriesSubset)obj));
			UpdateRangeList();
		}

		public DataSeriesSubsetUserControl()
		{
			// This call is required by the Windows.Forms Designer
			InitializeComponent();
			m_Subset = new DataSeriesSubset();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// This method is required for Windows.Forms Designer support - 
		/// do not modify the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{
			#if !XL10_DESIGN
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataSeriesSubsetUserControl));
			this.IndexRangeList = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.To = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.From = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.Index = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.IndexToolBar = new System.Windows.Forms.ToolBar();
			this.ImageList = new System.Windows.Forms.ImageList(this.components);
			this.RangeToolBar = new System.Windows.Forms.ToolBar();
			this.RemoveIndexToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.AddIndexToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.RemoveRangeToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.AddRangeToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// IndexRangeList
			// 
			this.IndexRangeList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.IndexRangeList.Location = new System.Drawing.Point(232, 31);
			this.IndexRangeList.Name = "IndexRangeList";
			this.IndexRangeList.Size = new System.Drawing.Size(127, 160);
			this.IndexRangeList.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(232, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(125, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Index Ranges:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(114, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(27, 16);
			this.label3.TabIndex = 16;
			this.label3.Text = "To:";
			// 
			// To
			// 
			this.To.Location = new System.Drawing.Point(142, 18);
			this.To.Name = "To";
			this.To.Size = new System.Drawing.Size(56, 20);
			this.To.TabIndex = 15;
			this.To.Text = "1";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(11, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(34, 16);
			this.label2.TabIndex = 14;
			this.label2.Text = "From:";
			// 
			// From
			// 
			this.From.Location = new System.Drawing.Point(49, 18);
			this.From.Name = "From";
			this.From.Size = new System.Drawing.Size(56, 20);
			this.From.TabIndex = 13;
			this.From.Text = "0";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(11, 22);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(36, 16);
			this.label4.TabIndex = 12;
			this.label4.Text = "Index:";
			// 
			// Index
			// 
			this.Index.Location = new System.Drawing.Point(50, 18);
			this.Index.Name = "Index";
			this.Index.Size = new System.Drawing.Size(56, 20);
			this.Index.TabIndex = 10;
			this.Index.Text = "0";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {this.IndexToolBar,
																					this.label4,
																					this.Index});
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(9, 9);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(212, 86);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Single Index";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {this.RangeToolBar,
																					this.label3,
																					this.To,
																					this.label2,
																					this.From});
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(10, 102);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(212, 86);
			this.groupBox2.TabIndex = 21;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Range of Indexes";
			// 
			// IndexToolBar
			// 
			this.IndexToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.IndexToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {this.AddIndexToolBarButton,
																							this.RemoveIndexToolBarButton});
			this.IndexToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.IndexToolBar.DropDownArrows = true;
			this.IndexToolBar.ImageList = this.ImageList;
			this.IndexToolBar.Location = new System.Drawing.Point(3, 58);
			this.IndexToolBar.Name = "IndexToolBar";
			this.IndexToolBar.ShowToolTips = true;
			this.IndexToolBar.Size = new System.Drawing.Size(206, 25);
			this.IndexToolBar.TabIndex = 19;
			this.IndexToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.IndexToolBar_ButtonClick);
			// 
			// ImageList
			// 
			this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList.ImageStream")));
			this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// RangeToolBar
			// 
			this.RangeToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.RangeToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {this.AddRangeToolBarButton,
																							this.RemoveRangeToolBarButton});
			this.RangeToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.RangeToolBar.DropDownArrows = true;
			this.RangeToolBar.ImageList = this.ImageList;
			this.RangeToolBar.Location = new System.Drawing.Point(3, 58);
			this.RangeToolBar.Name = "RangeToolBar";
			this.RangeToolBar.ShowToolTips = true;
			this.RangeToolBar.Size = new System.Drawing.Size(206, 25);
			this.RangeToolBar.TabIndex = 20;
			this.RangeToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.RangeToolBar_ButtonClick);
			// 
			// RemoveIndexToolBarButton
			// 
			this.RemoveIndexToolBarButton.ImageIndex = 1;
			this.RemoveIndexToolBarButton.ToolTipText = "Remove the Index";
			// 
			// AddIndexToolBarButton
			// 
			this.AddIndexToolBarButton.ImageIndex = 0;
			this.AddIndexToolBarButton.ToolTipText = "Add the Index";
			// 
			// RemoveRangeToolBarButton
			// 
			this.RemoveRangeToolBarButton.ImageIndex = 1;
			this.RemoveRangeToolBarButton.ToolTipText = "Remove the Range of Indexes";
			// 
			// AddRangeToolBarButton
			// 
			this.AddRangeToolBarButton.ImageIndex = 0;
			this.AddRangeToolBarButton.ToolTipText = "Add the Rande of Indexes";
			// 
			// DataSeriesSubsetUserControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.groupBox2,
																		  this.groupBox1,
																		  this.label1,
																		  this.IndexRangeList});
			this.Name = "DataSeriesSubsetUserControl";
			this.Size = new System.Drawing.Size(369, 200);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

			#endif
		}
		#endregion



		private void UpdateRangeList()
		{
			IndexRangeList.Items.Clear();
			string s = "";
			for(int i=0;i<m_Subset.m_arrBegin.Count;i++)
			{
				if((int)m_Subset.m_arrBegin[i]==(int)m_Subset.m_arrEnd[i])
					s = ((int)m_Subset.m_arrBegin[i]).ToString();
				else
				{
					s = ((int)m_Subset.m_arrBegin[i]).ToString();
					s += "-";
					s += ((int)m_Subset.m_arrEnd[i]).ToString();
				}
				IndexRangeList.Items.Add(s);
			}
		}

		private void IndexToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			int i=0;
			if(e.Button == AddIndexToolBarButton)
			{
				try
				{
					i = int.Parse(Index.Text);
					m_Subset.AddIndex(i);
				}
				catch(Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message);
					return;
				}
			}
			else if(e.Button == RemoveIndexToolBarButton)
			{
				try
				{
					i = int.Parse(Index.Text);
					m_Subset.RemoveIndex(i);
				}
				catch(Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message);
					return;
				}
			}
			UpdateRangeList();
		}

		private void RangeToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			int iMin=0;
			int iMax=0;
			if(e.Button == AddRangeToolBarButton)
			{
				try
				{
					iMin = int.Parse(From.Text);
					iMax = int.Parse(To.Text);
					m_Subset.AddRange(iMin,iMax);
				}
				catch(Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message);
					return;
				}
			}
			else if(e.Button == RemoveRangeToolBarButton)
			{
				try
				{
					iMin = int.Parse(From.Text);
					iMax = int.Parse(To.Text);
					m_Subset.RemoveRange(iMin,iMax);
				}
				catch(Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message);
					return;
				}
			}
			UpdateRangeList();
		}
	}

	/// <remarks>
	/// The DataZoomTool class allows the user to zoom in or zoom out on a chart.
	/// </remarks>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Serializable]
	
	public class DataZoomTool : ChartMouseTool
	{
		#region Attributes
		
		// Default background values.
		protected FillEffect m_ZoomInFillEffect;
		protected LineProperties m_ZoomInBorder;
		protected FillEffect m_ZoomOutFillEffect;
		protected LineProperties m_ZoomOutBorder;

		protected float m_fMinHorzPageSize;
		protected float m_fMinVertPageSize;
		protected bool m_bZoomOutResetsAxes;

		#endregion

		// Constructor
		public DataZoomTool() : base()
		{
			m_ZoomInFillEffect = new FillEffect(Color.FromArgb(32,0,0,255));
			m_ZoomInBorder = new LineProperties();

			m_ZoomOutFillEffect = new FillEffect(Color.FromArgb(32,255,0,0));
			m_ZoomOutBorder = new LineProperties();
			
			m_bZoomOutResetsAxes = true;
			m_fMinHorzPageSize = 1;
			m_fMinVertPageSize = 1;
		}


		#region Properties

		/// <summary>
		/// The fill effect used to paint the selected area in the chart when the tool will zoom in
		/// </summary>
		[Category("Appearance"), Description("The fill effect used to paint the selected area in the chart when the tool will zoom in.")]
		public FillEffect ZoomInFillEffect
		{
			get{ return m_ZoomInFillEffect; }
			set{ m_ZoomInFillEffect = value; }
		}

		/// <summary>
		/// The border used to paint the selected area in the chart when the tool will zoom in
		/// </summary>
		[Category("Appearance"), Description("The border used to paint the selected area in the chart when the tool will zoom in.")]
		public LineProperties ZoomInBorder
		{
			get{ return m_ZoomInBorder; }
			set{ m_ZoomInBorder = value; }
		}

		/// <summary>
		/// The fill effect used to paint the selected area in the chart when the tool will zoom out
		/// </summary>
		[Category("Appearance"), Description("The fill effect used to paint the selected area in the chart when the tool will zoom out.")]
		public FillEffect ZoomOutFillEffect
		{
			get{ return m_ZoomOutFillEffect; }
			set{ m_ZoomOutFillEffect = value; }
		}

		/// <summary>
		/// The border used to paint the selected area in the chart when the tool will zoom out
		/// </summary>
		[Category("Appearance"), Description("The border used to paint the selected area in the chart when the tool will zoom out.")]
		public LineProperties ZoomOutBorder
		{
			get{ return m_ZoomOutBorder; }
			set{ m_ZoomOutBorder = value; }
		}

		/// <summary>
		/// When the user selects a zoom out rect and this property is true the axes will zoom out as much as possible.
		/// </summary>
		[Category("Axis Configuration"), DefaultValue(true), Description("When the user selects a zoom out rect and this property is true the axes will zoom out as much as possible.")]
		public bool ZoomOutResetsAxes
		{
			get{ return m_bZoomOutResetsAxes; }
			set{ m_bZoomOutResetsAxes = value; }
		}

		/// <summary>
		/// The minimum page size that the user can select for the horizontal axis
		/// </summary>
		[Category("Axis Configuration"), DefaultValue(1), Description("The minimum page size that the user can select for the horizontal axis.")]
		public float MinHorzPageSize
		{
			get{ return m_fMinHorzPageSize; }
			set{ m_fMinHorzPageSize = value; }
		}

		/// <summary>
		/// The minimum page size that the user can select for the vertical axis
		/// </summary>
		[Category("Axis Configuration"), DefaultValue(1), Description("The minimum page size that the user can select for the vertical axis.")]
		public float MinVertPageSize
		{
			get{ return m_fMinVertPageSize; }
			set{ m_fMinVertPageSize = value; }
		}

		#endregion

		#region IMouseTool

		public override void CancelOperation()
		{
			GraphicsDeviceBase deviceBase = GetDevice();

			if(!m_bProcessing || deviceBase == null)
				return;

			base.CancelOperation();

			deviceBase.Refresh();
		}

		#endregion

		#region EventHandlers

		/// <summary>
		///  Called when the drag operation on a chart begins.
		/// </summary>
		/// <param name="eventDescription">Describes the event.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void OnBeginDrag(ref EventDescription eventDescription)
		{
			if(!Init(ref eventDescription))
				return;

			if(!MapViewPointToModelPlane(ref eventDescription, ref m_StartPoint))
				return;

			base.OnBeginDrag(ref eventDescription);

			m_Device.m_RenderSurface.SetControlFlagsForOverlayDrawing();
		}		

		/// <summary>
		/// Called when the drag operation on a chart continues.
		/// </summary>
		/// <param name="eventDescription">Describes the event.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void OnDoDrag(ref EventDescription eventDescription)
		{
			if(!MapViewPointToModelPlane(ref eventDescription, ref m_CurrentPoint))
				return;

			eventDescription.m_Device.Invalidate();
		}		

		/// <summary>
		/// Called when the drag operation on a chart ends.
		 /// </summary>
		/// <param name="eventDescription">Describes the event.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void OnEndDrag(ref EventDescription eventDescription)
		{
			double dHorzStartValue=0;
			double dVertStartValue=0;
			double dHorzEndValue=0;
			double dVertEndValue=0;


			m_Device.m_RenderSurface.SetNormalControlFlags();

			MapPointToAxisValues(ref m_StartPoint, ref dHorzStartValue, ref dVertStartValue);
			MapPointToAxisValues(ref m_CurrentPoint, ref dHorzEndValue, ref dVertEndValue);

			if(IsZoomIn(dHorzStartValue, dVertStartValue, dHorzEndValue, dVertEndValue))
			{
				ZoomIn(dHorzStartValue, dVertStartValue, dHorzEndValue, dVertEndValue);
			}
			else
			{
				if(m_bZoomOutResetsAxes)
				{
					m_HorzAxis.Ruler.PagingMode = RulerPagingMode.None;
					m_VertAxis.Ruler.PagingMode = RulerPagingMode.None;
				}
				else
				{
					ZoomOut(dHorzStartValue, dVertStartValue, dHorzEndValue, dVertEndValue);
				}
			}

			eventDescription.m_Device.Refresh();

			base.OnEndDrag(ref eventDescription); 
		}		

		/// <summary>
		/// Renders the overlay graphics of the tool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Render(GraphicsDeviceBase device)
		{
			// Ensures that we are in a drag and drop operation...
			if(!m_bProcessing)
				return;

			Vector		vecCurStartAxisPoint = new Vector();
			Vector		vecCurEndAxisPoint = new Vector();

			Vector		vecDiagonal = new Vector();
			Vector		vecAlongAxis = new Vector();

			float		fAlongAxis;

			// Map the world points to the axis ruler.
			MapPointToAxisRuler(ref m_StartPoint, ref vecCurStartAxisPoint);
			MapPointToAxisRuler(ref m_CurrentPoint, ref vecCurEndAxisPoint);
			vecDiagonal.Subtract(ref vecCurEndAxisPoint, ref vecCurStartAxisPoint);
			Vector[] points = new Vector[4];

			m_Device.Project(m_Chart.View,ref vecCurStartAxisPoint, ref points[0]);
																																
			fAlongAxis = m_vecHorzAxis.DotProduct(ref vecDiagonal);
			vecAlongAxis.Multiply(ref m_vecHorzAxis, fAlongAxis);
			points[1] = vecCurStartAxisPoint;
			points[1].Add(ref vecCurStartAxisPoint, ref vecAlongAxis);
				
			m_Device.Project(m_Chart.View,ref points[1], ref points[1]);

			m_Device.Project(m_Chart.View,ref vecCurEndAxisPoint, ref points[2]);
																																
			fAlongAxis = m_vecVertAxis.DotProduct(ref vecDiagonal);
			vecAlongAxis.Multiply(ref m_vecVertAxis, fAlongAxis);
			points[3] = vecCurStartAxisPoint;
			points[3].Add(ref vecCurStartAxisPoint, ref vecAlongAxis);

			m_Device.Project(m_Chart.View,ref points[3], ref points[3]);

			double dHorzStartValue=0;
			double dVertStartValue=0;
			double dHorzEndValue=0;
			double dVertEndValue=0;


			MapPointToAxisValues(ref m_StartPoint, ref dHorzStartValue, ref dVertStartValue);
			MapPointToAxisValues(ref m_CurrentPoint, ref dHorzEndValue, ref dVertEndValue);

			if(IsZoomIn(dHorzStartValue, dVertStartValue, dHorzEndValue, dVertEndValue))
			{

				device.SelectionRenderer.Render(m_ZoomInFillEffect,m_ZoomInBorder,points);
			}
			else
			{
				device.SelectionRenderer.Render(m_ZoomOutFillEffect,m_ZoomOutBorder,points);
			}
		}		

		#endregion

		protected void ZoomOut(double dHorzStartValue, double dVertStartValue, double dHorzEndValue, double dVertEndValue)
		{
			double dHorzCurrentPageSize=Math.Abs(dHorzStartValue - dHorzEndValue);
			double dVertCurrentPageSize=Math.Abs(dVertStartValue - dVertEndValue);
			if(dHorzCurrentPageSize <= 0 || dVertCurrentPageSize <= 0 ||
				m_HorzAxis.Ruler.PagingMode != RulerPagingMode.FixedPageSize ||
				m_VertAxis.Ruler.PagingMode != RulerPagingMode.FixedPageSize ||
				m_HorzAxis.Ruler.PageSize == 0.0 ||
				m_VertAxis.Ruler.PageSize == 0.0)
			{
				m_HorzAxis.Ruler.PagingMode = RulerPagingMode.None;
				m_VertAxis.Ruler.PagingMode = RulerPagingMode.None;
				return;
			}

			// Calculate the new horz and vert page sizes.
			double dNewHorzPageSize=Math.Max(m_HorzAxis.Ruler.PageSize*(m_HorzAxis.Ruler.PageSize/dHorzCurrentPageSize), (double)m_fMinHorzPageSize);
			double dNewVertPageSize=Math.Max(m_VertAxis.Ruler.PageSize*(m_VertAxis.Ruler.PageSize/dVertCurrentPageSize), (double)m_fMinVertPageSize);

			double dHorzOffsetValue=Math.Abs(dNewHorzPageSize-dHorzCurrentPageSize)/2.0;
			double dVertOffsetValue=Math.Abs(dNewVertPageSize-dVertCurrentPageSize)/2.0;

			double dNewXAxisPageBeginValue = m_HorzAxis.m_AxisRuler.m_bInverted ? Math.Max(dHorzStartValue,dHorzEndValue) 
															                    : Math.Min(dHorzStartValue,dHorzEndValue) - dHorzOffsetValue;
			double dNewYAxisPageBeginValue = m_VertAxis.m_AxisRuler.m_bInverted ? Math.Max(dVertStartValue,dVertEndValue) 
																				: Math.Min(dVertStartValue,dVertEndValue) - dVertOffsetValue;

			m_HorzAxis.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
			m_HorzAxis.Ruler.PageSize = dNewHorzPageSize;
			m_HorzAxis.Ruler.CurrentPageBeginValue = dNewXAxisPageBeginValue;
			m_HorzAxis.Ruler.CurrentPageMode = RulerCurrentPageMode.BeginValue;

			m_VertAxis.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
			m_VertAxis.Ruler.PageSize = dNewVertPageSize;
			m_VertAxis.Ruler.CurrentPageBeginValue = dNewYAxisPageBeginValue;
			m_VertAxis.Ruler.CurrentPageMode = RulerCurrentPageMode.BeginValue;
		}

		protected void ZoomIn(double dHorzStartValue, double dVertStartValue, double dHorzEndValue, double dVertEndValue)
		{
			double dHorzCurrentPageSize=Math.Max( Math.Abs(dHorzStartValue - dHorzEndValue),(double) m_fMinHorzPageSize);
			double dVertCurrentPageSize=Math.Max( Math.Abs(dVertStartValue - dVertEndValue),(double) m_fMinVertPageSize);

			if(dHorzCurrentPageSize <= 0 || dVertCurrentPageSize <= 0)
				return;

			double dNewXAxisPageBeginValue = m_HorzAxis.m_AxisRuler.m_bInverted ? Math.Max(dHorzStartValue,dHorzEndValue)
																                : Math.Min(dHorzStartValue,dHorzEndValue);

			double dNewYAxisPageBeginValue = m_VertAxis.m_AxisRuler.m_bInverted ? Math.Max(dVertStartValue,dVertEndValue)
																                : Math.Min(dVertStartValue,dVertEndValue);

			m_HorzAxis.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
			m_HorzAxis.Ruler.PageSize = dHorzCurrentPageSize;
			m_HorzAxis.Ruler.CurrentPageBeginValue = dNewXAxisPageBeginValue;
			m_HorzAxis.Ruler.CurrentPageMode = RulerCurrentPageMode.BeginValue;

			m_VertAxis.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
			m_VertAxis.Ruler.PageSize = dVertCurrentPageSize;
			m_VertAxis.Ruler.CurrentPageBeginValue = dNewYAxisPageBeginValue;
			m_VertAxis.Ruler.CurrentPageMode = RulerCurrentPageMode.BeginValue;
		}

		protected bool IsZoomIn(double dHorzStartValue, double dVertStartValue, double dHorzEndValue, double dVertEndValue)
		{
			bool bZoomIn = true;

			if(m_HorzAxis.m_AxisRuler.m_bInverted)
			{
				bZoomIn = bZoomIn && dHorzStartValue>dHorzEndValue;
			}
			else
			{
				bZoomIn = bZoomIn && dHorzStartValue<dHorzEndValue;
			}

			if(m_VertAxis.m_AxisRuler.m_bInverted)
			{
				bZoomIn = bZoomIn && dVertStartValue<dVertEndValue;
			}
			else
			{
				bZoomIn = bZoomIn && dVertEndValue<dVertStartValue;
			}

			return bZoomIn;
		}
	}

}
