/*
 * Fills the first chart, in orthogonal projection, with ten steel blue elliptic bubbles at random
 * positions. The X axis is switched to numeric scale and the series to UseXValues, so each bubble
 * is placed by its own X value rather than by its index.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Bubble
{
	/// <summary>
	/// A bubble series whose bubbles have their own X values on a numeric X axis.
	/// </summary>
	public class XYScatterBubbleUC : ExampleBaseUC
	{
		private BubbleSeries m_Bubble;

		public XYScatterBubbleUC()
		{
			this.Load += new EventHandler( XYScatterBubbleUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates an XY scatter bubble chart: each bubble has its own X and Y value on numeric axes and is sized by its size value.";
		}

		private void XYScatterBubbleUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "XY Scatter Bubble" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;

			m_Bubble = (BubbleSeries)chart.Series.Add( SeriesType.Bubble );
			m_Bubble.Name = "Bubble";
			m_Bubble.UseXValues = true;
			m_Bubble.BubbleStyle = PointStyle.Ellipse;
			m_Bubble.BubbleFillEffect.Color = Color.SteelBlue;
			Random random = new Random();
			// Each AddBubble call gets three random numbers. Two come from Random.Next(-100, 100),
			// giving -100..99, and the last from Random.Next(5, 50), giving 5..49.
			for ( int i = 0; i < 10; i++ )
				m_Bubble.AddBubble( random.Next( -100, 100 ), random.Next( -100, 100 ), random.Next( 5, 50 ) );
		}
	}
}
