/*
 * Fills the first chart with one steel blue bar series of random values, named "Bar", and shows it
 * from the predefined 45-degree, 30-elevation angle. Device and depth are left as the control has
 * them.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Bar
{
	/// <summary>
	/// One bar series on the 3D chart.
	/// </summary>
	public class StandardBarUC : ExampleBaseUC
	{
		private BarSeries m_Bar;

		public StandardBarUC()
		{
			this.Load += new EventHandler( StandardBarUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a standard 3D bar chart: one bar series with random values.";
		}

		private void StandardBarUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Standard 3D Bar" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			m_Bar = (BarSeries)chart.Series.Add( SeriesType.Bar );
			m_Bar.Name = "Bar";
			m_Bar.BarFillEffect.Color = Color.SteelBlue;
			m_Bar.Values.FillRandomRange( 8, 10, 100 );
		}
	}
}
