using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Samples.Explorer.Series.Bar;

namespace Xceed.Chart.Samples.Explorer.Series.Area
{
	/// <summary>
	/// Three area series stacked on the first; the combo box switches between a plain stack and a
	/// stack in percent of each category's total.
	/// </summary>
	public class StackedAreaUC : ExampleBaseUC
	{
		private Xceed.Chart.Core.Chart m_Chart;
		private System.Windows.Forms.ComboBox StackModeCombo;

		public StackedAreaUC()
		{
			StackModeCombo = StackedBarUC.AddStackModeCombo( this, new EventHandler( StackModeCombo_SelectedIndexChanged ) );
			this.Load += new EventHandler( StackedAreaUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates stacked areas: the second and third area series are stacked on the first.\r\n- \"Stack Mode\" combo box: stacks the values themselves (Stacked) or their share of each category's total (Stacked %).";
		}

		private void StackedAreaUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Stacked & Stacked% Area" );

			m_Chart = m_ChartControl.Charts[0];
			m_Chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			Color[] colors = { Color.SteelBlue, Color.Orange, Color.OliveDrab };
			for ( int i = 0; i < colors.Length; i++ )
			{
				AreaSeries area = (AreaSeries)m_Chart.Series.Add( SeriesType.Area );
				area.Name = "Area " + ( i + 1 );
				area.AreaFillEffect.Color = colors[i];
				area.Values.FillRandomRange( 10, 10, 100 );
			}

			// Raises the handler, which sets the stack mode of the second and third series.
			StackModeCombo.SelectedIndex = 0;
		}

		private void StackModeCombo_SelectedIndexChanged( object sender, EventArgs e )
		{
			MultiAreaMode mode = ( StackModeCombo.SelectedIndex == 0 ) ? MultiAreaMode.Stacked : MultiAreaMode.StackedPercent;
			for ( int i = 1; i < m_Chart.Series.Count; i++ )
				( (AreaSeries)m_Chart.Series[i] ).MultiAreaMode = mode;
			m_ChartControl.Refresh();
		}
	}
}
