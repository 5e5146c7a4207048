using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Samples.Explorer.Series.Bar;

namespace Xceed.Chart.Samples.Explorer.Series.Line
{
	/// <summary>
	/// Three line series stacked on the first; the combo box switches between a plain stack and a
	/// stack in percent of each category's total.
	/// </summary>
	public class StackedLineUC : ExampleBaseUC
	{
		private Xceed.Chart.Core.Chart m_Chart;
		private System.Windows.Forms.ComboBox StackModeCombo;

		public StackedLineUC()
		{
			StackModeCombo = StackedBarUC.AddStackModeCombo( this, new EventHandler( StackModeCombo_SelectedIndexChanged ) );
			this.Load += new EventHandler( StackedLineUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates stacked lines: the second and third line series are stacked on the first.\r\n- \"Stack Mode\" combo box: stacks the values themselves (Stacked) or their share of each category's total (Stacked %).";
		}

		private void StackedLineUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Stacked & Stacked% Line" );

			m_Chart = m_ChartControl.Charts[0];
			m_Chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			Color[] colors = { Color.SteelBlue, Color.Orange, Color.OliveDrab };
			for ( int i = 0; i < colors.Length; i++ )
			{
				LineSeries line = (LineSeries)m_Chart.Series.Add( SeriesType.Line );
				line.Name = "Line " + ( i + 1 );
				line.LineFillEffect.Color = colors[i];
				line.Values.FillRandomRange( 10, 10, 100 );
			}

			// Raises the handler, which sets the stack mode of the second and third series.
			StackModeCombo.SelectedIndex = 0;
		}

		private void StackModeCombo_SelectedIndexChanged( object sender, EventArgs e )
		{
			MultiLineMode mode = ( StackModeCombo.SelectedIndex == 0 ) ? MultiLineMode.Stacked : MultiLineMode.StackedPercent;
			for ( int i = 1; i < m_Chart.Series.Count; i++ )
				( (LineSeries)m_Chart.Series[i] ).MultiLineMode = mode;
			m_ChartControl.Refresh();
		}
	}
}
