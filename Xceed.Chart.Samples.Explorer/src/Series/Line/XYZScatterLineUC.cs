using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Line
{
	/// <summary>
	/// A line series whose points have their own X and Z values, on numeric X and depth axes.
	/// </summary>
	public class XYZScatterLineUC : ExampleBaseUC
	{
		private LineSeries m_Line;

		public XYZScatterLineUC()
		{
			this.Load += new EventHandler( XYZScatterLineUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates an XYZ scatter line chart: each point has its own X, Y and Z value, placed in the chart's 3D space on numeric axes, and the line joins the points in their order.";
		}

		private void XYZScatterLineUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "XYZ Scatter Line" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );
			chart.Depth = 100;
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
			chart.Axis( StandardAxis.PrimaryZ ).ScaleMode = AxisScaleMode.Numeric;

			m_Line = (LineSeries)chart.Series.Add( SeriesType.Line );
			m_Line.Name = "Line";
			m_Line.UseXValues = true;
			m_Line.UseZValues = true;
			m_Line.LineFillEffect.Color = Color.SteelBlue;
			m_Line.Markers.Visible = true;

			// The points climb a helix: around in X and Z, upward in Y.
			for ( int i = 0; i < 30; i++ )
			{
				double angle = i * Math.PI / 6;
				m_Line.Values.Add( i * 3 );
				m_Line.XValues.Add( Math.Round( 50 + 40 * Math.Cos( angle ), 1 ) );
				m_Line.ZValues.Add( Math.Round( 50 + 40 * Math.Sin( angle ), 1 ) );
			}
		}
	}
}
