/*
 * Fills the first chart, in orthogonal projection, with one bubble series drawn as steel blue
 * spheres. Each bubble stands on its category at a random value, and its size comes from a
 * separate size list filled with random numbers.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Bubble
{
	/// <summary>
	/// One bubble series: a bubble on each category, sized by its size value.
	/// </summary>
	public class StandardBubbleUC : ExampleBaseUC
	{
		private BubbleSeries m_Bubble;

		public StandardBubbleUC()
		{
			this.Load += new EventHandler( StandardBubbleUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a standard bubble chart: one bubble series, each bubble standing on its category at its value and sized by its size value.";
		}

		private void StandardBubbleUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Standard Bubble" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );

			m_Bubble = (BubbleSeries)chart.Series.Add( SeriesType.Bubble );
			m_Bubble.Name = "Bubble";
			m_Bubble.BubbleStyle = PointStyle.Sphere;
			m_Bubble.BubbleFillEffect.Color = Color.SteelBlue;
			m_Bubble.Values.FillRandomRange( 8, 10, 100 );
			// The sizes live in their own list, filled after the values: the value places a bubble
			// and the size list sets how big it is.
			m_Bubble.Sizes.FillRandomRange( 8, 5, 50 );
		}
	}
}
