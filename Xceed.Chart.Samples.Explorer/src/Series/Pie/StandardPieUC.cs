/*
 * Builds a single 3D pie of five car-maker wedges, each added with its value and label and
 * coloured from the predefined colours. The values 24, 18, 15, 12 and 9 total 78, so Toyota's
 * wedge takes 24/78, about 31% of the pie.
 */
using System;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Pie
{
	/// <summary>
	/// One pie series: a labelled wedge for each of five values.
	/// </summary>
	public class StandardPieUC : ExampleBaseUC
	{
		/// <summary>
		/// Assigned once on load and not read again in this class.
		/// </summary>
		private PieSeries m_Pie;

		public StandardPieUC()
		{
			this.Load += new EventHandler( StandardPieUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a standard pie chart: one pie series with a labelled wedge for each value, coloured from the predefined colours.";
		}

		private void StandardPieUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Standard Pie" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Pie3D );

			m_Pie = (PieSeries)chart.Series.Add( SeriesType.Pie );
			m_Pie.Name = "Cars";
			m_Pie.Appearance.FillMode = AppearanceFillMode.Predefined;
			m_Pie.Add( 24, "Toyota" );
			m_Pie.Add( 18, "Ford" );
			m_Pie.Add( 15, "Honda" );
			m_Pie.Add( 12, "BMW" );
			m_Pie.Add( 9, "Audi" );
		}
	}
}
