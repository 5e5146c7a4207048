/*
 * Builds a sample page that puts a stacked bar chart and a 3D pie chart, each with its own legend,
 * on one chart control, and lets the user reposition them. The Load handler creates both charts
 * and the second legend, fills every combo box, and then does one Update(false) to show the first
 * chart's and first legend's settings. From then on, Update is the single point that moves values
 * between the controls and the chart objects: Update(false) copies the chosen chart and legend
 * into the controls, and Update(true) writes the controls back. The m_bUpdating flag is shared by
 * Load and Update so that events raised by programmatic changes to the controls do not start a
 * nested Update.
 */
namespace Xceed.Chart.Samples.Explorer.Chart
{
	/// <summary>
	/// Summary description for MultipleChartsAndLegendsUC.
	/// </summary>
	public class MultipleChartsAndLegendsUC : ExampleBaseUC
	{
      /// <summary>
      /// Set while Load or Update is changing control values, so that the SelectedIndexChanged
      /// events they raise make Update return at once instead of writing half-loaded control values
      /// into the chart.
      /// </summary>
      private bool m_bUpdating;

      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.HScrollBar LeftChartMarginScroll;
      private System.Windows.Forms.HScrollBar TopChartMarginScroll;
      private System.Windows.Forms.HScrollBar RightChartMarginScrollBar;
      private System.Windows.Forms.HScrollBar HorzLegendMarginScroll;
      private System.Windows.Forms.HScrollBar VertLegendMarginScroll;
      private System.Windows.Forms.HScrollBar BottomChartMarginScroll;
      private System.Windows.Forms.ComboBox ActiveLegendCombo;
      private System.Windows.Forms.ComboBox ActiveChartCombo;
      private System.Windows.Forms.ComboBox AttachToLegendCombo;
      private System.Windows.Forms.ComboBox HorzLegendAlignCombo;
      private System.Windows.Forms.ComboBox VertLegendAlignCombo;
      private System.Windows.Forms.ComboBox PredefinedLegendPositionCombo;

      internal override string GetDescription()
      {
         return "Demonstrates the ability of Xceed Chart for .NET to display multiple charts and legends in the control canvas and to place them at an arbitrary position.\r\n" +
            "There is only one active chart at each moment: this is the chart that reacts to mouse input from drag operations like trackball, zoom and offset. You select an active chart from the Active chart combo.\r\n" +
            "Each chart can display its data on only one target legend. To change the target legend of the active chart use Attach to legend combo.\r\n" +
            "- \"Margins\" group: Allows you to modify the active chart margins specified in percents of the control window width and height.\r\n" +
            "- \"Current legend\" combo box: Selects the legend to modify.\r\n" +
            "- \"Horz margin\", \"Vert margin\", \"Horz align\" and \"Vert align\" controls: Place the legend at any position of the control window. See also the legend position example.";
      }

      internal override ExampleLayout GetLayout()
      {
         return ExampleLayout.WideScreen;
      }

      internal override void GetToolbarConfig( ToolbarConfig tbc )
      {
         tbc.bActiveChart = true;
      }

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public MultipleChartsAndLegendsUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
         m_bUpdating = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only when called with disposing true are the designer components released; the base
			// call then runs on both paths.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         this.label1 = new System.Windows.Forms.Label();
         this.ActiveChartCombo = new System.Windows.Forms.ComboBox();
         this.label2 = new System.Windows.Forms.Label();
         this.ActiveLegendCombo = new System.Windows.Forms.ComboBox();
         this.label3 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.label6 = new System.Windows.Forms.Label();
         this.label7 = new System.Windows.Forms.Label();
         this.AttachToLegendCombo = new System.Windows.Forms.ComboBox();
         this.LeftChartMarginScroll = new System.Windows.Forms.HScrollBar();
         this.TopChartMarginScroll = new System.Windows.Forms.HScrollBar();
         this.RightChartMarginScrollBar = new System.Windows.Forms.HScrollBar();
         this.BottomChartMarginScroll = new System.Windows.Forms.HScrollBar();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.label8 = new System.Windows.Forms.Label();
         this.label9 = new System.Windows.Forms.Label();
         this.label10 = new System.Windows.Forms.Label();
         this.label11 = new System.Windows.Forms.Label();
         this.HorzLegendMarginScroll = new System.Windows.Forms.HScrollBar();
         this.VertLegendMarginScroll = new System.Windows.Forms.HScrollBar();
         this.HorzLegendAlignCombo = new System.Windows.Forms.ComboBox();
         this.VertLegendAlignCombo = new System.Windows.Forms.ComboBox();
         this.label12 = new System.Windows.Forms.Label();
         this.PredefinedLegendPositionCombo = new System.Windows.Forms.ComboBox();
         this.groupBox1.SuspendLayout();
         this.SuspendLayout();
         // 
         // label1
         // 
         this.label1.Location = new System.Drawing.Point( 8, 21 );
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size( 100, 16 );
         this.label1.TabIndex = 0;
         this.label1.Text = "Active chart:";
         // 
         // ActiveChartCombo
         // 
         this.ActiveChartCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ActiveChartCombo.Location = new System.Drawing.Point( 104, 16 );
         this.ActiveChartCombo.Name = "ActiveChartCombo";
         this.ActiveChartCombo.Size = new System.Drawing.Size( 121, 21 );
         this.ActiveChartCombo.TabIndex = 1;
         this.ActiveChartCombo.SelectedIndexChanged += new System.EventHandler( this.ActiveChartCombo_SelectedIndexChanged );
         // 
         // label2
         // 
         this.label2.Location = new System.Drawing.Point( 232, 21 );
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size( 104, 16 );
         this.label2.TabIndex = 2;
         this.label2.Text = "Current legend:";
         // 
         // ActiveLegendCombo
         // 
         this.ActiveLegendCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ActiveLegendCombo.Location = new System.Drawing.Point( 336, 16 );
         this.ActiveLegendCombo.Name = "ActiveLegendCombo";
         this.ActiveLegendCombo.Size = new System.Drawing.Size( 121, 21 );
         this.ActiveLegendCombo.TabIndex = 3;
         this.ActiveLegendCombo.SelectedIndexChanged += new System.EventHandler( this.ActiveLegendCombo_SelectedIndexChanged );
         // 
         // label3
         // 
         this.label3.Location = new System.Drawing.Point( 8, 48 );
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size( 96, 16 );
         this.label3.TabIndex = 4;
         this.label3.Text = "Attach to legend:";
         // 
         // label4
         // 
         this.label4.Location = new System.Drawing.Point( 8, 16 );
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size( 48, 16 );
         this.label4.TabIndex = 5;
         this.label4.Text = "Left:";
         // 
         // label5
         // 
         this.label5.Location = new System.Drawing.Point( 8, 37 );
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size( 48, 16 );
         this.label5.TabIndex = 6;
         this.label5.Text = "Top:";
         // 
         // label6
         // 
         this.label6.Location = new System.Drawing.Point( 8, 58 );
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size( 48, 16 );
         this.label6.TabIndex = 7;
         this.label6.Text = "Right:";
         // 
         // label7
         // 
         this.label7.Location = new System.Drawing.Point( 8, 79 );
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size( 48, 16 );
         this.label7.TabIndex = 8;
         this.label7.Text = "Bottom:";
         // 
         // AttachToLegendCombo
         // 
         this.AttachToLegendCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.AttachToLegendCombo.Location = new System.Drawing.Point( 104, 43 );
         this.AttachToLegendCombo.Name = "AttachToLegendCombo";
         this.AttachToLegendCombo.Size = new System.Drawing.Size( 121, 21 );
         this.AttachToLegendCombo.TabIndex = 9;
         this.AttachToLegendCombo.SelectedIndexChanged += new System.EventHandler( this.AttachToLegendCombo_SelectedIndexChanged );
         // 
         // LeftChartMarginScroll
         // 
         this.LeftChartMarginScroll.Location = new System.Drawing.Point( 64, 16 );
         this.LeftChartMarginScroll.Maximum = 110;
         this.LeftChartMarginScroll.Name = "LeftChartMarginScroll";
         this.LeftChartMarginScroll.Size = new System.Drawing.Size( 144, 16 );
         this.LeftChartMarginScroll.TabIndex = 10;
         this.LeftChartMarginScroll.Scroll += new System.Windows.Forms.ScrollEventHandler( this.LeftChartMarginScroll_Scroll );
         // 
         // TopChartMarginScroll
         // 
         this.TopChartMarginScroll.Location = new System.Drawing.Point( 64, 37 );
         this.TopChartMarginScroll.Maximum = 110;
         this.TopChartMarginScroll.Name = "TopChartMarginScroll";
         this.TopChartMarginScroll.Size = new System.Drawing.Size( 144, 16 );
         this.TopChartMarginScroll.TabIndex = 11;
         this.TopChartMarginScroll.Scroll += new System.Windows.Forms.ScrollEventHandler( this.TopChartMarginScroll_Scroll );
         // 
         // RightChartMarginScrollBar
         // 
         this.RightChartMarginScrollBar.Location = new System.Drawing.Point( 64, 58 );
         this.RightChartMarginScrollBar.Maximum = 110;
         this.RightChartMarginScrollBar.Name = "RightChartMarginScrollBar";
         this.RightChartMarginScrollBar.Size = new System.Drawing.Size( 144, 16 );
         this.RightChartMarginScrollBar.TabIndex = 12;
         this.RightChartMarginScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler( this.RightChartMarginScrollBar_Scroll );
         // 
         // BottomChartMarginScroll
         // 
         this.BottomChartMarginScroll.Location = new System.Drawing.Point( 64, 79 );
         this.BottomChartMarginScroll.Maximum = 110;
         this.BottomChartMarginScroll.Name = "BottomChartMarginScroll";
         this.BottomChartMarginScroll.Size = new System.Drawing.Size( 144, 16 );
         this.BottomChartMarginScroll.TabIndex = 13;
         this.BottomChartMarginScroll.Scroll += new System.Windows.Forms.ScrollEventHandler( this.BottomChartMarginScroll_Scroll );
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add( this.BottomChartMarginScroll );
         this.groupBox1.Controls.Add( this.label5 );
         this.groupBox1.Controls.Add( this.label6 );
         this.groupBox1.Controls.Add( this.RightChartMarginScrollBar );
         this.groupBox1.Controls.Add( this.label4 );
         this.groupBox1.Controls.Add( this.TopChartMarginScroll );
         this.groupBox1.Controls.Add( this.LeftChartMarginScroll );
         this.groupBox1.Controls.Add( this.label7 );
         this.groupBox1.Location = new System.Drawing.Point( 8, 72 );
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size( 224, 104 );
         this.groupBox1.TabIndex = 14;
         this.groupBox1.TabStop = false;
         this.groupBox1.Text = "Margins";
         // 
         // label8
         // 
         this.label8.Location = new System.Drawing.Point( 248, 72 );
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size( 72, 16 );
         this.label8.TabIndex = 15;
         this.label8.Text = "Horz margin:";
         // 
         // label9
         // 
         this.label9.Location = new System.Drawing.Point( 248, 97 );
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size( 72, 16 );
         this.label9.TabIndex = 16;
         this.label9.Text = "Vert margin:";
         // 
         // label10
         // 
         this.label10.Location = new System.Drawing.Point( 248, 127 );
         this.label10.Name = "label10";
         this.label10.Size = new System.Drawing.Size( 72, 16 );
         this.label10.TabIndex = 17;
         this.label10.Text = "Horz align:";
         // 
         // label11
         // 
         this.label11.Location = new System.Drawing.Point( 248, 157 );
         this.label11.Name = "label11";
         this.label11.Size = new System.Drawing.Size( 72, 16 );
         this.label11.TabIndex = 18;
         this.label11.Text = "Vert align:";
         // 
         // HorzLegendMarginScroll
         // 
         this.HorzLegendMarginScroll.Location = new System.Drawing.Point( 336, 72 );
         this.HorzLegendMarginScroll.Maximum = 110;
         this.HorzLegendMarginScroll.Name = "HorzLegendMarginScroll";
         this.HorzLegendMarginScroll.Size = new System.Drawing.Size( 121, 16 );
         this.HorzLegendMarginScroll.TabIndex = 19;
         this.HorzLegendMarginScroll.Scroll += new System.Windows.Forms.ScrollEventHandler( this.HorzLegendMarginScroll_Scroll );
         // 
         // VertLegendMarginScroll
         // 
         this.VertLegendMarginScroll.Location = new System.Drawing.Point( 336, 97 );
         this.VertLegendMarginScroll.Maximum = 110;
         this.VertLegendMarginScroll.Name = "VertLegendMarginScroll";
         this.VertLegendMarginScroll.Size = new System.Drawing.Size( 121, 16 );
         this.VertLegendMarginScroll.TabIndex = 20;
         this.VertLegendMarginScroll.Scroll += new System.Windows.Forms.ScrollEventHandler( this.VertLegendMarginScroll_Scroll );
         // 
         // HorzLegendAlignCombo
         // 
         this.HorzLegendAlignCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.HorzLegendAlignCombo.Location = new System.Drawing.Point( 336, 122 );
         this.HorzLegendAlignCombo.Name = "HorzLegendAlignCombo";
         this.HorzLegendAlignCombo.Size = new System.Drawing.Size( 121, 21 );
         this.HorzLegendAlignCombo.TabIndex = 21;
         this.HorzLegendAlignCombo.SelectedIndexChanged += new System.EventHandler( this.HorzLegendAlignCombo_SelectedIndexChanged );
         // 
         // VertLegendAlignCombo
         // 
         this.VertLegendAlignCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.VertLegendAlignCombo.Location = new System.Drawing.Point( 336, 152 );
         this.VertLegendAlignCombo.Name = "VertLegendAlignCombo";
         this.VertLegendAlignCombo.Size = new System.Drawing.Size( 121, 21 );
         this.VertLegendAlignCombo.TabIndex = 22;
         this.VertLegendAlignCombo.SelectedIndexChanged += new System.EventHandler( this.VertLegendAlignCombo_SelectedIndexChanged );
         // 
         // label12
         // 
         this.label12.Location = new System.Drawing.Point( 232, 48 );
         this.label12.Name = "label12";
         this.label12.Size = new System.Drawing.Size( 104, 16 );
         this.label12.TabIndex = 23;
         this.label12.Text = "Predefined position:";
         // 
         // PredefinedLegendPositionCombo
         // 
         this.PredefinedLegendPositionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.PredefinedLegendPositionCombo.Location = new System.Drawing.Point( 336, 43 );
         this.PredefinedLegendPositionCombo.Name = "PredefinedLegendPositionCombo";
         this.PredefinedLegendPositionCombo.Size = new System.Drawing.Size( 121, 21 );
         this.PredefinedLegendPositionCombo.TabIndex = 24;
         this.PredefinedLegendPositionCombo.SelectedIndexChanged += new System.EventHandler( this.PredefinedLegendPositionCombo_SelectedIndexChanged );
         // 
         // MultipleChartsAndLegendsUC
         // 
         this.Controls.Add( this.PredefinedLegendPositionCombo );
         this.Controls.Add( this.label12 );
         this.Controls.Add( this.VertLegendAlignCombo );
         this.Controls.Add( this.HorzLegendAlignCombo );
         this.Controls.Add( this.VertLegendMarginScroll );
         this.Controls.Add( this.HorzLegendMarginScroll );
         this.Controls.Add( this.label11 );
         this.Controls.Add( this.label10 );
         this.Controls.Add( this.label9 );
         this.Controls.Add( this.label8 );
         this.Controls.Add( this.groupBox1 );
         this.Controls.Add( this.AttachToLegendCombo );
         this.Controls.Add( this.label3 );
         this.Controls.Add( this.ActiveLegendCombo );
         this.Controls.Add( this.label2 );
         this.Controls.Add( this.ActiveChartCombo );
         this.Controls.Add( this.label1 );
         this.Name = "MultipleChartsAndLegendsUC";
         this.Size = new System.Drawing.Size( 473, 189 );
         this.Load += new System.EventHandler( this.MultipleChartsAndLegendsUC_Load );
         this.groupBox1.ResumeLayout( false );
         this.ResumeLayout( false );

      }
		#endregion

      private void MultipleChartsAndLegendsUC_Load(object sender, System.EventArgs e)
      {
         // Raised before any combo gets items or a selection, so that each SelectedIndex
         // assignment below, which fires its handler, reaches an Update call that returns early.
         m_bUpdating = true;
         
         // Setup the control
         this.m_ChartControl.Background.FillEffect.SetPredefinedAdvancedGradient( Xceed.Chart.GraphicsCore.AdvancedGradientScheme.FromTopLeft, 5 );
         
         // Initialize the first legend
         Xceed.Chart.Core.Legend legend1 = m_ChartControl.Legends[ 0 ];
         // The bar chart that follows shows its data on this legend, which is index 0 in Legends;
         // the pie chart is directed to index 1 further down.
         legend1.SetPredefinedLegendStyle( Xceed.Chart.Core.PredefinedLegendStyle.Right );

         // Stack bar chart
         Xceed.Chart.Core.Chart bar = m_ChartControl.Charts[ 0 ];
         // RectangleF takes left, top, width and height, so the bar chart spans 7 to 46 across and
         // 10 to 90 down; Update(false) later shows these as Right = 46 and Bottom = 90 on the
         // scroll bars.
         bar.Margins = new System.Drawing.RectangleF( 7, 10, 39, 80 );
         bar.MarginMode = Xceed.Chart.GraphicsCore.MarginMode.Stretch;
         bar.Axis( Xceed.Chart.Core.StandardAxis.Depth ).Visible = false;
         Xceed.Chart.Core.BarSeries cars = (Xceed.Chart.Core.BarSeries)bar.Series.Add( Xceed.Chart.Core.SeriesType.Bar );
         cars.Name = "Cars";
         // The first series uses Series mode and the other three use Stacked, so that airplanes,
         // trains and buses sit on top of the cars bars as one stack.
         cars.MultiBarMode = Xceed.Chart.Core.MultiBarMode.Series;
         cars.DataLabels.Format = "<value>";
         Xceed.Chart.Core.BarSeries airplanes = (Xceed.Chart.Core.BarSeries)bar.Series.Add( Xceed.Chart.Core.SeriesType.Bar );
         airplanes.Name = "Airplanes";
         airplanes.MultiBarMode = Xceed.Chart.Core.MultiBarMode.Stacked;
         airplanes.DataLabels.Format = "<value>";
         Xceed.Chart.Core.BarSeries trains = (Xceed.Chart.Core.BarSeries)bar.Series.Add( Xceed.Chart.Core.SeriesType.Bar );
         trains.Name = "Trains";
         trains.MultiBarMode = Xceed.Chart.Core.MultiBarMode.Stacked;
         trains.DataLabels.Format = "<value>";
         Xceed.Chart.Core.BarSeries buses = (Xceed.Chart.Core.BarSeries)bar.Series.Add( Xceed.Chart.Core.SeriesType.Bar );
         buses.Name = "Buses";
         buses.MultiBarMode = Xceed.Chart.Core.MultiBarMode.Stacked;
         buses .DataLabels.Format = "<value>";
         // DataLabels settings
         cars.DataLabels.VertAlign = Xceed.Chart.GraphicsCore.VertAlign.Center;
         airplanes.DataLabels.VertAlign = Xceed.Chart.GraphicsCore.VertAlign.Center;
         trains.DataLabels.VertAlign = Xceed.Chart.GraphicsCore.VertAlign.Center;
         buses.DataLabels.VertAlign = Xceed.Chart.GraphicsCore.VertAlign.Center;
         cars.DataLabels.ArrowLength = 0;
         airplanes.DataLabels.ArrowLength = 0;
         trains.DataLabels.ArrowLength = 0;
         buses.DataLabels.ArrowLength = 0;
         // FillEffect settings
         cars.BarFillEffect.SetSolidColor( System.Drawing.Color.Red );
         airplanes.BarFillEffect.SetSolidColor( System.Drawing.Color.Chocolate );
         trains.BarFillEffect.SetSolidColor( System.Drawing.Color.Gold );
         buses.BarFillEffect.SetSolidColor( System.Drawing.Color.LimeGreen );
         // Values
         cars.Values.FillRandomRange( 5, 20, 100 );
         airplanes.Values.FillRandomRange( 5, 20, 100 );
         trains.Values.FillRandomRange( 5, 20, 100 );
         buses.Values.FillRandomRange( 5, 20, 100 );
         
         // Initialize the second legend
         Xceed.Chart.Core.Legend legend2 = new Xceed.Chart.Core.Legend();
         // Added after the default legend, so it takes index 1; pie.DisplayOnLegend = 1 and the
         // "Legend 2" combo entries depend on that position.
         m_ChartControl.Legends.Add( legend2 );
         legend2.SetPredefinedLegendStyle( Xceed.Chart.Core.PredefinedLegendStyle.Bottom );

         // Pie chart
         Xceed.Chart.Core.Chart pie = m_ChartControl.Charts.Add( );
         // An index into m_ChartControl.Legends, the same value that AttachToLegendCombo's
         // selected index reads and writes.
         pie.DisplayOnLegend = 1;
         pie.View.SetPredefinedProjection( Xceed.Chart.GraphicsCore.PredefinedProjection.Pie3D );
         Xceed.Chart.Core.PieSeries pieSeries = (Xceed.Chart.Core.PieSeries)pie.Series.Add( Xceed.Chart.Core.SeriesType.Pie );
         pieSeries.LabelMode = Xceed.Chart.Core.PieLabelMode.Spider;
         // Add pies
         pieSeries.AddPie( 12, 0, "Cars", new Xceed.Chart.Standard.FillEffect( System.Drawing.Color.Red ), new Xceed.Chart.Standard.LineProperties() );
         pieSeries.AddPie( 42, 0, "Trains", new Xceed.Chart.Standard.FillEffect( System.Drawing.Color.Chocolate ), new Xceed.Chart.Standard.LineProperties() );
         pieSeries.AddPie( 56, 0, "Airplanes", new Xceed.Chart.Standard.FillEffect( System.Drawing.Color.Gold ), new Xceed.Chart.Standard.LineProperties() );
         pieSeries.AddPie( 23, 0, "Buses", new Xceed.Chart.Standard.FillEffect( System.Drawing.Color.LimeGreen ), new Xceed.Chart.Standard.LineProperties() );
         // Configure look
         pieSeries.Appearance.FillMode = Xceed.Chart.Core.AppearanceFillMode.DataPoints;
         // Legend
         pieSeries.Legend.Mode = Xceed.Chart.Core.SeriesLegendMode.DataPoints;
         pieSeries.Legend.Format = "<label> <percent>";
         // Configure chart look
         pie.Margins = new System.Drawing.RectangleF( 58, 10, 35, 80 );
         pie.MarginMode = Xceed.Chart.GraphicsCore.MarginMode.Stretch;
         pie.View.Zoom = 80;

         // Set-up the combos
         this.HorzLegendAlignCombo.Items.Add( "Center" );
         this.HorzLegendAlignCombo.Items.Add( "Left" );
         this.HorzLegendAlignCombo.Items.Add( "Right" );
         
         this.VertLegendAlignCombo.Items.Add( "Center" );
         this.VertLegendAlignCombo.Items.Add( "Top" );
         this.VertLegendAlignCombo.Items.Add( "Bottom" );

         // The item order must match the order of m_ChartControl.Charts, because Update uses the
         // selected index as the chart index: bar at 0, pie at 1.
         this.ActiveChartCombo.Items.Add( "Stack bar" );
         this.ActiveChartCombo.Items.Add( "Pie" );

         this.AttachToLegendCombo.Items.Add( "Legend 1" );
         this.AttachToLegendCombo.Items.Add( "Legend 2" );
         
         this.ActiveLegendCombo.Items.Add( "Legend 1" );
         this.ActiveLegendCombo.Items.Add( "Legend 2" );

         // These selections fire their handlers, and each handler's Update call returns early
         // because m_bUpdating is still true.
         this.ActiveChartCombo.SelectedIndex = 0;
         this.ActiveLegendCombo.SelectedIndex = 0;
         
         this.PredefinedLegendPositionCombo.Items.Add( "Top" );
         this.PredefinedLegendPositionCombo.Items.Add( "Bottom" );
         this.PredefinedLegendPositionCombo.Items.Add( "Left" );
         this.PredefinedLegendPositionCombo.Items.Add( "Right" );
         this.PredefinedLegendPositionCombo.Items.Add( "Top right" );
         this.PredefinedLegendPositionCombo.Items.Add( "Top left" );
         // The handler for this combo does not check m_bUpdating, so this assignment applies
         // predefined style 0 to the legend currently chosen in ActiveLegendCombo (legend 1),
         // replacing the style set on it above.
         this.PredefinedLegendPositionCombo.SelectedIndex = 0;

         m_bUpdating = false;

         // Run only after every combo has items, so that the margin, legend and alignment controls
         // can be loaded from chart 0 and legend 0 without an out-of-range index.
         Update( false );
      }

      /// <summary>
      /// Changing which chart is edited must load that chart's settings into the controls instead
      /// of writing the controls into it, so this passes false.
      /// </summary>
      private void ActiveChartCombo_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         Update( false );
      }

      /// <summary>
      /// Changes the edited chart, so it passes true; the same is done by the alignment and scroll
      /// handlers below.
      /// </summary>
      private void AttachToLegendCombo_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         Update( true );
      }

      private void ActiveLegendCombo_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         Update( false );
      }

      private void HorzLegendAlignCombo_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         Update( true );
      }

      private void VertLegendAlignCombo_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         Update( true );
      }

      /// <summary>
      /// The style is set before Update(false), so the margin and alignment controls then reflect
      /// what the predefined style changed on the legend; the selected index is cast directly, so
      /// the item order must match PredefinedLegendStyle's values.
      /// </summary>
      private void PredefinedLegendPositionCombo_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         Xceed.Chart.Core.Legend legend = m_ChartControl.Legends[this.ActiveLegendCombo.SelectedIndex];
         legend.SetPredefinedLegendStyle( (Xceed.Chart.Core.PredefinedLegendStyle)this.PredefinedLegendPositionCombo.SelectedIndex );
         Update( false );
      }

      /// <summary>
      /// The Scroll event fires only on user interaction, not on the Value assignments in Update,
      /// so these handlers run only for real user changes.
      /// </summary>
      private void LeftChartMarginScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
      {
         Update( true );
      }

      private void TopChartMarginScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
      {
         Update( true );
      }

      private void RightChartMarginScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
      {
         Update( true );
      }

      private void BottomChartMarginScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
      {
         Update( true );
      }

      private void HorzLegendMarginScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
      {
         Update( true );
      }

      private void VertLegendMarginScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
      {
         Update( true );
      }

      /// <summary>
      /// Update(true) writes all controls into the chart and legend chosen by the two selector
      /// combos; Update(false) reads the same properties back into the controls. Either way the
      /// control is repainted afterwards.
      /// </summary>
      private void Update( bool bSave )
      {
         // Guards against re-entry: the SelectedIndex assignments in the read branch raise
         // handlers that call Update(true), which would otherwise write the controls back before
         // they are all loaded.
         if( m_bUpdating )
            return;
         m_bUpdating = true;

         Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[this.ActiveChartCombo.SelectedIndex];
         Xceed.Chart.Core.Legend legend = m_ChartControl.Legends[this.ActiveLegendCombo.SelectedIndex];

         if( bSave )
         {
            chart.DisplayOnLegend = this.AttachToLegendCombo.SelectedIndex;
            // Converts the four edge values back to left, top, width and height: with left 7, top
            // 10, right 46 and bottom 90, the rectangle is (7, 10, 39, 80).
            chart.Margins = new System.Drawing.RectangleF( this.LeftChartMarginScroll.Value, this.TopChartMarginScroll.Value, this.RightChartMarginScrollBar.Value - this.LeftChartMarginScroll.Value, this.BottomChartMarginScroll.Value - this.TopChartMarginScroll.Value );
            legend.HorizontalMargin = this.HorzLegendMarginScroll.Value;
            legend.VerticalMargin = this.VertLegendMarginScroll.Value;
            legend.HorzAlign = (Xceed.Chart.GraphicsCore.HorzAlign)this.HorzLegendAlignCombo.SelectedIndex;
            legend.VertAlign = (Xceed.Chart.GraphicsCore.VertAlign)this.VertLegendAlignCombo.SelectedIndex;
         }
         else
         {
            // Setting the selected index here fires AttachToLegendCombo's handler, whose
            // Update(true) returns at once because the flag is set.
            this.AttachToLegendCombo.SelectedIndex = chart.DisplayOnLegend;
            System.Drawing.RectangleF rc = chart.Margins;
            // Fractions are truncated by the casts. Setting Value to something outside the scroll
            // bar's 0 to 110 range throws ArgumentOutOfRangeException, so the margins stored on
            // the chart must stay inside that range.
            this.LeftChartMarginScroll.Value = (int)rc.Left;
            this.TopChartMarginScroll.Value = (int)rc.Top;
            this.RightChartMarginScrollBar.Value = (int)rc.Right;
            this.BottomChartMarginScroll.Value = (int)rc.Bottom;
            this.HorzLegendMarginScroll.Value = legend.HorizontalMargin;
            this.VertLegendMarginScroll.Value = legend.VerticalMargin;
            // Reverses the casts made in the write branch, so a legend alignment whose value has
            // no combo item would make SelectedIndex throw.
            this.HorzLegendAlignCombo.SelectedIndex = (int)legend.HorzAlign;
            this.VertLegendAlignCombo.SelectedIndex = (int)legend.VertAlign;
         }

         // Cleared before Refresh, so the repaint does not run while the flag still blocks Update.
         m_bUpdating = false;

         m_ChartControl.Refresh();
      }
	}
}
