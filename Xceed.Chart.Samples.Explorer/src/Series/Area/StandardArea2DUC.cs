/*
 * Shows one area series of random values as a flat chart. The GDI+ render device, the orthogonal
 * projection and a depth of 0 together take away the 3D look of the other area examples.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Area
{
	/// <summary>
	/// One area series drawn flat, by the 2D (GDI+) device.
	/// </summary>
	public class StandardArea2DUC : ExampleBaseUC
	{
		private AreaSeries m_Area;

		public StandardArea2DUC()
		{
			this.Load += new EventHandler( StandardArea2DUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a 2D area chart: one area series with random values, drawn flat by the GDI+ device.";
		}

		private void StandardArea2DUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Settings.RenderDevice = RenderDevice.GDIPlus;
			m_ChartControl.Labels.AddHeader( "Standard 2D Area" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );
			// With no depth the area has no thickness, so the orthogonal view shows it as a plain
			// 2D shape.
			chart.Depth = 0;

			m_Area = (AreaSeries)chart.Series.Add( SeriesType.Area );
			m_Area.Name = "Area";
			m_Area.AreaFillEffect.Color = Color.SteelBlue;
			m_Area.Values.FillRandomRange( 10, 10, 100 );
		}
	}
}
