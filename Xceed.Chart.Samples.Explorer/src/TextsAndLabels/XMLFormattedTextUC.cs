/*
 * Shows a header whose text carries XML tags. Setting the text type to XMLFormatted makes the tags
 * set the font, size and colour of each part, and a bar series of five random values fills the
 * chart below.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.TextsAndLabels
{
	/// <summary>
	/// A header whose text is XML formatted: tags in the text change the font and colour of parts.
	/// </summary>
	public class XMLFormattedTextUC : ExampleBaseUC
	{
		public XMLFormattedTextUC()
		{
			this.Load += new EventHandler(this.XMLFormattedTextUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates XML formatted text: the header's text type is XML formatted, so the tags in its text set the font, size and colour of each part.";
		}

		private void XMLFormattedTextUC_Load(object sender, EventArgs e)
		{
			// "XML" is bold and "formatted" is italic, both in size 18 Arial, and "text" is red.
			ChartLabel header = m_ChartControl.Labels.AddHeader(
				"<font face='Arial' size='18'><b>XML</b> <i>formatted</i></font> <font color='red'>text</font>");
			header.TextProps.TextType = TextType.XMLFormatted;
			header.TextProps.Backplane.Visible = false;
			header.TextProps.HorzAlign = HorzAlign.Center;

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(5);
		}
	}
}
