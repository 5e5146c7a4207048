using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Bar
{
	/// <summary>
	/// Three bar series stacked on the first; the combo box switches between a plain stack and a
	/// stack in percent of each category's total.
	/// </summary>
	public class StackedBarUC : ExampleBaseUC
	{
		private Xceed.Chart.Core.Chart m_Chart;
		private System.Windows.Forms.Label StackModeLabel;
		private System.Windows.Forms.ComboBox StackModeCombo;

		public StackedBarUC()
		{
			StackModeLabel = new System.Windows.Forms.Label();
			StackModeLabel.Location = new System.Drawing.Point( 9, 9 );
			StackModeLabel.Size = new System.Drawing.Size( 162, 16 );
			StackModeLabel.Text = "Stack Mode:";
			StackModeCombo = new System.Windows.Forms.ComboBox();
			StackModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			StackModeCombo.Location = new System.Drawing.Point( 9, 27 );
			StackModeCombo.Size = new System.Drawing.Size( 162, 21 );
			StackModeCombo.Items.AddRange( new object[] { "Stacked", "Stacked %" } );
			StackModeCombo.SelectedIndexChanged += new EventHandler( StackModeCombo_SelectedIndexChanged );
			Controls.Add( StackModeLabel );
			Controls.Add( StackModeCombo );
			this.Load += new EventHandler( StackedBarUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates stacked bars: the second and third bar series are stacked on the first.\r\n- \"Stack Mode\" combo box: stacks the values themselves (Stacked) or their share of each category's total (Stacked %).";
		}

		private void StackedBarUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Stacked & Stacked% Bar" );

			m_Chart = m_ChartControl.Charts[0];
			m_Chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			Color[] colors = { Color.SteelBlue, Color.Orange, Color.OliveDrab };
			for ( int i = 0; i < colors.Length; i++ )
			{
				BarSeries bar = (BarSeries)m_Chart.Series.Add( SeriesType.Bar );
				bar.Name = "Bar " + ( i + 1 );
				bar.BarFillEffect.Color = colors[i];
				bar.Values.FillRandomRange( 6, 10, 100 );
			}

			// Raises the handler, which sets the stack mode of the second and third series.
			StackModeCombo.SelectedIndex = 0;
		}

		private void StackModeCombo_SelectedIndexChanged( object sender, EventArgs e )
		{
			MultiBarMode mode = ( StackModeCombo.SelectedIndex == 0 ) ? MultiBarMode.Stacked : MultiBarMode.StackedPercent;
			for ( int i = 1; i < m_Chart.Series.Count; i++ )
				( (BarSeries)m_Chart.Series[i] ).MultiBarMode = mode;
			m_ChartControl.Refresh();
		}
	}
}
