using System;
using System.Drawing;
using System.Resources;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.FillEffects
{
	/// <summary>
	/// The background and the bars filled with an image from the explorer's resources.
	/// </summary>
	public class ImageUC : ExampleBaseUC
	{
		public ImageUC()
		{
			this.Load += new EventHandler(this.ImageUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates image fills: the control's background and the bars are filled with a bitmap, stretched over the background and over each bar.";
		}

		private void ImageUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Images");

			// The explorer ships its bitmaps in the Images resources; "Back" is the background image.
			ResourceManager resources = new ResourceManager("Xceed.Chart.Samples.Explorer.Images", GetType().Assembly);
			Bitmap image = (Bitmap)resources.GetObject("Back");
			m_ChartControl.Background.FillEffect.SetBitmap(image);

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(5);
			bar.BarFillEffect.SetBitmap(image);
		}
	}
}
