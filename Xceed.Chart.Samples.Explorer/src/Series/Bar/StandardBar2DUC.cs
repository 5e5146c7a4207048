/*
 * Shows one bar series of random values as a flat chart. The GDI+ render device, the orthogonal
 * projection and a depth of 0 take away the 3D look that StandardBarUC keeps.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Bar
{
	/// <summary>
	/// One bar series drawn flat, by the 2D (GDI+) device.
	/// </summary>
	public class StandardBar2DUC : ExampleBaseUC
	{
		private BarSeries m_Bar;

		public StandardBar2DUC()
		{
			this.Load += new EventHandler( StandardBar2DUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a 2D bar chart: one bar series with random values, drawn flat by the GDI+ device.";
		}

		private void StandardBar2DUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Settings.RenderDevice = RenderDevice.GDIPlus;
			m_ChartControl.Labels.AddHeader( "Standard 2D Bar" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );
			// With no depth the bars have no thickness, so the orthogonal view shows them as plain
			// rectangles.
			chart.Depth = 0;

			m_Bar = (BarSeries)chart.Series.Add( SeriesType.Bar );
			m_Bar.Name = "Bar";
			m_Bar.BarFillEffect.Color = Color.SteelBlue;
			m_Bar.Values.FillRandomRange( 8, 10, 100 );
		}
	}
}
