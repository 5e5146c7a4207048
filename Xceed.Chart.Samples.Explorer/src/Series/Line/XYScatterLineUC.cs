using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Line
{
	/// <summary>
	/// A line series whose points have their own X values on a numeric X axis.
	/// </summary>
	public class XYScatterLineUC : ExampleBaseUC
	{
		private LineSeries m_Line;

		public XYScatterLineUC()
		{
			this.Load += new EventHandler( XYScatterLineUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates an XY scatter line chart: each point has its own X value, placed on a numeric X axis, and the line joins the points in their order.";
		}

		private void XYScatterLineUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "XY Scatter Line" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;

			m_Line = (LineSeries)chart.Series.Add( SeriesType.Line );
			m_Line.Name = "Line";
			m_Line.UseXValues = true;
			m_Line.LineFillEffect.Color = Color.SteelBlue;
			m_Line.Markers.Visible = true;

			// The X values spiral: the line turns back on itself, which only X values allow.
			for ( int i = 0; i < 20; i++ )
			{
				double angle = i * Math.PI / 5;
				m_Line.Values.Add( Math.Round( 50 + i * 2 * Math.Sin( angle ), 1 ) );
				m_Line.XValues.Add( Math.Round( 50 + i * 2 * Math.Cos( angle ), 1 ) );
			}
		}
	}
}
