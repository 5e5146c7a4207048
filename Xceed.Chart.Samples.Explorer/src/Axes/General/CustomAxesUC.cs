/*
 * Builds a chart sample with two line series and one extra vertical axis, then lets the user move
 * that axis and pick which Y axis the second series is scaled on. The Load handler creates the
 * axis, stores its id, adds both series and sets up the three controls. The scroll, combo and
 * checkbox handlers each fetch the axis by that id, change one setting and refresh the chart
 * control. Every handler depends on m_Chart and customAxisId, which are only set in Load.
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
	/// Summary description for CustomAxesUC.
	/// </summary>
	public class CustomAxesUC : Xceed.Chart.Samples.Explorer.ExampleBaseUC
	{
		/// <summary>
		/// Chart taken from the control in Load; every handler reaches the custom axis and the
		/// series through it.
		/// </summary>
		Core.Chart m_Chart;
		/// <summary>
		/// Id given to the custom axis when it is added. The handlers look the axis up by this id
		/// and also pass it to DisplayOnAxis.
		/// </summary>
		int customAxisId;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.HScrollBar OffsetScroll;
		private System.Windows.Forms.ComboBox PositionCombo;
		private System.Windows.Forms.CheckBox UseCustomAxisCheck;

		#region GetDescription

		internal override string GetDescription()
		{
			return "Xceed Chart for .NET can have an unlimited number of custom vertical " +
				"and horizontal axes. The user can specify the axis on which a particular " +
				"series is scaled. " + 
				"\r\nIn this example the red axis is a custom axis, which is originally " +
				"created with a vertical orientation and a Left–Front position. Since " +
				"the PrimaryY axis is also by default displayed with a Left–Front position, " +
				"the custom axis position is offset to avoid an overlapping effect. " + 
				"\r\n- \"Custom axis predefined position\" combo box: Change the predefined " +
				"position of the axis.\r\n- \"Custom axis\" scroller: Controls the offset of " +
				"the axis from the specified predefined position. \r\n- \"Use custom axis for " +
				"the red line\" checkbox: Controls whether or not the line series painted " +
				"in red must be scaled on the custom axis.";
		}

		#endregion

		#region GetToolbarConfig

		internal override void GetToolbarConfig( ToolbarConfig tbc )
		{
		}

		#endregion

		#region Windows Form Interface Stuff

		private System.ComponentModel.Container components = null;

		public CustomAxesUC()
		{
			InitializeComponent();
		}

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

		/// <summary>
		/// The -50..50 scroll range set here is replaced in Load by a range based on the chart
		/// width.
		/// </summary>
		private void InitializeComponent()
		{
			this.OffsetScroll = new System.Windows.Forms.HScrollBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.PositionCombo = new System.Windows.Forms.ComboBox();
			this.UseCustomAxisCheck = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// OffsetScroll
			// 
			this.OffsetScroll.LargeChange = 1;
			this.OffsetScroll.Location = new System.Drawing.Point(9, 80);
			this.OffsetScroll.Maximum = 50;
			this.OffsetScroll.Minimum = -50;
			this.OffsetScroll.Name = "OffsetScroll";
			this.OffsetScroll.Size = new System.Drawing.Size(161, 17);
			this.OffsetScroll.TabIndex = 0;
			this.OffsetScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OffsetScroll_Scroll);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 61);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(154, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Custom axis offset:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 118);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(171, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Custom axis predefined position:";
			// 
			// PositionCombo
			// 
			this.PositionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PositionCombo.Items.AddRange(new object[] {
				"Front - Left",
				"Front - Right",
				"Back - Right"});
			this.PositionCombo.Location = new System.Drawing.Point(9, 139);
			this.PositionCombo.Name = "PositionCombo";
			this.PositionCombo.Size = new System.Drawing.Size(161, 21);
			this.PositionCombo.TabIndex = 3;
			this.PositionCombo.SelectedIndexChanged += new System.EventHandler(this.PositionCombo_SelectedIndexChanged);
			// 
			// UseCustomAxisCheck
			// 
			this.UseCustomAxisCheck.Location = new System.Drawing.Point(9, 9);
			this.UseCustomAxisCheck.Name = "UseCustomAxisCheck";
			this.UseCustomAxisCheck.Size = new System.Drawing.Size(161, 38);
			this.UseCustomAxisCheck.TabIndex = 4;
			this.UseCustomAxisCheck.Text = "Use custom axis for the green line";
			this.UseCustomAxisCheck.CheckedChanged += new System.EventHandler(this.UseCustomAxisCheck_CheckedChanged);
			// 
			// CustomAxesUC
			// 
			this.Controls.Add(this.UseCustomAxisCheck);
			this.Controls.Add(this.PositionCombo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.OffsetScroll);
			this.Name = "CustomAxesUC";
			this.Size = new System.Drawing.Size(184, 181);
			this.Load += new System.EventHandler(this.CustomAxesUC_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void CustomAxesUC_Load(object sender, System.EventArgs e)
		{
			m_ChartControl.Settings.RenderDevice = RenderDevice.GDIPlus;

			m_ChartControl.Background.FillEffect.SetGradient(
				GradientStyle.Horizontal,
				GradientVariant.Variant2,
				Color.White,
				Color.FromArgb(234,234,244 ));

			// INIT HEADER

			ChartLabel header = m_ChartControl.Labels.AddHeader( "Custom Axes" );
			
			header.TextProps.Backplane.Visible = false;
			header.TextProps.Shadow.Type = ShadowType.Solid;
			header.TextProps.HorzAlign = HorzAlign.Center;
			header.TextProps.VertAlign = VertAlign.Center;
			header.HorizontalMargin = 2.0f;
			header.VerticalMargin = 2.0f;

			// CHART CONFIG

			m_Chart = m_ChartControl.Charts[0];

			// The axis starts at the same Left-Front position as PrimaryY, and the negative offset
			// below shifts it so the two do not overlap.
			Axis customAxis = (Axis)m_Chart.Axes.AddCustomAxis( 
				AxisOrientation.Y, AxisPredefinedPosition.LeftFront );
			customAxisId = customAxis.AxisId;
			customAxis.PositionOffset = -10;
			customAxis.Border.Color = Color.DarkGreen;
			customAxis.InnerTickLine.Color = Color.Green;
			customAxis.OuterTickLine.Color = Color.Green;
			customAxis.Text.FillEffect.Color = Color.DarkGreen;

			LineSeries lineSeries = (LineSeries)m_Chart.Series.Add( SeriesType.Line );
			lineSeries.Values.FillRandomRange( 5, 10, 20 );
			lineSeries.Name = "Line 1";
			lineSeries.LineBorder.Color = Color.Indigo;
			lineSeries.DataLabels.Format = "<value>";
			lineSeries.DataLabels.Text.Backplane.Visible = false;
			lineSeries.DataLabels.ArrowLine.Width = 0;
			lineSeries.DataLabels.ArrowLength = 2.5f;
			lineSeries.DataLabels.Text.Font = new Font( "Arial", 8 );
			((SeriesBase)lineSeries ).InflateMargins = true;
			lineSeries.Markers.Visible = true;
			lineSeries.Markers.Border.Color = Color.Indigo;
			lineSeries.Markers.Style = PointStyle.Cylinder;
			lineSeries.Markers.Width = 2;
			lineSeries.Markers.Height = 2;

			// The variable is reused for a second series, which becomes Series[1]. The checkbox
			// handler moves that series between PrimaryY by index, so the order in which the
			// series are added matters.
			lineSeries = (LineSeries)m_Chart.Series.Add( SeriesType.Line );
			lineSeries.Values.FillRandomRange( 5, 100, 200 );
			lineSeries.Name = "Line 2";
			lineSeries.LineBorder.Color = Color.Green;
			lineSeries.DataLabels.Format = "<value>";
			lineSeries.DataLabels.Text.Backplane.Visible = false;
			lineSeries.DataLabels.ArrowLine.Width = 0;
			lineSeries.DataLabels.ArrowLength = 2.5f;
			lineSeries.DataLabels.Text.Font = new Font( "Arial", 8 );
			((SeriesBase)lineSeries ).InflateMargins = true;
			lineSeries.Markers.Visible = true;
			lineSeries.Markers.Border.Color = Color.Green;
			lineSeries.Markers.FillEffect.SetSolidColor( Color.LightGreen );
			lineSeries.Markers.Style = PointStyle.Cylinder;
			lineSeries.Markers.Width = 2;
			lineSeries.Markers.Height = 2;

			// setup which series owns which axes
			((SeriesBase)lineSeries ).DisplayOnAxis( StandardAxis.PrimaryY, false );
			((SeriesBase)lineSeries ).DisplayOnAxis( customAxisId, true );

			// initialize the controls

			UseCustomAxisCheck.Checked = true;

			// Setting Checked above and SelectedIndex here raises CheckedChanged (when the value
			// changes) and SelectedIndexChanged. Their handlers run at this point and reapply the
			// axis assignment and the Left-Front position, so m_Chart and customAxisId must
			// already be set.
			PositionCombo.SelectedIndex = 0;

			// The range is the chart width plus 10 on each side, in thirds. For example, a width
			// of 50 gives -60..60, which is an offset span of -20..20.
			OffsetScroll.Minimum = -( int )( m_Chart.Width + 10 );
			OffsetScroll.Maximum = ( int )( m_Chart.Width + 10 );
			// The scroll value is the offset in thirds, the scale the handler divides by 3: the
			// starting offset of -10 shows as -30.
			OffsetScroll.Value = ( int )( customAxis.PositionOffset * 3 );
		}

		private void OffsetScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			Axis axis = m_Chart.Axis( customAxisId );

			// Dividing by 3.0f keeps the fraction, so a scroll value of 31 gives an offset of
			// about 10.33 rather than 10.
			axis.PositionOffset = OffsetScroll.Value / 3.0f;
			
			m_ChartControl.Refresh();
		}

		private void PositionCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Axis axis = m_Chart.Axis( customAxisId );

			// Only indices 0 to 2 map to a position. Any other index leaves the position unchanged
			// but still refreshes.
			switch ( this.PositionCombo.SelectedIndex )
			{
				case 0:
					{
						axis.PredefinedPosition = AxisPredefinedPosition.LeftFront;
						break;
					}
					
				case 1:
					{
						axis.PredefinedPosition = AxisPredefinedPosition.RightFront;
						break;
					}

				case 2:
					{
						axis.PredefinedPosition = AxisPredefinedPosition.RightBack;
						break;
					}
			}

			m_ChartControl.Refresh();
		}

		private void UseCustomAxisCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			Axis axis = m_Chart.Axis( customAxisId );
			// Assumes the series at index 1 is the green LineSeries added second in Load.
			LineSeries lineSeries = (LineSeries)m_Chart.Series[1];

			// Each branch turns one Y axis on and the other off, so the series is scaled on just
			// one of them.
			if( UseCustomAxisCheck.Checked )
			{
				((SeriesBase)lineSeries ).DisplayOnAxis( StandardAxis.PrimaryY, false );
				((SeriesBase)lineSeries ).DisplayOnAxis( customAxisId, true );
			}
			else
			{
				((SeriesBase)lineSeries ).DisplayOnAxis( StandardAxis.PrimaryY, true );
				((SeriesBase)lineSeries ).DisplayOnAxis( customAxisId, false );
			}

			// Without this refresh, the new axis assignment is not drawn until the control
			// repaints for some other reason.
			m_ChartControl.Refresh();
		}
	}
}
