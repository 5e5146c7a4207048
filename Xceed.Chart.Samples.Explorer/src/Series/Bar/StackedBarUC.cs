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
		private System.Windows.Forms.ComboBox StackModeCombo;

		public StackedBarUC()
		{
			StackModeCombo = AddStackModeCombo( this, new EventHandler( StackModeCombo_SelectedIndexChanged ) );
			this.Load += new EventHandler( StackedBarUC_Load );
		}

		/// <summary>
		/// Adds the "Stack Mode" label and combo box (Stacked, Stacked %) of a stacked example.
		/// </summary>
		internal static ComboBox AddStackModeCombo( Control owner, EventHandler onChange )
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Location = new System.Drawing.Point( 9, 9 );
			label.Size = new System.Drawing.Size( 162, 16 );
			label.Text = "Stack Mode:";
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Location = new System.Drawing.Point( 9, 27 );
			combo.Size = new System.Drawing.Size( 162, 21 );
			combo.Items.AddRange( new object[] { "Stacked", "Stacked %" } );
			combo.SelectedIndexChanged += onChange;
			owner.Controls.Add( label );
			owner.Controls.Add( combo );
			return combo;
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
