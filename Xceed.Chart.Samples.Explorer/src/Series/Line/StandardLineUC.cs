/*
 * Shows one line series on the 3D chart. On load it adds a header, sets the 45-degree,
 * 30-elevation projection and adds a steel-blue line with random values, drawn as a ribbon since
 * the chart keeps its depth.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Line
{
	/// <summary>
	/// One line series on the 3D chart, drawn as a ribbon.
	/// </summary>
	public class StandardLineUC : ExampleBaseUC
	{
		/// <summary>
		/// Assigned once on load and not read again in this class.
		/// </summary>
		private LineSeries m_Line;

		public StandardLineUC()
		{
			this.Load += new EventHandler( StandardLineUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a standard 3D line chart: one line series with random values, drawn as a ribbon in depth.";
		}

		private void StandardLineUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Standard 3D Line" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			m_Line = (LineSeries)chart.Series.Add( SeriesType.Line );
			m_Line.Name = "Line";
			m_Line.LineFillEffect.Color = Color.SteelBlue;
			m_Line.Values.FillRandomRange( 10, 10, 100 );
		}
	}
}
