/*
 * Builds a 3D pie of five labelled car makers in which two wedges are pulled out. Each AddPie call
 * passes the value, then the wedge's detachment, then its label. Wedges with a detachment of 0
 * stay in place, while Ford (10) and BMW (20) are pulled out of the pie.
 */
using System;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Series.Pie
{
	/// <summary>
	/// A pie series with two wedges pulled out of the pie by their detachments.
	/// </summary>
	public class ExplodedPieUC : ExampleBaseUC
	{
		/// <summary>
		/// Assigned once on load and not read again in this class.
		/// </summary>
		private PieSeries m_Pie;

		public ExplodedPieUC()
		{
			this.Load += new EventHandler( ExplodedPieUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates an exploded pie chart: each wedge has a detachment, and the wedges with a detachment above zero are pulled out of the pie.";
		}

		private void ExplodedPieUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Exploded Pie" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Pie3D );

			m_Pie = (PieSeries)chart.Series.Add( SeriesType.Pie );
			m_Pie.Name = "Cars";
			m_Pie.Appearance.FillMode = AppearanceFillMode.Predefined;
			m_Pie.AddPie( 24, 0, "Toyota", null, null );
			m_Pie.AddPie( 18, 10, "Ford", null, null );
			m_Pie.AddPie( 15, 0, "Honda", null, null );
			m_Pie.AddPie( 12, 20, "BMW", null, null );
			m_Pie.AddPie( 9, 0, "Audi", null, null );
		}
	}
}
