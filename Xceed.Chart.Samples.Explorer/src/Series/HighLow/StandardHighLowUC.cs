using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.HighLow
{
	/// <summary>
	/// A high-low series on the 3D chart: the band between two curves, coloured by which is on top.
	/// </summary>
	public class StandardHighLowUC : ExampleBaseUC
	{
		private HighLowSeries m_HighLow;

		public StandardHighLowUC()
		{
			this.Load += new EventHandler( StandardHighLowUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a standard 3D high-low chart: the band between the high and low values of each category, green where the high value is on top and red where the curves have crossed.";
		}

		private void StandardHighLowUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Standard 3D High Low" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			m_HighLow = (HighLowSeries)chart.Series.Add( SeriesType.HighLow );
			m_HighLow.Name = "High Low";
			m_HighLow.DataLabels.Mode = DataLabelsMode.None;

			// Two waves that cross now and then.
			for ( int i = 0; i < 20; i++ )
				m_HighLow.AddHighLow( 50 + 30 * Math.Sin( i / 3.0 ), 50 + 20 * Math.Cos( i / 4.0 ) );
		}
	}
}
