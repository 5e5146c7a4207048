using System;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Pie
{
	/// <summary>
	/// A pie series whose small wedges are grouped into one "Others" wedge.
	/// </summary>
	public class GroupedPieUC : ExampleBaseUC
	{
		private PieSeries m_Pie;

		public GroupedPieUC()
		{
			this.Load += new EventHandler( GroupedPieUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a grouped pie chart: the values under 5 are taken out of the pie and grouped into one \"Others\" wedge, pulled out from the rest.";
		}

		private void GroupedPieUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Grouped Pie" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Pie3D );

			m_Pie = (PieSeries)chart.Series.Add( SeriesType.Pie );
			m_Pie.Name = "Cars";
			m_Pie.Appearance.FillMode = AppearanceFillMode.Predefined;
			double[] values = { 24, 18, 15, 2, 12, 3, 1, 9 };
			string[] labels = { "Toyota", "Ford", "Honda", "Saab", "BMW", "Lada", "Trabant", "Audi" };
			for ( int i = 0; i < values.Length; i++ )
				m_Pie.AddPie( values[i], 0, labels[i], null, null );

			// The small values are removed from every data series of the pie and their sum added
			// as one wedge.
			DataSeriesSubset small = m_Pie.Values.Filter( CompareMethod.Less, 5 );
			double others = m_Pie.Values.Evaluate( "SUM", small );
			m_Pie.GetDataSeries( DataSeriesMask.Values | DataSeriesMask.Labels | DataSeriesMask.Detachments, DataSeriesMask.None, true )
				.RemoveSubset( small );
			m_Pie.AddPie( others, 10, "Others", null, null );
		}
	}
}
