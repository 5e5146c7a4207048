/*
 * Shows a random point series on the first chart and lets the user page its left (primary Y) and
 * bottom (primary X) axes through two matching groups of combo boxes and scrollbars. On load the
 * series is filled and each group is set up from its axis ruler. Each handler writes its control's
 * value to the ruler of its own axis. It then calls one or both of that group's update methods,
 * which enable the inputs that match the chosen modes, set the index scrollbar's maximum, fill the
 * value labels and redraw the chart. The two groups share only m_Chart and the chart control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Axes.Ruler
{
	/// <summary>
	/// Demo panel that drives paging on the primary Y (left) and primary X (bottom) axes of the
	/// first chart.
	/// </summary>
	public class AxisPagingUC : ExampleBaseUC
	{
		/// <summary>
		/// The first chart of the control, set on load and used by every handler to reach the two
		/// axis rulers; it is null until AxisPagingUC_Load runs.
		/// </summary>
		private Xceed.Chart.Core.Chart		m_Chart;
		/// <summary>
		/// The single series added on load; both its Y and X values are filled with 10 random
		/// numbers.
		/// </summary>
		public PointSeries	m_Point;

		#region ANNOTATIONS
		/// <summary>
		/// The text is the sample's help description; the mode names it uses match the combo box
		/// items built in InitializeComponent.
		/// </summary>
		internal override String GetDescription()
		{
			return "Demonstrates the built-in paging functionality of the " +
				"component, which lets you show only a part of the chart.\r\n\r\n" +
				"\"Page mode\" combo box: Controls the paging mode of the respective axis. " +
				"The possible values are:\r\n" +
				"- None: Axis paging is disabled.\r\n" +
				"- Page count: The user specifies how many pages the axis should have with the " +
				"\"Page count\" scrollbar. The page size is automatically calculated.\r\n" +
				"- Page size: The user specifies the size of the pages with the " +
				"\"Page size\" scrollbar. The actual page count is determined automatically.\r\n\r\n" +
				"\"Current page mode\" combo box: Controls the currently displayed axis page. " +
				"Possible values are:\r\n" +
				"- Index: In this mode the user specifies the page index of the currently visible " +
				"page with the \"Current page index\" scroller.\r\n" +
				"- Value: In this mode the user specifies the value at which the currently " +
				"displayed axis should begin using the \"Current page value\" scroller.";
		}

		internal override void GetToolbarConfig( ToolbarConfig tbc )
		{
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox LPageMode;
		private System.Windows.Forms.ComboBox LCurPageMode;
		private System.Windows.Forms.HScrollBar LCurPageIndex;
		private System.Windows.Forms.HScrollBar LCurPageValue;
		private System.Windows.Forms.Label LPageCountLabel;
		private System.Windows.Forms.Label LPageSizeLabel;
		private System.Windows.Forms.Label LCurPageIndexLabel;
		private System.Windows.Forms.Label LCurPageValueLabel;

		private System.Windows.Forms.HScrollBar LPageSize;
		private System.Windows.Forms.HScrollBar LPageCount;
		private System.Windows.Forms.Label BCurPageValueLabel;
		private System.Windows.Forms.Label BCurPageIndexLabel;
		private System.Windows.Forms.Label BPageSizeLabel;
		private System.Windows.Forms.Label BPageCountLabel;
		private System.Windows.Forms.HScrollBar BCurPageIndex;
		private System.Windows.Forms.HScrollBar BCurPageValue;
		private System.Windows.Forms.HScrollBar BPageCount;
		private System.Windows.Forms.HScrollBar BPageSize;
		private System.Windows.Forms.ComboBox BCurPageMode;
		private System.Windows.Forms.ComboBox BPageMode;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		
		/// <summary>
		/// Holds designer components to release in Dispose; no components are added to it in
		/// InitializeComponent, so it stays null.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AxisPagingUC()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Releases the designer container only on an explicit dispose, then lets the base class
		/// release the child controls.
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

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.LCurPageValueLabel = new System.Windows.Forms.Label();
			this.LCurPageIndexLabel = new System.Windows.Forms.Label();
			this.LPageSizeLabel = new System.Windows.Forms.Label();
			this.LPageCountLabel = new System.Windows.Forms.Label();
			this.LCurPageIndex = new System.Windows.Forms.HScrollBar();
			this.LCurPageValue = new System.Windows.Forms.HScrollBar();
			this.LPageCount = new System.Windows.Forms.HScrollBar();
			this.LPageSize = new System.Windows.Forms.HScrollBar();
			this.LCurPageMode = new System.Windows.Forms.ComboBox();
			this.LPageMode = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.BCurPageValueLabel = new System.Windows.Forms.Label();
			this.BCurPageIndexLabel = new System.Windows.Forms.Label();
			this.BPageSizeLabel = new System.Windows.Forms.Label();
			this.BPageCountLabel = new System.Windows.Forms.Label();
			this.BCurPageIndex = new System.Windows.Forms.HScrollBar();
			this.BCurPageValue = new System.Windows.Forms.HScrollBar();
			this.BPageCount = new System.Windows.Forms.HScrollBar();
			this.BPageSize = new System.Windows.Forms.HScrollBar();
			this.BCurPageMode = new System.Windows.Forms.ComboBox();
			this.BPageMode = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.LCurPageValueLabel);
			this.groupBox1.Controls.Add(this.LCurPageIndexLabel);
			this.groupBox1.Controls.Add(this.LPageSizeLabel);
			this.groupBox1.Controls.Add(this.LPageCountLabel);
			this.groupBox1.Controls.Add(this.LCurPageIndex);
			this.groupBox1.Controls.Add(this.LCurPageValue);
			this.groupBox1.Controls.Add(this.LPageCount);
			this.groupBox1.Controls.Add(this.LPageSize);
			this.groupBox1.Controls.Add(this.LCurPageMode);
			this.groupBox1.Controls.Add(this.LPageMode);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(140, 285);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Left Axis";
			// 
			// LCurPageValueLabel
			// 
			this.LCurPageValueLabel.Location = new System.Drawing.Point(91, 256);
			this.LCurPageValueLabel.Name = "LCurPageValueLabel";
			this.LCurPageValueLabel.Size = new System.Drawing.Size(32, 16);
			this.LCurPageValueLabel.TabIndex = 16;
			this.LCurPageValueLabel.Text = "label7";
			// 
			// LCurPageIndexLabel
			// 
			this.LCurPageIndexLabel.Location = new System.Drawing.Point(91, 211);
			this.LCurPageIndexLabel.Name = "LCurPageIndexLabel";
			this.LCurPageIndexLabel.Size = new System.Drawing.Size(32, 16);
			this.LCurPageIndexLabel.TabIndex = 15;
			this.LCurPageIndexLabel.Text = "label7";
			// 
			// LPageSizeLabel
			// 
			this.LPageSizeLabel.Location = new System.Drawing.Point(91, 127);
			this.LPageSizeLabel.Name = "LPageSizeLabel";
			this.LPageSizeLabel.Size = new System.Drawing.Size(32, 16);
			this.LPageSizeLabel.TabIndex = 14;
			this.LPageSizeLabel.Text = "label7";
			// 
			// LPageCountLabel
			// 
			this.LPageCountLabel.Location = new System.Drawing.Point(91, 87);
			this.LPageCountLabel.Name = "LPageCountLabel";
			this.LPageCountLabel.Size = new System.Drawing.Size(32, 16);
			this.LPageCountLabel.TabIndex = 12;
			this.LPageCountLabel.Text = "label7";
			// 
			// LCurPageIndex
			// 
			this.LCurPageIndex.LargeChange = 1;
			this.LCurPageIndex.Location = new System.Drawing.Point(11, 211);
			this.LCurPageIndex.Name = "LCurPageIndex";
			this.LCurPageIndex.Size = new System.Drawing.Size(72, 16);
			this.LCurPageIndex.TabIndex = 11;
			this.LCurPageIndex.Scroll += new System.Windows.Forms.ScrollEventHandler(this.LCurPageIndex_Scroll);
			// 
			// LCurPageValue
			// 
			this.LCurPageValue.LargeChange = 1;
			this.LCurPageValue.Location = new System.Drawing.Point(11, 256);
			this.LCurPageValue.Maximum = 200;
			this.LCurPageValue.Name = "LCurPageValue";
			this.LCurPageValue.Size = new System.Drawing.Size(72, 16);
			this.LCurPageValue.TabIndex = 10;
			this.LCurPageValue.Scroll += new System.Windows.Forms.ScrollEventHandler(this.LCurPageValue_Scroll);
			// 
			// LPageCount
			// 
			this.LPageCount.LargeChange = 1;
			this.LPageCount.Location = new System.Drawing.Point(11, 87);
			this.LPageCount.Maximum = 10;
			this.LPageCount.Minimum = 1;
			this.LPageCount.Name = "LPageCount";
			this.LPageCount.Size = new System.Drawing.Size(72, 16);
			this.LPageCount.TabIndex = 9;
			this.LPageCount.Value = 1;
			this.LPageCount.Scroll += new System.Windows.Forms.ScrollEventHandler(this.LPageCount_Scroll);
			// 
			// LPageSize
			// 
			this.LPageSize.LargeChange = 1;
			this.LPageSize.Location = new System.Drawing.Point(11, 127);
			this.LPageSize.Minimum = 1;
			this.LPageSize.Name = "LPageSize";
			this.LPageSize.Size = new System.Drawing.Size(72, 16);
			this.LPageSize.TabIndex = 8;
			this.LPageSize.Value = 1;
			this.LPageSize.Scroll += new System.Windows.Forms.ScrollEventHandler(this.LPageSize_Scroll);
			// 
			// LCurPageMode
			// 
			this.LCurPageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LCurPageMode.Items.AddRange(new object[] {
															  "Index",
															  "Value"});
			this.LCurPageMode.Location = new System.Drawing.Point(11, 167);
			this.LCurPageMode.Name = "LCurPageMode";
			this.LCurPageMode.Size = new System.Drawing.Size(112, 21);
			this.LCurPageMode.TabIndex = 7;
			this.LCurPageMode.SelectedIndexChanged += new System.EventHandler(this.LCurPageMode_SelectedIndexChanged);
			// 
			// LPageMode
			// 
			this.LPageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LPageMode.Items.AddRange(new object[] {
														   "None",
														   "Fixed Page Count",
														   "Fixed Page Size"});
			this.LPageMode.Location = new System.Drawing.Point(11, 38);
			this.LPageMode.Name = "LPageMode";
			this.LPageMode.Size = new System.Drawing.Size(112, 21);
			this.LPageMode.TabIndex = 6;
			this.LPageMode.SelectedIndexChanged += new System.EventHandler(this.LPageMode_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(11, 238);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 16);
			this.label6.TabIndex = 5;
			this.label6.Text = "Current Page Value:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(11, 194);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Current Page Index:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(11, 151);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Current Page Mode:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(11, 110);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Page Size:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(11, 69);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Page Count:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(11, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Page Mode:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.BCurPageValueLabel);
			this.groupBox2.Controls.Add(this.BCurPageIndexLabel);
			this.groupBox2.Controls.Add(this.BPageSizeLabel);
			this.groupBox2.Controls.Add(this.BPageCountLabel);
			this.groupBox2.Controls.Add(this.BCurPageIndex);
			this.groupBox2.Controls.Add(this.BCurPageValue);
			this.groupBox2.Controls.Add(this.BPageCount);
			this.groupBox2.Controls.Add(this.BPageSize);
			this.groupBox2.Controls.Add(this.BCurPageMode);
			this.groupBox2.Controls.Add(this.BPageMode);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Location = new System.Drawing.Point(9, 300);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(139, 285);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Bottom Axis";
			// 
			// BCurPageValueLabel
			// 
			this.BCurPageValueLabel.Location = new System.Drawing.Point(91, 256);
			this.BCurPageValueLabel.Name = "BCurPageValueLabel";
			this.BCurPageValueLabel.Size = new System.Drawing.Size(32, 16);
			this.BCurPageValueLabel.TabIndex = 32;
			this.BCurPageValueLabel.Text = "label7";
			// 
			// BCurPageIndexLabel
			// 
			this.BCurPageIndexLabel.Location = new System.Drawing.Point(91, 211);
			this.BCurPageIndexLabel.Name = "BCurPageIndexLabel";
			this.BCurPageIndexLabel.Size = new System.Drawing.Size(32, 16);
			this.BCurPageIndexLabel.TabIndex = 31;
			this.BCurPageIndexLabel.Text = "label7";
			// 
			// BPageSizeLabel
			// 
			this.BPageSizeLabel.Location = new System.Drawing.Point(91, 127);
			this.BPageSizeLabel.Name = "BPageSizeLabel";
			this.BPageSizeLabel.Size = new System.Drawing.Size(32, 16);
			this.BPageSizeLabel.TabIndex = 30;
			this.BPageSizeLabel.Text = "label7";
			// 
			// BPageCountLabel
			// 
			this.BPageCountLabel.Location = new System.Drawing.Point(91, 87);
			this.BPageCountLabel.Name = "BPageCountLabel";
			this.BPageCountLabel.Size = new System.Drawing.Size(32, 16);
			this.BPageCountLabel.TabIndex = 29;
			this.BPageCountLabel.Text = "label7";
			// 
			// BCurPageIndex
			// 
			this.BCurPageIndex.LargeChange = 1;
			this.BCurPageIndex.Location = new System.Drawing.Point(11, 211);
			this.BCurPageIndex.Name = "BCurPageIndex";
			this.BCurPageIndex.Size = new System.Drawing.Size(72, 16);
			this.BCurPageIndex.TabIndex = 28;
			this.BCurPageIndex.Scroll += new System.Windows.Forms.ScrollEventHandler(this.BCurPageIndex_Scroll);
			// 
			// BCurPageValue
			// 
			this.BCurPageValue.LargeChange = 1;
			this.BCurPageValue.Location = new System.Drawing.Point(11, 256);
			this.BCurPageValue.Maximum = 200;
			this.BCurPageValue.Name = "BCurPageValue";
			this.BCurPageValue.Size = new System.Drawing.Size(72, 16);
			this.BCurPageValue.TabIndex = 27;
			this.BCurPageValue.Scroll += new System.Windows.Forms.ScrollEventHandler(this.BCurPageValue_Scroll);
			// 
			// BPageCount
			// 
			this.BPageCount.LargeChange = 1;
			this.BPageCount.Location = new System.Drawing.Point(11, 87);
			this.BPageCount.Maximum = 10;
			this.BPageCount.Minimum = 1;
			this.BPageCount.Name = "BPageCount";
			this.BPageCount.Size = new System.Drawing.Size(72, 16);
			this.BPageCount.TabIndex = 26;
			this.BPageCount.Value = 1;
			this.BPageCount.Scroll += new System.Windows.Forms.ScrollEventHandler(this.BPageCount_Scroll);
			// 
			// BPageSize
			// 
			this.BPageSize.LargeChange = 1;
			this.BPageSize.Location = new System.Drawing.Point(11, 127);
			this.BPageSize.Minimum = 1;
			this.BPageSize.Name = "BPageSize";
			this.BPageSize.Size = new System.Drawing.Size(72, 16);
			this.BPageSize.TabIndex = 25;
			this.BPageSize.Value = 1;
			this.BPageSize.Scroll += new System.Windows.Forms.ScrollEventHandler(this.BPageSize_Scroll);
			// 
			// BCurPageMode
			// 
			this.BCurPageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BCurPageMode.Items.AddRange(new object[] {
															  "Index",
															  "Value"});
			this.BCurPageMode.Location = new System.Drawing.Point(11, 167);
			this.BCurPageMode.Name = "BCurPageMode";
			this.BCurPageMode.Size = new System.Drawing.Size(112, 21);
			this.BCurPageMode.TabIndex = 24;
			this.BCurPageMode.SelectedIndexChanged += new System.EventHandler(this.BCurPageMode_SelectedIndexChanged);
			// 
			// BPageMode
			// 
			this.BPageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BPageMode.Items.AddRange(new object[] {
														   "None",
														   "Fixed Page Count",
														   "Fixed Page Size"});
			this.BPageMode.Location = new System.Drawing.Point(11, 38);
			this.BPageMode.Name = "BPageMode";
			this.BPageMode.Size = new System.Drawing.Size(112, 21);
			this.BPageMode.TabIndex = 23;
			this.BPageMode.SelectedIndexChanged += new System.EventHandler(this.BPageMode_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(11, 238);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(112, 16);
			this.label11.TabIndex = 22;
			this.label11.Text = "Current Page Value:";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(11, 194);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(112, 16);
			this.label12.TabIndex = 21;
			this.label12.Text = "Current Page Index:";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(11, 151);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(112, 16);
			this.label13.TabIndex = 20;
			this.label13.Text = "Current Page Mode:";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(11, 110);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(112, 16);
			this.label14.TabIndex = 19;
			this.label14.Text = "Page Size:";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(11, 69);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(112, 16);
			this.label15.TabIndex = 18;
			this.label15.Text = "Page Count:";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(11, 18);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(112, 16);
			this.label16.TabIndex = 17;
			this.label16.Text = "Page Mode:";
			// 
			// AxisPagingUC
			// 
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "AxisPagingUC";
			this.Size = new System.Drawing.Size(158, 593);
			this.Load += new System.EventHandler(this.AxisPagingUC_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Builds the header, background and a random 10-point series, then puts both axes'
		/// controls into their starting state.
		/// </summary>
		private void AxisPagingUC_Load(object sender, System.EventArgs e)
		{
			// m_ChartControl is inherited from ExampleBaseUC and must already exist when Load
			// fires, since all chart setup goes through it.
			ChartLabel header = m_ChartControl.Labels.AddHeader( "Axis Paging" );
			header.TextProps.Backplane.Visible = false;
			header.TextProps.Shadow.Type = ShadowType.Solid;
			header.TextProps.FillEffect.Color = System.Drawing.Color.DarkGreen;
			header.TextProps.HorzAlign = HorzAlign.Left;
			header.TextProps.VertAlign = VertAlign.Top;
			header.HorizontalMargin = 2;
			header.VerticalMargin = 2;
			
			// Purely visual; the gradient runs diagonally from white to thistle behind the chart.
			m_ChartControl.Background.FillEffect.SetGradient( 
				GradientStyle.DiagonalUp, 
				GradientVariant.Variant4, 
				Color.White,
				Color.Thistle );

			// Only the first chart is used, so both axes driven by this panel belong to it.
			m_Chart = m_ChartControl.Charts[0];
			// The cast holds because Add is asked for SeriesType.Point.
			m_Point = (PointSeries)m_Chart.Series.Add( SeriesType.Point );
			// Without X values the points would be placed by index and the bottom axis would not
			// span -100..100.
			m_Point.UseXValues = true;
			// Both fills use the same count of 10, so each Y value has an X value to pair with.
			m_Point.Values.FillRandomRange( 10, -100, 100 );
			m_Point.XValues.FillRandomRange( 10, -100, 100 );
			// The X values are random numbers, so the bottom axis needs a numeric scale for page
			// sizes and begin values to be in data units.
			m_Chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
			
			// Setting SelectedIndex here raises SelectedIndexChanged, which writes the mode to the
			// ruler and refreshes the side controls, so the chart and series must already exist at
			// this point.
			LPageMode.SelectedIndex			= 0;
			// Like the page mode, this raises LCurPageMode_SelectedIndexChanged, which sends Index
			// mode to the left ruler.
			LCurPageMode.SelectedIndex		= 0;
			// The scrollbars are seeded from the ruler's own values so the panel starts in step
			// with the chart; the ruler values must lie within each scrollbar's Minimum and
			// Maximum or the assignment throws.
			LPageCount.Value				= m_Chart.Axis( StandardAxis.PrimaryY ).Ruler.PageCount;
			// The page size is truncated to int for the scrollbar, so a fractional ruler size such
			// as 12.7 shows as 12; LPageSize's Minimum of 1 means the ruler's size must be at
			// least 1.
			LPageSize.Value					= (int)m_Chart.Axis( StandardAxis.PrimaryY ).Ruler.PageSize;
			// The index scrollbar's Maximum was already set by the handlers raised above, so the
			// ruler's index must fit that range.
			LCurPageIndex.Value				= m_Chart.Axis( StandardAxis.PrimaryY ).Ruler.CurrentPageIndex;
			// The value scrollbars run 0..200 and stand for axis values -100..100, the range the
			// random data is filled with; the +100 here and the -100 in the handlers and labels
			// convert between the two, so both must change together.
			LCurPageValue.Value				= (int)m_Chart.Axis( StandardAxis.PrimaryY ).Ruler.CurrentPageBeginValue + 100;
			
			BPageMode.SelectedIndex			= 0;
			BCurPageMode.SelectedIndex		= 0;
			// The bottom group is seeded in the same order as the left one: modes first through
			// their handlers, then the scrollbars from the PrimaryX ruler.
			BPageCount.Value				= m_Chart.Axis( StandardAxis.PrimaryX ).Ruler.PageCount;
			BPageSize.Value					= (int)m_Chart.Axis( StandardAxis.PrimaryX ).Ruler.PageSize;
			BCurPageIndex.Value				= m_Chart.Axis( StandardAxis.PrimaryX ).Ruler.CurrentPageIndex;
			// An X begin value of -100 maps to scrollbar position 0 and 100 maps to 200.
			BCurPageValue.Value				= (int)m_Chart.Axis( StandardAxis.PrimaryX ).Ruler.CurrentPageBeginValue + 100;
		}

		/// <summary>
		/// Enables only the input that matches the chosen paging mode and shows the current
		/// scrollbar values; shared by the mode and size/count handlers.
		/// </summary>
		private void UpdateLPageModeControls()
		{
			// Index 1 is "Fixed Page Count" and index 2 is "Fixed Page Size", so at most one of
			// the two scrollbars is enabled and in "None" both are disabled.
			LPageCount.Enabled = ( LPageMode.SelectedIndex == 1 );
			LPageSize.Enabled  = ( LPageMode.SelectedIndex == 2 );
			LPageCountLabel.Text = LPageCount.Value.ToString();
			LPageSizeLabel.Text = LPageSize.Value.ToString();

			// Redraws the chart so a ruler value written just before this call by the handler
			// shows at once.
			m_ChartControl.Refresh();
		}

		private void UpdateLCurrentPageControls()
		{
			// With paging off there is no current page, so all current-page inputs are disabled
			// and their labels blanked.
			if( LPageMode.SelectedIndex == 0 )
			{
				LCurPageMode.Enabled = false;
				LCurPageIndex.Enabled = false;
				LCurPageValue.Enabled = false;
				// The index and value scrollbars keep their positions while blanked, so turning
				// paging back on shows the old values again.
				LCurPageIndexLabel.Text = "";
				LCurPageValueLabel.Text = "";
			}
			else
			{
				LCurPageMode.Enabled = true;
				// Only one of index or value drives the current page at a time, matching the
				// current page mode sent to the ruler.
				LCurPageIndex.Enabled = ( LCurPageMode.SelectedIndex == 0 );
				LCurPageValue.Enabled = ( LCurPageMode.SelectedIndex == 1 );

				switch( LPageMode.SelectedIndex )
				{
					case 1: //Page count
						// Page indexes are zero-based, so a count of 4 allows indexes 0 to 3.
						LCurPageIndex.Maximum = LPageCount.Value - 1;
						break;

					case 2: //Page size
					{
						// Pages over the 200-wide data range, rounded up; with a page size of 30
						// this gives 7 pages, so the highest index is 6 and shows the last page.
						// A page size of 1 gives 200 pages.
						int maxPages = (int)Math.Ceiling( 200.0 / LPageSize.Value );
						// Only the index scrollbar's Maximum is changed here; the value scrollbar
						// keeps its fixed 0..200 range whatever the page size.
						LCurPageIndex.Maximum = maxPages - 1;
						break;
					}
				}

				// Labels are refreshed from the scrollbars, not read back from the ruler, so they
				// show what the user last chose.
				LCurPageIndexLabel.Text = LCurPageIndex.Value.ToString();
				// A scrollbar position of 150 is shown as 50, the axis value it stands for.
				LCurPageValueLabel.Text = ( LCurPageValue.Value - 100 ).ToString();
			}

			// The refresh also runs in the disabled branch, so turning paging off redraws the
			// chart without pages.
			m_ChartControl.Refresh();
		}

		/// <summary>
		/// Same as the left-axis version but for the bottom axis controls.
		/// </summary>
		private void UpdateBPageModeControls()
		{
			// The bottom page count and page size scrollbars follow the same enabling rule as the
			// left ones: index 1 enables count, index 2 enables size.
			BPageCount.Enabled = ( BPageMode.SelectedIndex == 1 );
			BPageSize.Enabled  = ( BPageMode.SelectedIndex == 2 );
			BPageCountLabel.Text = BPageCount.Value.ToString();
			BPageSizeLabel.Text = BPageSize.Value.ToString();

			m_ChartControl.Refresh();
		}

		/// <summary>
		/// Same as the left-axis version but for the bottom axis; the maxima follow the bottom page
		/// count or size.
		/// </summary>
		private void UpdateBCurrentPageControls()
		{
			// Paging off for the bottom axis disables its current-page inputs and blanks their
			// labels.
			if( BPageMode.SelectedIndex == 0 )
			{
				BCurPageMode.Enabled = false;
				BCurPageIndex.Enabled = false;
				BCurPageValue.Enabled = false;
				BCurPageIndexLabel.Text = "";
				BCurPageValueLabel.Text = "";
			}
			else
			{
				BCurPageMode.Enabled = true;
				BCurPageIndex.Enabled = ( BCurPageMode.SelectedIndex == 0 );
				BCurPageValue.Enabled = ( BCurPageMode.SelectedIndex == 1 );

				switch( BPageMode.SelectedIndex )
				{
					case 1: //Page count
						// LargeChange is 1 on these scrollbars, so scrolling can reach Maximum
						// itself; with a page count of 3, indexes 0, 1 and 2 can be chosen.
						BCurPageIndex.Maximum = BPageCount.Value - 1;
						break;

					case 2: //Page size
						// With a bottom page size of 30, Ceiling(200 / 30) gives 7 pages, so the
						// index can range from 0 to 6.
						int maxPages = (int)Math.Ceiling( 200.0 / BPageSize.Value );
						BCurPageIndex.Maximum = maxPages - 1;
						break;
				}

				BCurPageIndexLabel.Text = BCurPageIndex.Value.ToString();
				BCurPageValueLabel.Text = ( BCurPageValue.Value - 100 ).ToString();
			}

			m_ChartControl.Refresh();
		}

		// Left Axis Handlers

		private void LPageMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo items are listed in the same order as the RulerPagingMode values, so the
			// selected index is cast straight to the enum; reordering the items changes which mode
			// is applied.
			m_Chart.Axis(StandardAxis.PrimaryY).Ruler.PagingMode = 
				(RulerPagingMode)LPageMode.SelectedIndex;
			// The page-mode controls are updated before the current-page controls because the
			// index maximum is computed from the page count or page size scrollbar values.
			UpdateLPageModeControls();
			UpdateLCurrentPageControls();
		}

		private void LPageCount_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The ruler is written before the controls are updated, so the refresh at the end of
			// the update draws the new page count.
			m_Chart.Axis(StandardAxis.PrimaryY).Ruler.PageCount = LPageCount.Value;
			UpdateLPageModeControls();
			UpdateLCurrentPageControls();
		}

		private void LPageSize_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The integer scrollbar value becomes the page size in axis units, so sizes run from 1
			// up to the scrollbar's Maximum.
			m_Chart.Axis(StandardAxis.PrimaryY).Ruler.PageSize = LPageSize.Value;
			UpdateLPageModeControls();
			UpdateLCurrentPageControls();
		}

		private void LCurPageMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Relies on "Index" and "Value" matching the order of RulerCurrentPageMode.
			m_Chart.Axis(StandardAxis.PrimaryY).Ruler.CurrentPageMode = 
				(RulerCurrentPageMode)LCurPageMode.SelectedIndex;
			// Only the current-page group needs updating here, because the page mode and the page
			// count and size are unchanged.
			UpdateLCurrentPageControls();
		}

		private void LCurPageIndex_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The value sent here is kept within 0 and the Maximum set by
			// UpdateLCurrentPageControls, which follows the page count or the page size.
			m_Chart.Axis(StandardAxis.PrimaryY).Ruler.CurrentPageIndex = LCurPageIndex.Value;
			UpdateLCurrentPageControls();
		}

		private void LCurPageValue_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Scrollbar position 150 becomes a page begin value of 50 on the Y axis.
			m_Chart.Axis(StandardAxis.PrimaryY).Ruler.CurrentPageBeginValue = LCurPageValue.Value - 100;
			UpdateLCurrentPageControls();
		}

		// Bottom Axis Handlers

		private void BPageMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// As on the left axis, the combo item order must match RulerPagingMode, because the
			// index is cast straight to the enum.
			m_Chart.Axis(StandardAxis.PrimaryX).Ruler.PagingMode = 
				(RulerPagingMode)BPageMode.SelectedIndex;
			UpdateBPageModeControls();
			UpdateBCurrentPageControls();
		}

		private void BPageCount_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Written to the PrimaryX ruler, then both bottom groups refresh so the index maximum
			// follows the new count.
			m_Chart.Axis(StandardAxis.PrimaryX).Ruler.PageCount = BPageCount.Value;
			UpdateBPageModeControls();
			UpdateBCurrentPageControls();
		}

		private void BPageSize_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The new size changes the page count worked out in UpdateBCurrentPageControls and so
			// the index scrollbar's Maximum.
			m_Chart.Axis(StandardAxis.PrimaryX).Ruler.PageSize = BPageSize.Value;
			UpdateBPageModeControls();
			UpdateBCurrentPageControls();
		}

		private void BCurPageMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The items "Index" and "Value" map straight onto RulerCurrentPageMode by position.
			m_Chart.Axis(StandardAxis.PrimaryX).Ruler.CurrentPageMode = 
				(RulerCurrentPageMode)BCurPageMode.SelectedIndex;
			UpdateBCurrentPageControls();
		}

		private void BCurPageIndex_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Takes effect only when the bottom current page mode is Index, the only case in which
			// this scrollbar is enabled.
			m_Chart.Axis(StandardAxis.PrimaryX).Ruler.CurrentPageIndex = BCurPageIndex.Value;
			UpdateBCurrentPageControls();
		}

		private void BCurPageValue_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The same -100 offset as in Load and the labels converts the 0..200 position into an
			// X begin value of -100..100.
			m_Chart.Axis(StandardAxis.PrimaryX).Ruler.CurrentPageBeginValue = BCurPageValue.Value - 100;
			UpdateBCurrentPageControls();
		}
	}
}
