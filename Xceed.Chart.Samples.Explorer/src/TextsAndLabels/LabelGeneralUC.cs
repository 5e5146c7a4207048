/*
 * Styles two chart labels and puts a random bar series under them. The header gets a bold italic
 * 18-point Arial font, a horizontal navy-to-steel-blue gradient, a solid shadow offset 2 by 2 and
 * no backplane, and it is centred. The footer gets 9-point Arial on a light-yellow backplane and
 * is right aligned. AddHeader and AddFooter return the labels, which are then changed in place.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.TextsAndLabels
{
	/// <summary>
	/// A header and a footer label with their own fonts, fills, shadows and backplanes.
	/// </summary>
	public class LabelGeneralUC : ExampleBaseUC
	{
		public LabelGeneralUC()
		{
			this.Load += new EventHandler(this.LabelGeneralUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates chart labels: a large header with a gradient fill and a shadow at the top of the control, and a smaller footer on a backplane at the bottom right.";
		}

		private void LabelGeneralUC_Load(object sender, EventArgs e)
		{
			ChartLabel header = m_ChartControl.Labels.AddHeader("Chart Labels");
			header.TextProps.Font = new Font("Arial", 18, FontStyle.Bold | FontStyle.Italic);
			header.TextProps.FillEffect.SetGradient(GradientStyle.Horizontal, GradientVariant.Variant1, Color.Navy, Color.SteelBlue);
			header.TextProps.Backplane.Visible = false;
			header.TextProps.Shadow.Type = ShadowType.Solid;
			header.TextProps.Shadow.Offset = new PointF(2, 2);
			header.TextProps.HorzAlign = HorzAlign.Center;
			// A horizontal margin of 50 with centre alignment puts the header in the middle across
			// the control, and a vertical margin of 3 keeps it at the top.
			header.HorizontalMargin = 50;
			header.VerticalMargin = 3;

			ChartLabel footer = m_ChartControl.Labels.AddFooter("Footer on a backplane");
			footer.TextProps.Font = new Font("Arial", 9);
			footer.TextProps.Backplane.Visible = true;
			footer.TextProps.Backplane.FillEffect.SetSolidColor(Color.LightYellow);
			footer.TextProps.HorzAlign = HorzAlign.Right;
			// Margins of 98 and 97 with right alignment place the footer at the bottom right of
			// the control.
			footer.HorizontalMargin = 98;
			footer.VerticalMargin = 97;

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(6);
		}
	}
}
