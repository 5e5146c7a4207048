using System;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Pie
{
	/// <summary>
	/// A pie series whose wedges are sorted by value, largest first, labels kept with their values.
	/// </summary>
	public class SortedPieUC : ExampleBaseUC
	{
		private PieSeries m_Pie;

		public SortedPieUC()
		{
			this.Load += new EventHandler( SortedPieUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a sorted pie chart: random values are sorted in descending order together with their labels, so the wedges run from the largest to the smallest.";
		}

		private void SortedPieUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Sorted Pie" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Pie3D );

			m_Pie = (PieSeries)chart.Series.Add( SeriesType.Pie );
			m_Pie.Name = "Cars";
			m_Pie.Appearance.FillMode = AppearanceFillMode.Predefined;
			Random random = new Random();
			foreach ( string label in new string[] { "Toyota", "Ford", "Honda", "BMW", "Audi", "Fiat" } )
				m_Pie.Add( random.Next( 5, 30 ), label );

			// The values are the master data series: the labels move with them.
			m_Pie.GetDataSeries( DataSeriesMask.Values | DataSeriesMask.Labels, DataSeriesMask.None, true )
				.Sort( DataSeriesSortOrder.Descending );
		}
	}
}
