/*
 * Puts an image frame around a chart's background and lets the user edit it live. The Load handler
 * creates one ImageFrame, attaches it to the inherited m_ChartControl's background, and builds a
 * header plus a line and an area series. It then copies the frame's current sizes into ten numeric
 * spinners. Each spinner change writes all ten values back into the frame and repaints, while
 * m_bUpdating keeps the two copy methods from triggering each other. Two combo boxes pick the
 * frame type and background fill, and three buttons open editors for the frame's fill, shadow and
 * border.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.BackgroundFrame
{
	/// <summary>
	/// Sample panel built on ExampleBaseUC, from which it takes m_ChartControl and whose two
	/// internal members it overrides.
	/// </summary>
	public class ImageBackgroundFrameUC : ExampleBaseUC
	{
		/// <summary>
		/// Returns the help text as one string. The \r\n pairs split it into paragraphs, and each
		/// dashed line describes one group of controls.
		/// </summary>
		internal override string GetDescription()
		{
			return "Demonstrates the built-in Image (artistic) borders of the component. \r\n\r\nImage borders can be useful when you have to build presentation-quality charts or you simply want to achieve better integration with your application design.\r\n\r\n"
				+ "- \"Image border type\" combo box: Chooses an image border type from the .\r\n"
				+ "- \"Fill Effect\", \"Shadow\" and \"Border\" buttons: Allow you to modify the FillEffect, Shadow and LineProperties objects applied on the image frame.\r\n"
				+ "- The rest of the parameters control the size of the image border's tubes and corners. Note that the tube size cannot exceed the corner size.";
		}
		/// <summary>
		/// Makes no change to tbc, so this sample adds no toolbar settings.
		/// </summary>
		internal override void GetToolbarConfig( ToolbarConfig tbc )
		{
		}

		/// <summary>
		/// The single frame that every handler edits. It is null until the Load handler runs, so
		/// the handlers depend on Load having run first.
		/// </summary>
		Xceed.Chart.Standard.ImageFrame m_ImageFrame;
		/// <summary>
		/// Guards against reentry. Setting a spinner's Value raises ValueChanged, which calls
		/// UpdateFrameFromControls. Without this flag, the first spinner set in
		/// UpdateControlsFromFrame would write nine stale spinner values into the frame before they
		/// were read.
		/// </summary>
		bool m_bUpdating;

		private System.Windows.Forms.Button FillEffectButton;
		private System.Windows.Forms.Button ShadowButton;
		private System.Windows.Forms.Button BorderButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox BorderTypeComboBox;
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
		private System.Windows.Forms.NumericUpDown LeftTubeSizeUpDown;
		private System.Windows.Forms.NumericUpDown TopCornersHeightUpDown;
		private System.Windows.Forms.NumericUpDown LeftCornersWidthUpDown;
		private System.Windows.Forms.NumericUpDown RightCornersWidthUpDown;
		private System.Windows.Forms.NumericUpDown BottomCornersHeightUpDown;
		private System.Windows.Forms.NumericUpDown TopTubeSizeUpDown;
		private System.Windows.Forms.NumericUpDown RightTubeSizeUpDown;
		private System.Windows.Forms.NumericUpDown BottomTubeSizeUpDown;
		private System.Windows.Forms.NumericUpDown InnerEdgePercentUpDown;
		private System.Windows.Forms.NumericUpDown OuterEdgePercentUpDown;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox BackgroundFillEffectComboBox;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ImageBackgroundFrameUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
        /// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The disposing flag is true only on an explicit Dispose call, and only then are
			// designer components released. The base class is disposed in both cases.
			if( disposing )
			{
				if (components != null) 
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
			this.FillEffectButton = new System.Windows.Forms.Button();
			this.ShadowButton = new System.Windows.Forms.Button();
			this.BorderButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.BorderTypeComboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.TopCornersHeightUpDown = new System.Windows.Forms.NumericUpDown();
			this.LeftCornersWidthUpDown = new System.Windows.Forms.NumericUpDown();
			this.RightCornersWidthUpDown = new System.Windows.Forms.NumericUpDown();
			this.BottomCornersHeightUpDown = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.LeftTubeSizeUpDown = new System.Windows.Forms.NumericUpDown();
			this.TopTubeSizeUpDown = new System.Windows.Forms.NumericUpDown();
			this.RightTubeSizeUpDown = new System.Windows.Forms.NumericUpDown();
			this.BottomTubeSizeUpDown = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.InnerEdgePercentUpDown = new System.Windows.Forms.NumericUpDown();
			this.OuterEdgePercentUpDown = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.BackgroundFillEffectComboBox = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.TopCornersHeightUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftCornersWidthUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightCornersWidthUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomCornersHeightUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftTubeSizeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopTubeSizeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightTubeSizeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomTubeSizeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InnerEdgePercentUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OuterEdgePercentUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// FillEffectButton
			// 
			this.FillEffectButton.Location = new System.Drawing.Point(15, 53);
			this.FillEffectButton.Name = "FillEffectButton";
			this.FillEffectButton.Size = new System.Drawing.Size(126, 23);
			this.FillEffectButton.TabIndex = 0;
			this.FillEffectButton.Text = "Fill Effect...";
			this.FillEffectButton.Click += new System.EventHandler(this.FillEffectButton_Click);
			// 
			// ShadowButton
			// 
			this.ShadowButton.Location = new System.Drawing.Point(15, 81);
			this.ShadowButton.Name = "ShadowButton";
			this.ShadowButton.Size = new System.Drawing.Size(126, 23);
			this.ShadowButton.TabIndex = 1;
			this.ShadowButton.Text = "Shadow...";
			this.ShadowButton.Click += new System.EventHandler(this.ShadowButton_Click);
			// 
			// BorderButton
			// 
			this.BorderButton.Location = new System.Drawing.Point(15, 109);
			this.BorderButton.Name = "BorderButton";
			this.BorderButton.Size = new System.Drawing.Size(126, 23);
			this.BorderButton.TabIndex = 2;
			this.BorderButton.Text = "Border...";
			this.BorderButton.Click += new System.EventHandler(this.BorderButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(123, 17);
			this.label1.TabIndex = 3;
			this.label1.Text = "Image border type:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// BorderTypeComboBox
			// 
			this.BorderTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BorderTypeComboBox.Items.AddRange(new object[] {
																"None",
																"Raised",
																"Sunken",
																"Emboss",
																"Embed",
																"Rounded",
																"RoundedTop",
																"RoundedBottom",
																"RoundedOpenR",
																"RoundedOpenL",
																"RoundedOpenRL",
																"Colonial",
																"Rectangle",
																"RectangleInnerRounded",
																"RectangleOuterRounded"});
			this.BorderTypeComboBox.Location = new System.Drawing.Point(15, 27);
			this.BorderTypeComboBox.Name = "BorderTypeComboBox";
			this.BorderTypeComboBox.Size = new System.Drawing.Size(126, 21);
			this.BorderTypeComboBox.TabIndex = 4;
			this.BorderTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.BorderTypeComboBox_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(15, 137);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(123, 17);
			this.label2.TabIndex = 5;
			this.label2.Text = "Top corners height";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(15, 184);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(123, 17);
			this.label3.TabIndex = 6;
			this.label3.Text = "Left corners width:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(15, 231);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(123, 17);
			this.label4.TabIndex = 7;
			this.label4.Text = "Right corners width:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(15, 278);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(123, 17);
			this.label5.TabIndex = 8;
			this.label5.Text = "Bottom corners height:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TopCornersHeightUpDown
			// 
			this.TopCornersHeightUpDown.Location = new System.Drawing.Point(15, 159);
			this.TopCornersHeightUpDown.Name = "TopCornersHeightUpDown";
			this.TopCornersHeightUpDown.TabIndex = 9;
			this.TopCornersHeightUpDown.ValueChanged += new System.EventHandler(this.TopCornersHeightUpDown_ValueChanged);
			// 
			// LeftCornersWidthUpDown
			// 
			this.LeftCornersWidthUpDown.Location = new System.Drawing.Point(15, 206);
			this.LeftCornersWidthUpDown.Name = "LeftCornersWidthUpDown";
			this.LeftCornersWidthUpDown.TabIndex = 10;
			this.LeftCornersWidthUpDown.ValueChanged += new System.EventHandler(this.LeftCornersWidthUpDown_ValueChanged);
			// 
			// RightCornersWidthUpDown
			// 
			this.RightCornersWidthUpDown.Location = new System.Drawing.Point(15, 253);
			this.RightCornersWidthUpDown.Name = "RightCornersWidthUpDown";
			this.RightCornersWidthUpDown.TabIndex = 11;
			this.RightCornersWidthUpDown.ValueChanged += new System.EventHandler(this.RightCornersWidthUpDown_ValueChanged);
			// 
			// BottomCornersHeightUpDown
			// 
			this.BottomCornersHeightUpDown.Location = new System.Drawing.Point(15, 300);
			this.BottomCornersHeightUpDown.Name = "BottomCornersHeightUpDown";
			this.BottomCornersHeightUpDown.TabIndex = 12;
			this.BottomCornersHeightUpDown.ValueChanged += new System.EventHandler(this.BottomCornersHeightUpDown_ValueChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(15, 325);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(123, 17);
			this.label6.TabIndex = 13;
			this.label6.Text = "Left tube size:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(15, 372);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(123, 17);
			this.label7.TabIndex = 14;
			this.label7.Text = "Top tube size:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(15, 419);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(123, 17);
			this.label8.TabIndex = 15;
			this.label8.Text = "Right tube size:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(15, 466);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(123, 17);
			this.label9.TabIndex = 16;
			this.label9.Text = "Bottom tube size:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LeftTubeSizeUpDown
			// 
			this.LeftTubeSizeUpDown.Location = new System.Drawing.Point(15, 347);
			this.LeftTubeSizeUpDown.Name = "LeftTubeSizeUpDown";
			this.LeftTubeSizeUpDown.TabIndex = 17;
			this.LeftTubeSizeUpDown.ValueChanged += new System.EventHandler(this.LeftTubeSizeUpDown_ValueChanged);
			// 
			// TopTubeSizeUpDown
			// 
			this.TopTubeSizeUpDown.Location = new System.Drawing.Point(15, 394);
			this.TopTubeSizeUpDown.Name = "TopTubeSizeUpDown";
			this.TopTubeSizeUpDown.TabIndex = 18;
			this.TopTubeSizeUpDown.ValueChanged += new System.EventHandler(this.TopTubeSizeUpDown_ValueChanged);
			// 
			// RightTubeSizeUpDown
			// 
			this.RightTubeSizeUpDown.Location = new System.Drawing.Point(15, 441);
			this.RightTubeSizeUpDown.Name = "RightTubeSizeUpDown";
			this.RightTubeSizeUpDown.TabIndex = 19;
			this.RightTubeSizeUpDown.ValueChanged += new System.EventHandler(this.RightTubeSizeUpDown_ValueChanged);
			// 
			// BottomTubeSizeUpDown
			// 
			this.BottomTubeSizeUpDown.Location = new System.Drawing.Point(15, 488);
			this.BottomTubeSizeUpDown.Name = "BottomTubeSizeUpDown";
			this.BottomTubeSizeUpDown.TabIndex = 20;
			this.BottomTubeSizeUpDown.ValueChanged += new System.EventHandler(this.BottomTubeSizeUpDown_ValueChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(15, 513);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(123, 17);
			this.label10.TabIndex = 21;
			this.label10.Text = "Inner edge percent:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(15, 560);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(123, 17);
			this.label11.TabIndex = 22;
			this.label11.Text = "Outer edge percent:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// InnerEdgePercentUpDown
			// 
			this.InnerEdgePercentUpDown.Location = new System.Drawing.Point(15, 535);
			this.InnerEdgePercentUpDown.Name = "InnerEdgePercentUpDown";
			this.InnerEdgePercentUpDown.TabIndex = 23;
			this.InnerEdgePercentUpDown.ValueChanged += new System.EventHandler(this.InnerEdgePercentUpDown_ValueChanged);
			// 
			// OuterEdgePercentUpDown
			// 
			this.OuterEdgePercentUpDown.Location = new System.Drawing.Point(15, 582);
			this.OuterEdgePercentUpDown.Name = "OuterEdgePercentUpDown";
			this.OuterEdgePercentUpDown.TabIndex = 24;
			this.OuterEdgePercentUpDown.ValueChanged += new System.EventHandler(this.OuterEdgePercentUpDown_ValueChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 613);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(128, 16);
			this.label12.TabIndex = 26;
			this.label12.Text = "Background fill effect:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// BackgroundFillEffectComboBox
			// 
			this.BackgroundFillEffectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BackgroundFillEffectComboBox.Location = new System.Drawing.Point(16, 633);
			this.BackgroundFillEffectComboBox.Name = "BackgroundFillEffectComboBox";
			this.BackgroundFillEffectComboBox.Size = new System.Drawing.Size(128, 21);
			this.BackgroundFillEffectComboBox.TabIndex = 25;
			this.BackgroundFillEffectComboBox.SelectedIndexChanged += new System.EventHandler(this.BackgroundFillEffectComboBox_SelectedIndexChanged);
			// 
			// ImageBackgroundFrameUC
			// 
			this.Controls.Add(this.label12);
			this.Controls.Add(this.BackgroundFillEffectComboBox);
			this.Controls.Add(this.OuterEdgePercentUpDown);
			this.Controls.Add(this.InnerEdgePercentUpDown);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.BottomTubeSizeUpDown);
			this.Controls.Add(this.RightTubeSizeUpDown);
			this.Controls.Add(this.TopTubeSizeUpDown);
			this.Controls.Add(this.LeftTubeSizeUpDown);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.BottomCornersHeightUpDown);
			this.Controls.Add(this.RightCornersWidthUpDown);
			this.Controls.Add(this.LeftCornersWidthUpDown);
			this.Controls.Add(this.TopCornersHeightUpDown);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.BorderTypeComboBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.BorderButton);
			this.Controls.Add(this.ShadowButton);
			this.Controls.Add(this.FillEffectButton);
			this.Name = "ImageBackgroundFrameUC";
			this.Size = new System.Drawing.Size(172, 658);
			this.Load += new System.EventHandler(this.ImageBackgroundFrameUC_Load);
			((System.ComponentModel.ISupportInitialize)(this.TopCornersHeightUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftCornersWidthUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightCornersWidthUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomCornersHeightUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftTubeSizeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopTubeSizeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightTubeSizeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomTubeSizeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InnerEdgePercentUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OuterEdgePercentUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Order matters here: the frame must exist before UpdateControlsFromFrame reads it and
		/// before any handler fires.
		/// </summary>
		private void ImageBackgroundFrameUC_Load(object sender, System.EventArgs e)
		{
			m_ImageFrame = new Xceed.Chart.Standard.ImageFrame();
			m_ChartControl.Background.FrameType = FrameType.ImageFrame;
			m_ChartControl.Background.ImageFrame = m_ImageFrame;

			Xceed.Chart.Standard.ChartLabel chartLabel = m_ChartControl.Labels.AddHeader( "Standard Background Frame" );
			chartLabel.TextProps.FillEffect.Color = Color.Navy;
			chartLabel.VerticalMargin = 0;
			chartLabel.TextProps.Backplane.Visible = false;
			chartLabel.TextProps.Shadow.Type = ShadowType.Bottom;

			m_ChartControl.Background.FillEffect.SetGradient(
				GradientStyle.Vertical,
				GradientVariant.One,
				Color.AliceBlue,
				Color.LightGray );

			BackgroundFillEffectComboBox.Items.Add( "Solid color" );
			BackgroundFillEffectComboBox.Items.Add( "Gradient" );
			BackgroundFillEffectComboBox.Items.Add( "Image" );
			BackgroundFillEffectComboBox.Items.Add( "Pattern" );
			BackgroundFillEffectComboBox.Items.Add( "AdvancedGradient" );
			// Changing SelectedIndex from -1 to 1 raises SelectedIndexChanged. The AliceBlue to
			// BlanchedAlmond gradient from case 1 therefore replaces the AliceBlue to LightGray
			// gradient set just above.
			BackgroundFillEffectComboBox.SelectedIndex = 1;

			// Assumes the control already holds at least one chart.
			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];

			chart.LightModel.SetPredefinedScheme( Xceed.Chart.GraphicsCore.LightScheme.Softness );

			// Series.Add returns a general series, and the cast relies on SeriesType.Line
			// producing a LineSeries.
			LineSeries lineSeries = ( LineSeries )chart.Series.Add( SeriesType.Line );
			lineSeries.Name = "Lines";
			lineSeries.Markers.Visible = true;
			lineSeries.Markers.FillEffect.SetSolidColor( Color.Firebrick );
			lineSeries.DataLabels.Mode = DataLabelsMode.AllData;
			lineSeries.LineStyle = LineSeriesStyle.Step;
			lineSeries.DepthPercent = 70;
			lineSeries.LineFillEffect.SetSolidColor( Color.Yellow );

			lineSeries.Add( 8 );
			lineSeries.Add( 2 );
			lineSeries.Add( 17 );
			lineSeries.Add( 16 );
			lineSeries.Add( 5 );

			AreaSeries areaSeries = ( AreaSeries )chart.Series.Add( SeriesType.Area );
			areaSeries.Name = "Area";
			areaSeries.DataLabels.Format = "<value>";
			areaSeries.AreaFillEffect.Color = Color.RoyalBlue;

			areaSeries.Add( 10 );
			areaSeries.Add( 24 );
			areaSeries.Add( 14 );
			areaSeries.Add( 25 );
			areaSeries.Add( 29 );

			// Fills the spinners from the new frame's own values. BorderTypeComboBox is never
			// given a selection here, so the frame keeps its constructed Type until the user picks
			// one. Each value must fit the spinners' range, because NumericUpDown throws when
			// Value is set outside Minimum to Maximum, and no Maximum is set in the designer.
			UpdateControlsFromFrame();

			m_ChartControl.Refresh();
		}

		/// <summary>
		/// Writes all ten spinners into the frame even when only one changed, then repaints. The
		/// decimal-to-int cast truncates, but the spinners keep their default of zero decimal
		/// places, so a value such as 12 stays 12.
		/// </summary>
		void UpdateFrameFromControls()
		{
			if ( m_bUpdating )
				return;
			m_bUpdating = true;

			m_ImageFrame.TopCornersHeight = (int)TopCornersHeightUpDown.Value;
			m_ImageFrame.LeftCornersWidth = (int)LeftCornersWidthUpDown.Value;
			m_ImageFrame.RightCornersWidth = (int)RightCornersWidthUpDown.Value;
			m_ImageFrame.BottomCornersHeight = (int)BottomCornersHeightUpDown.Value;
			m_ImageFrame.LeftTubeSize = (int)LeftTubeSizeUpDown.Value;
			m_ImageFrame.TopTubeSize = (int)TopTubeSizeUpDown.Value;
			m_ImageFrame.RightTubeSize = (int)RightTubeSizeUpDown.Value;
			m_ImageFrame.BottomTubeSize = (int)BottomTubeSizeUpDown.Value;
			m_ImageFrame.InnerEdgePercent = (int)InnerEdgePercentUpDown.Value;
			m_ImageFrame.OuterEdgePercent = (int)OuterEdgePercentUpDown.Value;

			m_ChartControl.Refresh();

			m_bUpdating = false;
		}

		/// <summary>
		/// Reverse direction of UpdateFrameFromControls. It does not refresh because the frame
		/// itself is unchanged.
		/// </summary>
		void UpdateControlsFromFrame()
		{
			if ( m_bUpdating )
				return;
			m_bUpdating = true;

			TopCornersHeightUpDown.Value = (decimal)m_ImageFrame.TopCornersHeight;
			LeftCornersWidthUpDown.Value = (decimal)m_ImageFrame.LeftCornersWidth;
			RightCornersWidthUpDown.Value = (decimal)m_ImageFrame.RightCornersWidth;
			BottomCornersHeightUpDown.Value = (decimal)m_ImageFrame.BottomCornersHeight;
			LeftTubeSizeUpDown.Value = (decimal)m_ImageFrame.LeftTubeSize;
			TopTubeSizeUpDown.Value = (decimal)m_ImageFrame.TopTubeSize;
			RightTubeSizeUpDown.Value = (decimal)m_ImageFrame.RightTubeSize;
			BottomTubeSizeUpDown.Value = (decimal)m_ImageFrame.BottomTubeSize;
			InnerEdgePercentUpDown.Value = (decimal)m_ImageFrame.InnerEdgePercent;
			OuterEdgePercentUpDown.Value = (decimal)m_ImageFrame.OuterEdgePercent;

			m_bUpdating = false;
		}

		private void FillEffectButton_Click(object sender, System.EventArgs e)
		{
			// Repaints only when ShowEditor returns true. The shadow and border buttons below
			// follow the same pattern.
			if ( m_ImageFrame.FillEffect.ShowEditor() )
				m_ChartControl.Refresh();
		}

		private void ShadowButton_Click(object sender, System.EventArgs e)
		{
			if ( m_ImageFrame.Shadow.ShowEditor() )
				m_ChartControl.Refresh();
		}

		private void BorderButton_Click(object sender, System.EventArgs e)
		{
			if ( m_ImageFrame.Border.ShowEditor() )
				m_ChartControl.Refresh();
		}

		/// <summary>
		/// All ten spinner handlers just delegate to UpdateFrameFromControls, so adding a new size
		/// field means updating both copy methods.
		/// </summary>
		private void TopCornersHeightUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateFrameFromControls();
		}

		private void LeftCornersWidthUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateFrameFromControls();
		}

		private void RightCornersWidthUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateFrameFromControls();
		}

		private void BottomCornersHeightUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateFrameFromControls();
		}

		private void LeftTubeSizeUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateFrameFromControls();
		}

		private void TopTubeSizeUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateFrameFromControls();
		}

		private void RightTubeSizeUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateFrameFromControls();
		}

		private void BottomTubeSizeUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateFrameFromControls();
		}

		private void InnerEdgePercentUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateFrameFromControls();
		}

		private void OuterEdgePercentUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateFrameFromControls();
		}

		private void BorderTypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The cast maps combo position i to the ImageFrameType whose underlying value is i, so
			// item 2 ("Sunken") becomes value 2. Reordering or inserting items in the designer
			// list breaks this mapping.
			m_ImageFrame.Type = ( ImageFrameType )BorderTypeComboBox.SelectedIndex;

			m_ChartControl.Refresh();
		}

		private void BackgroundFillEffectComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Cases follow the order of items added in the Load handler (0 solid, 1 gradient, 2
			// image, 3 pattern, 4 advanced gradient). If SelectedIndex is -1, no case matches and
			// only the refresh below runs.
			switch ( BackgroundFillEffectComboBox.SelectedIndex )
			{
				case 0:
					m_ChartControl.Background.FillEffect.SetSolidColor( Color.BlanchedAlmond );
					break;

				case 1:
					m_ChartControl.Background.FillEffect.SetGradient(
						GradientStyle.Vertical,
						GradientVariant.One,
						Color.AliceBlue,
						Color.BlanchedAlmond );
					break;

				case 2:
				{
					// Builds a new ResourceManager on every selection and reads the "Back" bitmap
					// from the sample assembly's embedded resource set.
					System.Resources.ResourceManager resManager = new System.Resources.ResourceManager( "Xceed.Chart.Samples.Explorer.Images", GetType().Assembly );
					m_ChartControl.Background.FillEffect.SetBitmap( ( Bitmap )resManager.GetObject( "Back" ) );
					// Stretch layout scales the bitmap to fill the whole background instead of
					// keeping its own size.
					FillEffectMapping mapping = new FillEffectMapping();
					mapping.MapLayout = MapLayout.Stretch;
					m_ChartControl.Background.FillEffect.Mapping = mapping;
				}
					break;

				case 3:
					m_ChartControl.Background.FillEffect.SetPattern(
						System.Drawing.Drawing2D.HatchStyle.Divot,
						Color.BlueViolet,
						Color.Beige );
					break;

				case 4:
					m_ChartControl.Background.FillEffect.SetPredefinedAdvancedGradient(
						AdvancedGradientScheme.Scheme12,
						12 );
					break;

			}

			// Repaints once for whichever fill was applied.
			m_ChartControl.Refresh();
		}
	}
}
