/*
 * Draws one line series flat. On load it switches the control to the GDI+ render device, sets an
 * orthogonal projection and zero depth, then adds a line with a steel-blue border of width 2,
 * visible markers and random values.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Line
{
	/// <summary>
	/// One line series drawn flat, by the 2D (GDI+) device.
	/// </summary>
	public class StandardLine2DUC : ExampleBaseUC
	{
		/// <summary>
		/// Holds the series added on load; it is assigned once there and not read again in this
		/// class.
		/// </summary>
		private LineSeries m_Line;

		public StandardLine2DUC()
		{
			this.Load += new EventHandler( StandardLine2DUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a 2D line chart: one line series with random values and markers on its points, drawn flat by the GDI+ device.";
		}

		private void StandardLine2DUC_Load( object sender, EventArgs e )
		{
			// The render device is chosen before any chart or series is set up in this handler.
			m_ChartControl.Settings.RenderDevice = RenderDevice.GDIPlus;
			m_ChartControl.Labels.AddHeader( "Standard 2D Line" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );
			chart.Depth = 0;

			m_Line = (LineSeries)chart.Series.Add( SeriesType.Line );
			m_Line.Name = "Line";
			m_Line.LineBorder.Color = Color.SteelBlue;
			m_Line.LineBorder.Width = 2;
			m_Line.Markers.Visible = true;
			m_Line.Values.FillRandomRange( 10, 10, 100 );
		}
	}
}
