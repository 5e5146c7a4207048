/*
 * Builds a bar chart sample whose side panel edits the outer, inner and minor tick marks of the
 * chart's PrimaryY axis. The Load handler stores the first chart in m_Chart, sets up the header,
 * axes and series, then pushes the axis state into the controls. Because setting Checked fires
 * CheckedChanged, the first tick width writes happen during Load. After that, each check box,
 * scroll bar and button handler writes one property of the PrimaryY axis and calls Refresh to
 * redraw. The three color buttons share one ColorDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Axes.General
{
	/// <summary>
	/// Summary description for AxisTicksUC.
	/// </summary>
	public class AxisTicksUC : Xceed.Chart.Samples.Explorer.ExampleBaseUC
	{
		/// <summary>
		/// Set in the Load handler from the first chart of the control; every handler below reads
		/// the PrimaryY axis through it, so none of them may run before Load.
		/// </summary>
		Core.Chart m_Chart;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button InnerColorButton;
		private System.Windows.Forms.Button OuterColorButton;
		/// <summary>
		/// The length scroll bars keep the default Minimum of 0 and Maximum of 100, and with
		/// LargeChange at 1 the whole range is reachable, so tick lengths run from 0 to 10.0 in
		/// steps of 0.1.
		/// </summary>
		private System.Windows.Forms.HScrollBar InnerLengthScroll;
		private System.Windows.Forms.HScrollBar OuterLengthScroll;
		private System.Windows.Forms.CheckBox OuterTicksCheck;
		private System.Windows.Forms.CheckBox InnerTicksCheck;
		private System.Windows.Forms.Button MinorColorButton;
		private System.Windows.Forms.HScrollBar MinorLengthScroll;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox MinorTicksCheck;
		/// <summary>
		/// One dialog serves all three color buttons, so each click handler loads it with its own
		/// tick color before showing it.
		/// </summary>
		private System.Windows.Forms.ColorDialog colorDialog1;

		#region GetDescription

		/// <summary>
		/// Returns fixed help text that names the controls by their captions, so it has to stay in
		/// step with the Text values set in InitializeComponent.
		/// </summary>
		internal override string GetDescription()
		{
			return "Demonstrates user control over the appearance of the axis tick marks. " +
				"\r\n\r\n- \"Show outer/inner/minor ticks\" checkboxes: Control the visibility of the ticks." +
				"\r\n- \"Outer/inner/minor tick " +
				"length\" scrollers: Control the length of the ticks." +
				"\r\n- \"Outer/Inner/Minor Tick Color\" buttons: Control the color of the ticks.";
		}

		#endregion

		#region GetToolbarConfig

		/// <summary>
		/// Leaves tbc untouched, so this sample adds nothing to the toolbar configuration.
		/// </summary>
		internal override void GetToolbarConfig( ToolbarConfig tbc )
		{
		}

		#endregion

		#region Windows Form Interface Stuff

		private System.ComponentModel.Container components = null;

		public AxisTicksUC()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes components when disposing is true and components is non-null, then always calls
		/// the base so the control itself is released.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.InnerTicksCheck = new System.Windows.Forms.CheckBox();
			this.OuterTicksCheck = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.InnerColorButton = new System.Windows.Forms.Button();
			this.OuterColorButton = new System.Windows.Forms.Button();
			this.InnerLengthScroll = new System.Windows.Forms.HScrollBar();
			this.OuterLengthScroll = new System.Windows.Forms.HScrollBar();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.MinorTicksCheck = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.MinorColorButton = new System.Windows.Forms.Button();
			this.MinorLengthScroll = new System.Windows.Forms.HScrollBar();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.InnerTicksCheck);
			this.groupBox1.Controls.Add(this.OuterTicksCheck);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.InnerColorButton);
			this.groupBox1.Controls.Add(this.OuterColorButton);
			this.groupBox1.Controls.Add(this.InnerLengthScroll);
			this.groupBox1.Controls.Add(this.OuterLengthScroll);
			this.groupBox1.Location = new System.Drawing.Point(9, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(153, 253);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Major Ticks";
			// 
			// InnerTicksCheck
			// 
			this.InnerTicksCheck.Location = new System.Drawing.Point(10, 47);
			this.InnerTicksCheck.Name = "InnerTicksCheck";
			this.InnerTicksCheck.Size = new System.Drawing.Size(116, 21);
			this.InnerTicksCheck.TabIndex = 15;
			this.InnerTicksCheck.Text = "Show Inner Ticks";
			this.InnerTicksCheck.CheckedChanged += new System.EventHandler(this.InnerTicksCheck_CheckedChanged);
			// 
			// OuterTicksCheck
			// 
			this.OuterTicksCheck.Location = new System.Drawing.Point(10, 23);
			this.OuterTicksCheck.Name = "OuterTicksCheck";
			this.OuterTicksCheck.Size = new System.Drawing.Size(116, 21);
			this.OuterTicksCheck.TabIndex = 14;
			this.OuterTicksCheck.Text = "Show Outer Ticks";
			this.OuterTicksCheck.CheckedChanged += new System.EventHandler(this.OuterTicksCheck_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 136);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(116, 18);
			this.label2.TabIndex = 13;
			this.label2.Text = "Inner Tick Length:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 89);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(116, 19);
			this.label1.TabIndex = 12;
			this.label1.Text = "Outer Tick Length:";
			// 
			// InnerColorButton
			// 
			this.InnerColorButton.Location = new System.Drawing.Point(10, 216);
			this.InnerColorButton.Name = "InnerColorButton";
			this.InnerColorButton.Size = new System.Drawing.Size(116, 22);
			this.InnerColorButton.TabIndex = 11;
			this.InnerColorButton.Text = "Inner Tick Color";
			this.InnerColorButton.Click += new System.EventHandler(this.InnerColorButton_Click);
			// 
			// OuterColorButton
			// 
			this.OuterColorButton.Location = new System.Drawing.Point(10, 186);
			this.OuterColorButton.Name = "OuterColorButton";
			this.OuterColorButton.Size = new System.Drawing.Size(116, 22);
			this.OuterColorButton.TabIndex = 10;
			this.OuterColorButton.Text = "Outer Tick Color";
			this.OuterColorButton.Click += new System.EventHandler(this.OuterColorButton_Click);
			// 
			// InnerLengthScroll
			// 
			this.InnerLengthScroll.LargeChange = 1;
			this.InnerLengthScroll.Location = new System.Drawing.Point(10, 155);
			this.InnerLengthScroll.Name = "InnerLengthScroll";
			this.InnerLengthScroll.Size = new System.Drawing.Size(116, 16);
			this.InnerLengthScroll.TabIndex = 9;
			this.InnerLengthScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.InnerLengthScroll_Scroll);
			// 
			// OuterLengthScroll
			// 
			this.OuterLengthScroll.LargeChange = 1;
			this.OuterLengthScroll.Location = new System.Drawing.Point(10, 108);
			this.OuterLengthScroll.Name = "OuterLengthScroll";
			this.OuterLengthScroll.Size = new System.Drawing.Size(116, 16);
			this.OuterLengthScroll.TabIndex = 8;
			this.OuterLengthScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OuterLengthScroll_Scroll);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.MinorTicksCheck);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.MinorColorButton);
			this.groupBox2.Controls.Add(this.MinorLengthScroll);
			this.groupBox2.Location = new System.Drawing.Point(9, 270);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(155, 159);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Minor Ticks:";
			// 
			// MinorTicksCheck
			// 
			this.MinorTicksCheck.Location = new System.Drawing.Point(10, 28);
			this.MinorTicksCheck.Name = "MinorTicksCheck";
			this.MinorTicksCheck.Size = new System.Drawing.Size(116, 21);
			this.MinorTicksCheck.TabIndex = 9;
			this.MinorTicksCheck.Text = "Show Minor Ticks";
			this.MinorTicksCheck.CheckedChanged += new System.EventHandler(this.MinorTicksCheck_CheckedChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(116, 17);
			this.label3.TabIndex = 8;
			this.label3.Text = "Minor Tick Length:";
			// 
			// MinorColorButton
			// 
			this.MinorColorButton.Location = new System.Drawing.Point(10, 123);
			this.MinorColorButton.Name = "MinorColorButton";
			this.MinorColorButton.Size = new System.Drawing.Size(116, 22);
			this.MinorColorButton.TabIndex = 7;
			this.MinorColorButton.Text = "Minor Tick Color";
			this.MinorColorButton.Click += new System.EventHandler(this.MinorColorButton_Click);
			// 
			// MinorLengthScroll
			// 
			this.MinorLengthScroll.LargeChange = 1;
			this.MinorLengthScroll.Location = new System.Drawing.Point(10, 93);
			this.MinorLengthScroll.Name = "MinorLengthScroll";
			this.MinorLengthScroll.Size = new System.Drawing.Size(116, 16);
			this.MinorLengthScroll.TabIndex = 6;
			this.MinorLengthScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.MinorLengthScroll_Scroll);
			// 
			// AxisTicksUC
			// 
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "AxisTicksUC";
			this.Size = new System.Drawing.Size(175, 438);
			this.Load += new System.EventHandler(this.AxisTicksUC_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Runs once when the control loads: builds the header, a five-bar series and a primary Y
		/// axis with three minor ticks per interval, then syncs the controls to the axis.
		/// </summary>
		private void AxisTicksUC_Load(object sender, System.EventArgs e)
		{
			m_ChartControl.Settings.RenderDevice = RenderDevice.OpenGL;

			m_ChartControl.Background.FillEffect.SetGradient(
				GradientStyle.Horizontal,
				GradientVariant.Variant2,
				Color.White,
				Color.FromArgb(234,234,244 ));

			// INIT HEADER

			ChartLabel header = m_ChartControl.Labels.AddHeader( "Axis Ticks" );
			
			header.TextProps.Backplane.Visible = false;
			header.TextProps.Shadow.Type = ShadowType.Solid;
			header.TextProps.HorzAlign = HorzAlign.Center;
			header.TextProps.VertAlign = VertAlign.Center;
			header.HorizontalMargin = 2.0f;
			header.VerticalMargin = 2.0f;

			// CHART SETTINGS

			m_Chart = m_ChartControl.Charts[0];

			m_Chart.Axis( StandardAxis.PrimaryZ ).Visible = false;
			((AxisScale)m_Chart.Axis( StandardAxis.PrimaryY ).NumericScale ).MinorTickCount = 3;

			// INIT SERIES

			BarSeries series = (BarSeries)m_Chart.Series.Add( SeriesType.Bar );
			// Five random bars give the Y axis a range, so its major and minor ticks have
			// something to mark.
			series.Values.FillRandom( 5 );
			series.BarFillEffect.SetSolidColor( Color.DarkOrchid  );
			((Core.Series)series ).DataLabels.Format = "<value>";
			((SeriesBase)series ).Name = "Bars";

			// INIT CONTROLS

			OuterTicksCheck.Checked = true;
			// Setting Checked fires CheckedChanged, which writes a line width of 1 to each tick
			// line; m_Chart must already be assigned here.
			InnerTicksCheck.Checked = true;
			MinorTicksCheck.Checked = true;
			
			// The scroll value is the length in tenths, the scale the scroll handlers divide by 10.
			// For example, a length of 5 shows as 50.
			OuterLengthScroll.Value = ( int )( m_Chart.Axis( StandardAxis.PrimaryY ).OuterTickLength * 10 );
			// Setting Value outside 0 to 100 throws ArgumentOutOfRangeException, so the tick
			// lengths read here must lie between 0 and 10; the int cast truncates, so a length of
			// 2.57 shows as 25.
			InnerLengthScroll.Value = ( int )( m_Chart.Axis( StandardAxis.PrimaryY ).InnerTickLength * 10 );
			MinorLengthScroll.Value = ( int )( m_Chart.Axis( StandardAxis.PrimaryY ).MinorTickLength * 10 );
		}

		/// <summary>
		/// Ticks are hidden by setting their line width to 0 rather than through a visibility flag;
		/// checking the box again restores a width of 1, not any earlier width.
		/// </summary>
		private void OuterTicksCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			int lineWidth = OuterTicksCheck.Checked ? 1 : 0;
			m_Chart.Axis( StandardAxis.PrimaryY ).OuterTickLine.Width = lineWidth;
			// Refresh repaints the chart control at once, so the new width shows without waiting
			// for another redraw.
			m_ChartControl.Refresh();
		}

		/// <summary>
		/// Same width toggle as for the outer ticks, applied to InnerTickLine.
		/// </summary>
		private void InnerTicksCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			int lineWidth = InnerTicksCheck.Checked ? 1 : 0;
			m_Chart.Axis( StandardAxis.PrimaryY ).InnerTickLine.Width = lineWidth;
			m_ChartControl.Refresh();
		}

		/// <summary>
		/// Same width toggle, applied to MinorTickLine; these are the three ticks per interval set
		/// by MinorTickCount in Load.
		/// </summary>
		private void MinorTicksCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			int lineWidth = MinorTicksCheck.Checked ? 1 : 0;
			m_Chart.Axis( StandardAxis.PrimaryY ).MinorTickLine.Width = lineWidth;
			m_ChartControl.Refresh();
		}

		private void OuterLengthScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Each scroll step is a tenth of a length unit: a value of 25 gives a tick length of
			// 2.5.
			m_Chart.Axis( StandardAxis.PrimaryY ).OuterTickLength = OuterLengthScroll.Value / 10.0f;
			m_ChartControl.Refresh();
		}

		/// <summary>
		/// Same tenths scale as the outer length, so a value of 15 gives an inner tick length of
		/// 1.5.
		/// </summary>
		private void InnerLengthScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			m_Chart.Axis( StandardAxis.PrimaryY ).InnerTickLength = InnerLengthScroll.Value / 10.0f;
			m_ChartControl.Refresh();
		}

		/// <summary>
		/// Minor ticks use the same tenths scale, so a value of 8 gives a minor tick length of 0.8.
		/// </summary>
		private void MinorLengthScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			m_Chart.Axis( StandardAxis.PrimaryY ).MinorTickLength = MinorLengthScroll.Value / 10.0f;
			m_ChartControl.Refresh();
		}

		/// <summary>
		/// The color is written back whatever the dialog returns; on Cancel the dialog keeps the
		/// color it was given, so the tick color stays as it was.
		/// </summary>
		private void OuterColorButton_Click(object sender, System.EventArgs e)
		{
			// initialize our color picker
			this.colorDialog1.Color = m_Chart.Axis( StandardAxis.PrimaryY ).OuterTickLine.Color;

			// show the dialog
			this.colorDialog1.ShowDialog();

			// set the new tick color
			m_Chart.Axis( StandardAxis.PrimaryY ).OuterTickLine.Color = this.colorDialog1.Color;
			m_ChartControl.Refresh();
		}

		/// <summary>
		/// The shared dialog is loaded with the inner tick color first. Without that step it would
		/// open on the last color picked through another button, and Cancel would copy that color
		/// onto the inner ticks.
		/// </summary>
		private void InnerColorButton_Click(object sender, System.EventArgs e)
		{
			// initialize our color picker
			this.colorDialog1.Color = m_Chart.Axis( StandardAxis.PrimaryY ).InnerTickLine.Color;

			// show the dialog
			this.colorDialog1.ShowDialog();

			// set the new tick color
			m_Chart.Axis( StandardAxis.PrimaryY ).InnerTickLine.Color = this.colorDialog1.Color;
			m_ChartControl.Refresh();
		}

		/// <summary>
		/// Same load, show and write-back sequence as the other color buttons, applied to
		/// MinorTickLine.
		/// </summary>
		private void MinorColorButton_Click(object sender, System.EventArgs e)
		{
			// initialize our color picker
			this.colorDialog1.Color = m_Chart.Axis( StandardAxis.PrimaryY ).MinorTickLine.Color;

			// show the dialog
			this.colorDialog1.ShowDialog();

			// set the new tick color
			m_Chart.Axis( StandardAxis.PrimaryY ).MinorTickLine.Color = this.colorDialog1.Color;
			m_ChartControl.Refresh();
		}
	}
}
