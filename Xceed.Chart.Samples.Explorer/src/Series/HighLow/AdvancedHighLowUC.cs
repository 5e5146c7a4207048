using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.HighLow
{
	/// <summary>
	/// A high-low series placed by X values, with its own fills for the two sides of each crossing.
	/// </summary>
	public class AdvancedHighLowUC : ExampleBaseUC
	{
		private HighLowSeries m_HighLow;

		public AdvancedHighLowUC()
		{
			this.Load += new EventHandler( AdvancedHighLowUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a high-low chart over X values: for every fifth day of a year, on a numeric X axis, the band runs between the day's temperature and its long-term average, in a warm gradient where the day was warmer and in blue where it was colder.";
		}

		private void AdvancedHighLowUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Advanced High Low" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Orthogonal );
			chart.Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;

			m_HighLow = (HighLowSeries)chart.Series.Add( SeriesType.HighLow );
			m_HighLow.Name = "High Low";
			m_HighLow.DataLabels.Mode = DataLabelsMode.None;
			m_HighLow.UseXValues = true;
			m_HighLow.HighFillEffect.SetGradient( GradientStyle.Vertical, GradientVariant.Variant1, Color.OrangeRed, Color.Gold );
			m_HighLow.LowFillEffect.Color = Color.SteelBlue;

			// Every fifth day of a year: the seasons' curve as the average, the year's temperature
			// some degrees above or below it.
			Random random = new Random();
			for ( int day = 0; day < 365; day += 5 )
			{
				double average = 12 - 14 * Math.Cos( day * 2 * Math.PI / 365 );
				m_HighLow.XValues.Add( (double)day );
				m_HighLow.AddHighLow( average + random.Next( -6, 7 ), average );
			}
		}
	}
}
