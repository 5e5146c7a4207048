/*
 * Fills the first chart with one steel blue area series of random values and shows it from the
 * predefined 45-degree, 30-elevation angle. Render device and depth are not set here, so they stay
 * as the control has them.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Area
{
	/// <summary>
	/// One area series on the 3D chart.
	/// </summary>
	public class StandardAreaUC : ExampleBaseUC
	{
		private AreaSeries m_Area;

		public StandardAreaUC()
		{
			this.Load += new EventHandler( StandardAreaUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a standard 3D area chart: one area series with random values.";
		}

		private void StandardAreaUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Standard 3D Area" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			m_Area = (AreaSeries)chart.Series.Add( SeriesType.Area );
			m_Area.Name = "Area";
			m_Area.AreaFillEffect.Color = Color.SteelBlue;
			m_Area.Values.FillRandomRange( 10, 10, 100 );
		}
	}
}
