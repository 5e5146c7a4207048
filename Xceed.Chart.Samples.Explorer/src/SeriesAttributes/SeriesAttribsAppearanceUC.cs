/*
 * Builds a five-point bar chart when the panel loads and lets the user switch how the bars' fills
 * and borders are chosen. Two tab controls turn their selected index straight into the series'
 * fill mode and line mode. The Series tabs open editors for the series-wide fill and border. The
 * Data Points tabs hold grids bound to the chart that show each point's fill effect and line
 * properties. A numeric box swaps in random values. Every handler uses m_Chart and m_Bar, which
 * only the Load handler assigns, and each one that changes the chart refreshes it afterward.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Data;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.UIControls;


namespace Xceed.Chart.Samples.Explorer.SeriesAttributes
{
	public class SeriesAttribsAppearanceUC : Xceed.Chart.Samples.Explorer.ExampleBaseUC
	{

		/// <summary>
		/// The three modes described here follow the same Series, Data Points, Predefined order as
		/// the pages of both tab controls.
		/// </summary>
		internal override string GetDescription()
		{
			return @"Data point fill effects and borders can be specified in several modes.
- Series: In this mode all series data points are displayed in a uniform series-defined manner. For example, the bar series have two properties (BarFillEffect and BarBorder), which control the appearance of the bars. The series can also implement built-in logic and use the appearance of the data points to express it. This is the case of the stock chart, which paints the data points with user-specified ""up"" and ""down"" fill effects (controlled by the UpFillEffect and DownFillEffect properties of the stock series object).
- Data Points: In this mode the appearance of the data points is defined by user-specified arrays of fill effects and line properties. This allows the user to specify an individual filling and border for each data point. If the count of the fill effect or border array is less than the data point count, the control will cycle through the available fill effects or borders, respectively. If the fill effect or border array is empty, a default fill effect or border will be used.
- Predefined: In this mode the control uses predefined colors for the filling and borders of the data points. No user action is required. This can be very helpful if you just want to display your data points in different colors, but do not want to bother to specify them exactly.";
		}
		/// <summary>
		/// This sample adds nothing to the toolbar and leaves tbc as it was given.
		/// </summary>
		internal override void GetToolbarConfig(ToolbarConfig tbc)
		{
		}

		/// <summary>
		/// The first chart of the inherited chart control, assigned in the Load handler.
		/// </summary>
		private Xceed.Chart.Core.Chart m_Chart;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The only series on the chart; it stays null until the Load handler runs.
		/// </summary>
		private Xceed.Chart.Core.BarSeries m_Bar;
		/// <summary>
		/// Shows per-point fill effects once the Load handler binds it to the chart control.
		/// </summary>
		private ChartGridControl FillGrid;
		/// <summary>
		/// Shows per-point line properties once the Load handler binds it to the chart control.
		/// </summary>
		private ChartGridControl LineGrid;
		private System.Windows.Forms.ColorDialog colorDlg;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		/// <summary>
		/// The order of its pages matters, because the selected index is cast directly to
		/// AppearanceFillMode.
		/// </summary>
		private System.Windows.Forms.TabControl FillTabControl;
		private System.Windows.Forms.TabControl LineTabControl;
		private System.Windows.Forms.ColumnHeader Color;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button BarColor;
		private System.Windows.Forms.Button BarBorderColor;
		/// <summary>
		/// Holds the number of bars; changing it replaces the series values with random ones.
		/// </summary>
		private System.Windows.Forms.NumericUpDown BarCount;
		private System.Data.DataView LineDataView;
		private System.Data.DataView FillDataView;

		public SeriesAttribsAppearanceUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (this.components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BarColor = new System.Windows.Forms.Button();
			this.colorDlg = new System.Windows.Forms.ColorDialog();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.FillGrid = new ChartGridControl();
			this.FillDataView = new System.Data.DataView();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.FillTabControl = new System.Windows.Forms.TabControl();
			this.Color = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.LineTabControl = new System.Windows.Forms.TabControl();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.BarBorderColor = new System.Windows.Forms.Button();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.LineGrid = new ChartGridControl();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.button7 = new System.Windows.Forms.Button();
			this.button8 = new System.Windows.Forms.Button();
			this.LineDataView = new System.Data.DataView();
			this.BarCount = new System.Windows.Forms.NumericUpDown();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FillDataView)).BeginInit();
			this.FillTabControl.SuspendLayout();
			this.LineTabControl.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LineDataView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BarCount)).BeginInit();
			this.SuspendLayout();
			// 
			// BarColor
			// 
			this.BarColor.Location = new System.Drawing.Point(8, 8);
			this.BarColor.Name = "BarColor";
			this.BarColor.Size = new System.Drawing.Size(151, 23);
			this.BarColor.TabIndex = 2;
			this.BarColor.Text = "Bar Fill Effect...";
			this.BarColor.Click += new System.EventHandler(this.BarColor_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 393);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(124, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Bar Count:";
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.BarColor);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(167, 158);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Series";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.FillGrid);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(167, 158);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Data Points";
			// 
			// FillGrid
			// 
			this.FillGrid.BindToChart = true;
			this.FillGrid.ChartControl = null;
			this.FillGrid.ChartGridButtonsMask = Xceed.Chart.UIControls.ChartGridButtonsMask.Collection;
			this.FillGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FillGrid.Location = new System.Drawing.Point(0, 0);
			this.FillGrid.Name = "FillGrid";
			this.FillGrid.Size = new System.Drawing.Size(167, 158);
			this.FillGrid.TabIndex = 1;
			this.FillGrid.ToolbarVisible = false;
			// 
			// tabPage3
			// 
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(167, 158);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Predefined";
			// 
			// FillTabControl
			// 
			this.FillTabControl.Controls.Add(this.tabPage1);
			this.FillTabControl.Controls.Add(this.tabPage2);
			this.FillTabControl.Controls.Add(this.tabPage3);
			this.FillTabControl.ItemSize = new System.Drawing.Size(58, 18);
			this.FillTabControl.Location = new System.Drawing.Point(8, 9);
			this.FillTabControl.Name = "FillTabControl";
			this.FillTabControl.SelectedIndex = 0;
			this.FillTabControl.Size = new System.Drawing.Size(175, 184);
			this.FillTabControl.TabIndex = 8;
			this.FillTabControl.SelectedIndexChanged += new System.EventHandler(this.FillTabControl_SelectedIndexChanged);
			// 
			// Color
			// 
			this.Color.Text = "Fill Color";
			this.Color.Width = 100;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Border Colors";
			this.columnHeader3.Width = 100;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Fill Colors";
			this.columnHeader4.Width = 100;
			// 
			// LineTabControl
			// 
			this.LineTabControl.Controls.Add(this.tabPage4);
			this.LineTabControl.Controls.Add(this.tabPage5);
			this.LineTabControl.Controls.Add(this.tabPage6);
			this.LineTabControl.ItemSize = new System.Drawing.Size(58, 18);
			this.LineTabControl.Location = new System.Drawing.Point(8, 200);
			this.LineTabControl.Name = "LineTabControl";
			this.LineTabControl.SelectedIndex = 0;
			this.LineTabControl.Size = new System.Drawing.Size(175, 184);
			this.LineTabControl.TabIndex = 10;
			this.LineTabControl.SelectedIndexChanged += new System.EventHandler(this.LineTabControl_SelectedIndexChanged);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.BarBorderColor);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(167, 158);
			this.tabPage4.TabIndex = 0;
			this.tabPage4.Text = "Series";
			// 
			// BarBorderColor
			// 
			this.BarBorderColor.Location = new System.Drawing.Point(8, 8);
			this.BarBorderColor.Name = "BarBorderColor";
			this.BarBorderColor.Size = new System.Drawing.Size(151, 23);
			this.BarBorderColor.TabIndex = 3;
			this.BarBorderColor.Text = "Bar Border...";
			this.BarBorderColor.Click += new System.EventHandler(this.BarBorderColor_Click_1);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.LineGrid);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(167, 158);
			this.tabPage5.TabIndex = 1;
			this.tabPage5.Text = "Data Points";
			this.tabPage5.Visible = false;
			// 
			// LineGrid
			// 
			this.LineGrid.BindToChart = true;
			this.LineGrid.ChartControl = null;
			this.LineGrid.ChartGridButtonsMask = Xceed.Chart.UIControls.ChartGridButtonsMask.Collection;
			this.LineGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LineGrid.Location = new System.Drawing.Point(0, 0);
			this.LineGrid.Name = "LineGrid";
			this.LineGrid.Size = new System.Drawing.Size(167, 158);
			this.LineGrid.TabIndex = 2;
			this.LineGrid.ToolbarVisible = false;
			// 
			// tabPage6
			// 
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(167, 158);
			this.tabPage6.TabIndex = 2;
			this.tabPage6.Text = "Predefined";
			this.tabPage6.Visible = false;
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(248, 64);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(88, 48);
			this.button7.TabIndex = 1;
			this.button7.Text = "Default Border Color...";
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(248, 8);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(88, 48);
			this.button8.TabIndex = 0;
			this.button8.Text = "Default Fill Color...";
			// 
			// BarCount
			// 
			this.BarCount.Location = new System.Drawing.Point(12, 411);
			this.BarCount.Name = "BarCount";
			this.BarCount.Size = new System.Drawing.Size(72, 20);
			this.BarCount.TabIndex = 12;
			this.BarCount.ValueChanged += new System.EventHandler(this.BarCount_ValueChanged);
			// 
			// SeriesAttribsAppearanceUC
			// 
			this.Controls.Add(this.LineTabControl);
			this.Controls.Add(this.FillTabControl);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.BarCount);
			this.Name = "SeriesAttribsAppearanceUC";
			this.Size = new System.Drawing.Size(191, 443);
			this.Load += new System.EventHandler(this.SeriesAttribsAppearanceUC_Load);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.FillDataView)).EndInit();
			this.FillTabControl.ResumeLayout(false);
			this.LineTabControl.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.LineDataView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BarCount)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Sets up the background, header and axes, adds the bar series with five points, and then
		/// binds the two grids to the chart.
		/// </summary>
		private void SeriesAttribsAppearanceUC_Load(object sender, System.EventArgs e)
		{
			m_ChartControl.Settings.RenderDevice = Xceed.Chart.GraphicsCore.RenderDevice.GDI;
			m_ChartControl.Background.FillEffect.SetGradient( Xceed.Chart.GraphicsCore.GradientStyle.Horizontal, Xceed.Chart.GraphicsCore.GradientVariant.Variant1, System.Drawing.Color.LightSteelBlue, System.Drawing.Color.White );

			ChartLabel label = m_ChartControl.Labels.AddHeader("Series Appearance");
			label.TextProps.Backplane.Visible = true;
			label.TextProps.Backplane.Style = Xceed.Chart.GraphicsCore.BackplaneStyle.SmoothEdge;
			label.TextProps.Backplane.Shadow.Type = ShadowType.Solid;
			label.TextProps.Backplane.FillEffect.SetGradient( GradientStyle.Horizontal, GradientVariant.Variant1, System.Drawing.Color.White, System.Drawing.Color.LightSteelBlue );
			label.TextProps.Backplane.Inflate = new SizeF(2f, 0f);
			label.TextProps.HorzAlign = HorzAlign.Left;
			label.TextProps.VertAlign = VertAlign.Top;
			label.HorizontalMargin = 2;
			label.VerticalMargin = 2;

			// Indexing at zero requires the control to already contain at least one chart.
			m_Chart = m_ChartControl.Charts[0];
			m_Chart.Axis(Xceed.Chart.Core.StandardAxis.Depth).Visible = false;
			
			m_Chart.Axis(Xceed.Chart.Core.StandardAxis.PrimaryX).InnerTickLine.Width = 0;	
			
			// Add returns the base series type, so the cast is needed to reach the bar-specific
			// properties used below.
			m_Bar = (Xceed.Chart.Core.BarSeries) m_Chart.Series.Add( Xceed.Chart.Core.SeriesType.Bar ); 
			m_Bar.DataLabels.Mode = Xceed.Chart.Core.DataLabelsMode.None; 
			// The legend shows one entry per data point, so switching fill modes visibly recolours
			// the legend entries too.
			m_Bar.Legend.Mode = Xceed.Chart.Core.SeriesLegendMode.DataPoints; 
			m_Bar.Name = "Bar"; 
			// Each point carries its own fill and border, and these are what the chart draws when
			// the fill or line mode is Data Points.
			m_Bar.Add(10, "Apples", new FillEffect(System.Drawing.Color.Red), new LineProperties(1, System.Drawing.Color.Red, 0xFFFF, 1));
			m_Bar.Add(20, "Oranges", new FillEffect(System.Drawing.Color.Orange), new LineProperties(1, System.Drawing.Color.Red, 0xFF18, 1));
			m_Bar.Add(30, "Bananas", new FillEffect(System.Drawing.Color.Yellow), new LineProperties(1, System.Drawing.Color.Red, 0xFF66, 1));
			m_Bar.Add(25, "Pears", new FillEffect(System.Drawing.Color.Green), new LineProperties(1, System.Drawing.Color.Red, 0x3333, 1));
			m_Bar.Add(29, "Plums", new FillEffect(System.Drawing.Color.Blue), new LineProperties(1, System.Drawing.Color.Red, 0xFFFF, 1));
			// BarCount_ValueChanged is unhooked while Value is set, so its FillRandom does not
			// overwrite the five values just added.
			this.BarCount.ValueChanged -= new System.EventHandler(this.BarCount_ValueChanged);
			this.BarCount.Value = m_Bar.Values.Count;
			// Reattaching the handler here means later user edits regenerate the values as
			// intended.
			this.BarCount.ValueChanged += new System.EventHandler(this.BarCount_ValueChanged);

			this.FillGrid.ChartControl = m_ChartControl;
			// The masks are set before UpdateFromChart so that the grid loads only fill-effect
			// columns and leaves out labels.
			FillGrid.DataSeriesGrid.IncludedSeries = Xceed.Chart.Core.DataSeriesMask.FillEffects;
			FillGrid.DataSeriesGrid.ExcludedSeries = Xceed.Chart.Core.DataSeriesMask.Labels;
			FillGrid.DataSeriesGrid.CaptionVisible = false;
			this.FillGrid.UpdateFromChart();                                                     
			
			this.LineGrid.ChartControl = this.m_ChartControl;
			this.LineGrid.ChartControl = this.m_ChartControl;
			// The line grid uses the same steps as the fill grid, but shows line properties
			// instead of fill effects.
			LineGrid.DataSeriesGrid.IncludedSeries = Xceed.Chart.Core.DataSeriesMask.Lines;  
			LineGrid.DataSeriesGrid.ExcludedSeries = Xceed.Chart.Core.DataSeriesMask.Labels;
			LineGrid.DataSeriesGrid.CaptionVisible = false;
			this.LineGrid.UpdateFromChart();
		}

		private void BarColor_Click(object sender, System.EventArgs e)
		{
			// ShowEditor reports whether the edit was accepted, so the chart is redrawn only when
			// something changed.
			if( m_Bar.BarFillEffect.ShowEditor() )
				this.m_ChartControl.Refresh();
		}

		private void BarBorderColor_Click_1(object sender, System.EventArgs e)
		{
			if( m_Bar.BarBorder.ShowEditor() )
				this.m_ChartControl.Refresh();
		}

		/// <summary>
		/// Regenerates the values from the box text and thins the X-axis ticks and labels to every
		/// count/5 points. For example, 12 gives 2. Text that fails to parse returns early and
		/// leaves the chart unchanged, and a count below 5 sets both spacings to 0.
		/// </summary>
		private void BarCount_TextChanged(object sender, System.EventArgs e)
		{
			int count = 0;
			try
			{
				count = int.Parse(this.BarCount.Text);
			}
			catch
			{
				return;
			}
			
			m_Bar.Values.FillRandom( count );

			Xceed.Chart.Core.AxisScaleDimension dimension = m_Chart.Axis( Xceed.Chart.Core.StandardAxis.PrimaryX ).DimensionScale;
			dimension.NumberOfDataPointsBetweenTicks = count / 5;
			dimension.NumberOfDataPointsBetweenLabels = count / 5;
			
			this.m_ChartControl.Refresh();
		}

		private void FillTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Page index 0, 1 or 2 becomes the fill mode with the same underlying value, so the
			// page order must match the enum order.
			m_Bar.Appearance.FillMode = (Xceed.Chart.Core.AppearanceFillMode) this.FillTabControl.SelectedIndex;
			this.m_ChartControl.Refresh();
		}

		private void BarBorderColor_Click(object sender, System.EventArgs e)
		{
			// The dialog opens with the current border colour, and Cancel returns without touching
			// the series.
			colorDlg.Color = m_Bar.BarBorder.Color;
			if( colorDlg.ShowDialog() == DialogResult.Cancel )
				return;
					
			m_Bar.BarBorder.Color = colorDlg.Color;	
			this.m_ChartControl.Refresh();
		}

		private void DefaultFillColor_Click(object sender, System.EventArgs e)
		{
			// Edits the fill used when the series falls back to a default, and redraws only if the
			// editor reports a change.
			if( m_Bar.Appearance.DefaultFillEffect.ShowEditor() )
				this.m_ChartControl.Refresh();
		}

		private void DefaultBorderColor_Click(object sender, System.EventArgs e)
		{
			// Edits the default line properties in the same way as the default fill.
			if( m_Bar.Appearance.DefaultLineProps.ShowEditor() )
				this.m_ChartControl.Refresh();
		}

		private void UseDefaultColor_CheckedChanged(object sender, System.EventArgs e)
		{
			this.m_ChartControl.Refresh();
		}

		/// <summary>
		/// Opens the colour dialog on the current default border colour and applies the choice only
		/// when the dialog is not cancelled.
		/// </summary>
		private void PDefaultBorderColor_Click(object sender, System.EventArgs e)
		{
			colorDlg.Color = m_Bar.Appearance.DefaultLineProps.Color;
			if( colorDlg.ShowDialog() == DialogResult.Cancel )
				return;
					
			m_Bar.Appearance.DefaultLineProps.Color = colorDlg.Color;
			this.m_ChartControl.Refresh();
		}

		/// <summary>
		/// Works like the default-border handler, but for the colour of the default fill effect.
		/// </summary>
		private void PDefaultFillColor_Click(object sender, System.EventArgs e)
		{
			colorDlg.Color = m_Bar.Appearance.DefaultFillEffect.Color;
			if( colorDlg.ShowDialog() == DialogResult.Cancel )
				return;
					
			m_Bar.Appearance.DefaultFillEffect.Color = colorDlg.Color;
			this.m_ChartControl.Refresh();
		}

		private void LineTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Page index 0, 1 or 2 is cast to the line mode in the same way, so this tab order
			// must match AppearanceLineMode.
			m_Bar.Appearance.LineMode= (Xceed.Chart.Core.AppearanceLineMode) this.LineTabControl.SelectedIndex;
			this.m_ChartControl.Refresh();
		}

		/// <summary>
		/// Replaces the series values with as many random ones as the box shows. The X-axis tick
		/// and label spacing stay as they were.
		/// </summary>
		private void BarCount_ValueChanged(object sender, System.EventArgs e)
		{
			m_Bar.Values.FillRandom((int)this.BarCount.Value);
			this.m_ChartControl.Refresh();
		}
	}
}
