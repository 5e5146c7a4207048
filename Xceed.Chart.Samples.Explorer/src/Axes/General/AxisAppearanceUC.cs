/*
 * A sample panel that builds a one-series bar chart on load and then lets the user restyle the
 * chart's left axis. The Load handler sets up the chart, stores its first chart in m_Chart, fills
 * the style combo and seeds the size scroller from the axis width. Every other handler reads
 * m_Chart, so Load must run first. Each handler changes one property of the left axis, or opens
 * that property's editor, and then calls Refresh so the control redraws. The combo selection also
 * enables or disables the fill and size controls to match the chosen style.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.Axes.General
{
	public class AxisAppearanceUC : ExampleBaseUC
	{
		/// <summary>
		/// Assigned only in the Load handler and used by every event handler, so none of them may
		/// fire before Load has run.
		/// </summary>
		private Xceed.Chart.Core.Chart m_Chart;
		private System.Windows.Forms.ComboBox AxisStyleCombo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button LineBorderButton;
		private System.Windows.Forms.Button FillingColorButton;
		private System.Windows.Forms.Button TextsFontButton;
		private System.Windows.Forms.HScrollBar AxisSizeScroll;
		private System.Windows.Forms.TextBox TitleText;
		private System.Windows.Forms.Button TitleFontButton;


		/// <summary>
		/// Returns this sample's help text, built by joining literals with CRLF breaks.
		/// </summary>
		internal override string GetDescription()
		{
			return "Demonstrates user control over axis appearance."+
			"\r\n\r\n\"Axis Style\" combo: Controls the way in which the axis is displayed. Possible values are:"+
			"\r\n- Line: The axis is displayed as a simple line. In this mode the user can control the line color from the Axis Line Color button."+
			"\r\n- Bar: The axis is displayed as a bar. The filling color of the bar is determined from the Axis Filling Color button. The Axis Line Color button controls the bar's border color."+
			"\r\n- Tube: The axis is displayed as a tube. The filling color of the tube is determined from the Axis Filling Color button. The Axis Line Color button controls the tube' border color."+
			"\r\n\r\n\"Axis line width\" scroller: If the axis is displayed as a line, the scroller controls the width of the axis line. Otherwise, it controls the width of the bar or tube border.\r\n\"Axis size\" scroller: If the axis is displayed as a bar or tube, the scroller controls the width of the displayed bar or tube, respectively."+
			"\r\n\r\n\"Title text\" edit: Specifies the axis title's text.\r\n\"Title Font\" button: Controls the title font and color.\r\n\"Axis Text Font\" button: Controls the font and color of the axis text." ;
		}


		/// <summary>
		/// Leaves the toolbar configuration unchanged.
		/// </summary>
		internal override void GetToolbarConfig(ToolbarConfig tbc)
		{
		}


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only creates and wires the controls here; all chart setup waits for the Load event.
		/// </summary>
		public AxisAppearanceUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


		#region Dispose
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
		#endregion


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AxisStyleCombo = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.LineBorderButton = new System.Windows.Forms.Button();
			this.FillingColorButton = new System.Windows.Forms.Button();
			this.TextsFontButton = new System.Windows.Forms.Button();
			this.AxisSizeScroll = new System.Windows.Forms.HScrollBar();
			this.label2 = new System.Windows.Forms.Label();
			this.TitleText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.TitleFontButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// AxisStyleCombo
			// 
			this.AxisStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AxisStyleCombo.Location = new System.Drawing.Point(9, 27);
			this.AxisStyleCombo.Name = "AxisStyleCombo";
			this.AxisStyleCombo.Size = new System.Drawing.Size(137, 21);
			this.AxisStyleCombo.TabIndex = 0;
			this.AxisStyleCombo.SelectedIndexChanged += new System.EventHandler(this.AxisStyleCombo_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(137, 15);
			this.label1.TabIndex = 1;
			this.label1.Text = "Axis Style:";
			// 
			// LineBorderButton
			// 
			this.LineBorderButton.Location = new System.Drawing.Point(9, 60);
			this.LineBorderButton.Name = "LineBorderButton";
			this.LineBorderButton.Size = new System.Drawing.Size(137, 24);
			this.LineBorderButton.TabIndex = 2;
			this.LineBorderButton.Text = "Axis Border Properties...";
			this.LineBorderButton.Click += new System.EventHandler(this.LineBorderButton_Click);
			// 
			// FillingColorButton
			// 
			this.FillingColorButton.Location = new System.Drawing.Point(9, 91);
			this.FillingColorButton.Name = "FillingColorButton";
			this.FillingColorButton.Size = new System.Drawing.Size(137, 24);
			this.FillingColorButton.TabIndex = 3;
			this.FillingColorButton.Text = "Axis Fill Effect...";
			this.FillingColorButton.Click += new System.EventHandler(this.FillingColorButton_Click);
			// 
			// TextsFontButton
			// 
			this.TextsFontButton.Location = new System.Drawing.Point(9, 262);
			this.TextsFontButton.Name = "TextsFontButton";
			this.TextsFontButton.Size = new System.Drawing.Size(137, 24);
			this.TextsFontButton.TabIndex = 4;
			this.TextsFontButton.Text = "Axis Texts Properties...";
			this.TextsFontButton.Click += new System.EventHandler(this.TextsFontButton_Click);
			// 
			// AxisSizeScroll
			// 
			this.AxisSizeScroll.LargeChange = 1;
			this.AxisSizeScroll.Location = new System.Drawing.Point(9, 144);
			this.AxisSizeScroll.Name = "AxisSizeScroll";
			this.AxisSizeScroll.Size = new System.Drawing.Size(137, 16);
			this.AxisSizeScroll.TabIndex = 5;
			this.AxisSizeScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.AxisSizeScroll_Scroll);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(137, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Axis Size:";
			// 
			// TitleText
			// 
			this.TitleText.Location = new System.Drawing.Point(9, 193);
			this.TitleText.Name = "TitleText";
			this.TitleText.Size = new System.Drawing.Size(137, 20);
			this.TitleText.TabIndex = 9;
			this.TitleText.Text = "";
			this.TitleText.TextChanged += new System.EventHandler(this.TitleText_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(9, 174);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(137, 15);
			this.label4.TabIndex = 10;
			this.label4.Text = "Title Text:";
			// 
			// TitleFontButton
			// 
			this.TitleFontButton.Location = new System.Drawing.Point(9, 231);
			this.TitleFontButton.Name = "TitleFontButton";
			this.TitleFontButton.Size = new System.Drawing.Size(137, 24);
			this.TitleFontButton.TabIndex = 11;
			this.TitleFontButton.Text = "Title Text Properties...";
			this.TitleFontButton.Click += new System.EventHandler(this.TitleFontButton_Click);
			// 
			// AxisAppearanceUC
			// 
			this.Controls.Add(this.TitleFontButton);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.TitleText);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.AxisSizeScroll);
			this.Controls.Add(this.TextsFontButton);
			this.Controls.Add(this.FillingColorButton);
			this.Controls.Add(this.LineBorderButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.AxisStyleCombo);
			this.Name = "AxisAppearanceUC";
			this.Size = new System.Drawing.Size(160, 311);
			this.Load += new System.EventHandler(this.AxisAppearanceUC_Load);
			this.ResumeLayout(false);

		}
		#endregion


		private void AxisAppearanceUC_Load(object sender, System.EventArgs e)
		{
			// Chart init
			m_ChartControl.Settings.RenderDevice = RenderDevice.OpenGL;
			m_ChartControl.Background.FillEffect.SetGradient (GradientStyle.Horizontal, GradientVariant.Variant2, Color.White, Color.FromArgb(234, 234, 244));
			ChartLabel header = m_ChartControl.Labels.AddHeader("Axis Appearance");
			header.TextProps.Backplane.Visible = false;
			header.TextProps.Shadow.Type = ShadowType.Solid;
			header.TextProps.HorzAlign = HorzAlign.Center;
			header.TextProps.VertAlign = VertAlign.Center;
			header.HorizontalMargin = 2;
			header.VerticalMargin = 2;

			// Takes the control's first chart, so the chart control must already hold at least
			// one.
			m_Chart = m_ChartControl.Charts[0];
			// Make axis invisible since only the Left axis will be used in the demo.
			m_Chart.Axis( StandardAxis.Depth ).Visible = false;

			// Add a Bar series to the chart
			BarSeries OnlyBarSeries;
			// Series.Add returns a general series type; the cast to BarSeries holds because
			// SeriesType.Bar was requested.
			OnlyBarSeries = (BarSeries)m_Chart.Series.Add( SeriesType.Bar );
			OnlyBarSeries.Values.FillRandom( 5 );

			// Change some of the displayed bar's appearance
			OnlyBarSeries.BarFillEffect.SetSolidColor( Color.RoyalBlue) ;
			OnlyBarSeries.Name = "Bars" ;
			// Data labels show only each bar's value.
			OnlyBarSeries.DataLabels.Format = "<value>" ;


			// Init the Axis Style combo
			AxisStyleCombo.Items.Add( "Line" );
			AxisStyleCombo.Items.Add( "Bar" );
			AxisStyleCombo.Items.Add( "Tube" );
			// Setting the index raises SelectedIndexChanged, which applies the Line style and
			// disables the fill button and size scroller. m_Chart must therefore be assigned
			// before this line.
			AxisStyleCombo.SelectedIndex = 0 ;

			// The scroller stores ten times the axis width, so it moves in steps of 0.1 (width 2.5
			// gives 25). The int cast truncates, and WinForms throws if the result falls outside
			// the scroller's Minimum to Maximum range.
			this.AxisSizeScroll.Value = (int)( m_Chart.Axis( StandardAxis.Left ).Width * 10 ) ;
		}


		/// <summary>
		/// Cases 0 to 2 match the order in which Load added Line, Bar and Tube.
		/// </summary>
		private void AxisStyleCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Determine the axis style
			switch ( AxisStyleCombo.SelectedIndex )
			{
				case 0: // Line
					// Set the Axis style
					m_Chart.Axis( StandardAxis.Left ).AxisStyle = AxisStyle.Line;

					// Disable some controls
					this.FillingColorButton.Enabled = false ;
					// A line axis has no fill or bar width, so these controls would have no
					// effect.
					this.AxisSizeScroll.Enabled = false ;
					break;

				case 1: // Bar
					// Set the Axis style
					m_Chart.Axis( StandardAxis.Left ).AxisStyle = AxisStyle.Bar;

					// Enable some controls
					this.FillingColorButton.Enabled = true ;
					this.AxisSizeScroll.Enabled = true ;
					break;

				case 2: // Tube
					// Set the Axis style
					m_Chart.Axis( StandardAxis.Left ).AxisStyle = AxisStyle.Tube;

					// Enable some controls
					this.FillingColorButton.Enabled = true ;
					this.AxisSizeScroll.Enabled = true ;
					break;

			}

			// Repaint chart
			m_ChartControl.Refresh() ;
		}


		private void LineBorderButton_Click(object sender, System.EventArgs e)
		{
			// ShowEditor returns a bool, and the chart is redrawn only when it returns true. The
			// other editor buttons follow the same pattern.
			if( m_Chart.Axis( StandardAxis.Left ).Border.ShowEditor() )
			{
				m_ChartControl.Refresh() ;
			}
		}


		private void FillingColorButton_Click(object sender, System.EventArgs e)
		{
			if( m_Chart.Axis( StandardAxis.Left ).FillEffect.ShowEditor() )
			{
				m_ChartControl.Refresh() ;
			}
		}


		private void TextsFontButton_Click(object sender, System.EventArgs e)
		{
			if( m_Chart.Axis( StandardAxis.Left ).Text.ShowEditor() )
			{
				m_ChartControl.Refresh() ;
			}
		}


		private void AxisSizeScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Reverses the tenfold scaling from Load, e.g. a value of 25 gives a width of 2.5.
			m_Chart.Axis( StandardAxis.Left ).Width = AxisSizeScroll.Value / 10f ;
			m_ChartControl.Refresh() ;
		}

		private void TitleText_TextChanged(object sender, System.EventArgs e)
		{
			// TextChanged fires on every keystroke, so the title is reset and the chart redrawn
			// once per character. Clearing the box sets an empty title.
			m_Chart.Axis( StandardAxis.Left ).Title = TitleText.Text ;
			m_ChartControl.Refresh() ;
		}

		private void TitleFontButton_Click(object sender, System.EventArgs e)
		{
			// This TitleText is the axis's title-text property, not the TextBox field of the same
			// name.
			if( m_Chart.Axis( StandardAxis.Left ).TitleText.ShowEditor() )
			{
				m_ChartControl.Refresh() ;
			}
		}
	}
}
