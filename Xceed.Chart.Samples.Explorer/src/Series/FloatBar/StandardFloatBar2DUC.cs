/*
 * Shows a flat Gantt-like chart: one dark orange float bar series with five named tasks, drawn by
 * the GDI+ device in an orthogonal projection with no depth. Each task gets a random begin value
 * in Values and a matching end value in EndValues. The same loop pass adds to both lists, so index
 * i in each belongs to the same bar.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.FloatBar
{
	/// <summary>
	/// One float bar series drawn flat, by the 2D (GDI+) device.
	/// </summary>
	public class StandardFloatBar2DUC : ExampleBaseUC
	{
		private FloatBarSeries m_FloatBar;

		public StandardFloatBar2DUC()
		{
			this.Load += new EventHandler( StandardFloatBar2DUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a 2D float bar chart: each bar floats from its begin value to its end value, drawn flat by the GDI+ device.";
		}

		private void StandardFloatBar2DUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Settings.RenderDevice = RenderDevice.GDIPlus;
			m_ChartControl.Labels.AddHeader( "Standard 2D Float Bar" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );
			chart.Depth = 0;

			m_FloatBar = (FloatBarSeries)chart.Series.Add( SeriesType.FloatBar );
			m_FloatBar.Name = "Tasks";
			m_FloatBar.FloatBarFillEffect.Color = Color.DarkOrange;

			// Each bar runs from its begin value (Values) to its end value (EndValues).
			Random random = new Random();
			foreach ( string task in new string[] { "Design", "Build", "Test", "Deploy", "Review" } )
			{
				// The begin value is 0..49 and the length 10..49, so every end value is larger
				// than its begin and at most 98. A begin of 20 with a length of 15 gives a bar
				// from 20 to 35.
				double begin = random.Next( 0, 50 );
				m_FloatBar.Add( begin, task );
				m_FloatBar.EndValues.Add( begin + random.Next( 10, 50 ) );
			}
		}
	}
}
