using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Series.Radar
{
	/// <summary>
	/// Two radar series drawn as closed contours over the same five categories.
	/// </summary>
	public class StandardRadarUC : ExampleBaseUC
	{
		public StandardRadarUC()
		{
			this.Load += new EventHandler( StandardRadarUC_Load );
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a standard radar chart: two radar series rate five categories, each drawn as a closed contour whose points stand at equal angles around the centre, the first at the top.";
		}

		private void StandardRadarUC_Load( object sender, EventArgs e )
		{
			m_ChartControl.Labels.AddHeader( "Standard Radar" );

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			chart.View.SetPredefinedProjection( PredefinedProjection.Planar );
			chart.Depth = 0;

			AddRadars( chart, PolarStyle.Line );
		}

		/// <summary>
		/// Adds two radar series of the given style that rate five categories, in half transparent
		/// colours with opaque borders.
		/// </summary>
		internal static void AddRadars( Xceed.Chart.Core.Chart chart, PolarStyle style )
		{
			string[] categories = { "Speed", "Comfort", "Safety", "Economy", "Style" };
			Color[] colors = { Color.FromArgb( 128, Color.SteelBlue ), Color.FromArgb( 128, Color.Crimson ) };
			Random random = new Random();
			for ( int i = 0; i < colors.Length; i++ )
			{
				RadarSeries radar = (RadarSeries)chart.Series.Add( SeriesType.Radar );
				radar.Name = "Car " + ( i + 1 );
				radar.Style = style;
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
