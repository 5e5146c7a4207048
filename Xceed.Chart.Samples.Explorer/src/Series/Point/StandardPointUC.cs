/*
 * Shows one point series on the 3D chart. On load it adds a header, sets the 45-degree projection
 * and adds steel-blue cylinder marks with random values, one mark per category because no X values
 * are used.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Point
{
	/// <summary>
	/// One point series: a mark for each value on its category.
	/// </summary>
	public class StandardPointUC : ExampleBaseUC
	{
		/// <summary>
		/// Kept as a field but only written on load; it is not read again in this class.
		/// </summary>
		private PointSeries m_Point;

		public StandardPointUC()
		{
			this.Load += new EventHandler( StandardPointUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a standard point chart: one point series with random values, a cylinder mark on each category.";
		}

		private void StandardPointUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Standard Point" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Angle45Elevation30 );

			m_Point = (PointSeries)chart.Series.Add( SeriesType.Point );
			m_Point.Name = "Point";
			m_Point.PointStyle = PointStyle.Cylinder;
			m_Point.PointFillEffect.Color = Color.SteelBlue;
			m_Point.Values.FillRandomRange( 10, 10, 100 );
		}
	}
}
