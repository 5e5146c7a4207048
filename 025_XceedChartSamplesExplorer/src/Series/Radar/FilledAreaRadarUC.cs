using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Radar
{
	/// <summary>
	/// Two radar series drawn as filled, half transparent areas over the same five categories.
	/// </summary>
	public class FilledAreaRadarUC : ExampleBaseUC
	{
		public FilledAreaRadarUC()
		{
			this.Load += new EventHandler( FilledAreaRadarUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a filled area radar chart: two radar series rate five categories, each drawn as an area filled inside its contour, half transparent so that both show.";
		}

		private void FilledAreaRadarUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Filled Area Radar" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Planar );
			chart.Depth = 0;

			string[] categories = { "Speed", "Comfort", "Safety", "Economy", "Style" };
			Color[] colors = { Color.FromArgb( 128, Color.SteelBlue ), Color.FromArgb( 128, Color.Crimson ) };
			Random random = new Random();
			for ( int i = 0; i < colors.Length; i++ )
			{
				RadarSeries radar = (RadarSeries)chart.Series.Add( SeriesType.Radar );
				radar.Name = "Car " + ( i + 1 );
				radar.Style = PolarStyle.Fill;
				radar.PolarFillEffect.Color = colors[i];
				radar.PolarBorder.Color = Color.FromArgb( 255, colors[i] );
				radar.PolarBorder.Width = 2;
				radar.DataLabels.Mode = DataLabelsMode.None;
				foreach ( string category in categories )
					radar.Add( random.Next( 20, 100 ), category );
			}
		}
	}
}
