/*
 * Shows two filled radar areas. On load it sets a planar projection with zero depth, then has
 * StandardRadarUC.AddRadars build the series on the chart with PolarStyle.Fill. All series setup
 * lives in that shared helper; this class only picks the view and the fill style.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Radar
{
	/// <summary>
	/// Two radar series drawn as filled, half transparent areas over the same five categories.
	/// </summary>
	public class FilledAreaRadarUC : ExampleBaseUC
	{
		public FilledAreaRadarUC()
		{
			this.Load += new EventHandler( FilledAreaRadarUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a filled area radar chart: two radar series rate five categories, each drawn as an area filled inside its contour, half transparent so that both show.";
		}

		private void FilledAreaRadarUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Filled Area Radar" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Planar );
			chart.Depth = 0;

			StandardRadarUC.AddRadars( chart, PolarStyle.Fill );
		}
	}
}
