/*
 * Builds a Pareto chart on the first chart. Six cause bars get random counts, then are sorted from
 * largest to smallest. A line series on the right axis then gets, for each bar in sorted order,
 * the running total as a percent of the grand total. The sort must happen before the running
 * total, or the line would not rise steadily to 100.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.ComboCharts
{
	/// <summary>
	/// A Pareto chart: bars sorted from the largest value down, and a line of their running total in
	/// percent on the right axis.
	/// </summary>
	public class ParetoUC : ExampleBaseUC
	{
		private BarSeries m_Bar;
		private LineSeries m_Line;

		public ParetoUC()
		{
			this.Load += new EventHandler( ParetoUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a Pareto chart: the bars show the causes sorted from the most frequent down (left axis), the line the cumulative percent of the total (right axis).";
		}

		private void ParetoUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Pareto" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );
			// The right axis is made visible because the percent line is moved onto it.
			chart.Axis( StandardAxis.Right ).Visible = true;

			m_Bar = (BarSeries)chart.Series.Add( SeriesType.Bar );
			m_Bar.Name = "Defects";
			m_Bar.BarFillEffect.Color = Color.SteelBlue;
			Random random = new Random();
			foreach ( string cause in new string[] { "Scratches", "Dents", "Cracks", "Stains", "Chips", "Other" } )
				m_Bar.Add( random.Next( 5, 100 ), cause );
			// Values and labels are sorted together, so each cause name stays with its count.
			m_Bar.GetDataSeries( DataSeriesMask.Values | DataSeriesMask.Labels, DataSeriesMask.None, true )
				.Sort( DataSeriesSortOrder.Descending );

			m_Line = (LineSeries)chart.Series.Add( SeriesType.Line );
			m_Line.Name = "Cumulative %";
			// Taking the line off the primary Y axis and putting it on the right axis gives the
			// percents their own 0..100 scale, separate from the counts.
			m_Line.DisplayOnAxis( StandardAxis.PrimaryY, false );
			m_Line.DisplayOnAxis( StandardAxis.Right, true );
			m_Line.LineFillEffect.Color = Color.Crimson;
			m_Line.Markers.Visible = true;
			m_Line.DataLabels.Mode = DataLabelsMode.None;

			double total = 0;
			// Every count is 5..99, so the total is never zero and the division below is safe from
			// a zero divisor.
			for ( int i = 0; i < m_Bar.Values.Count; i++ )
				total += (double)m_Bar.Values[i];
			double sum = 0;
			for ( int i = 0; i < m_Bar.Values.Count; i++ )
			{
				sum += (double)m_Bar.Values[i];
				// For sorted counts 50, 30 and 20 the total is 100, and the line gets 50, 80 and
				// 100; the last point is always 100.
				m_Line.Values.Add( sum * 100 / total );
			}
		}
	}
}
