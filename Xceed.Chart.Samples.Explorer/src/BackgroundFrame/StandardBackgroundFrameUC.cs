/*
 * On Load, styles the chart control's background with a vertical gradient from white to light
 * steel blue and a raised-sunken standard frame. It then adds a bar series of six random values.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.BackgroundFrame
{
	/// <summary>
	/// The control's background framed by a standard bevel frame: raised outside, sunken inside.
	/// </summary>
	public class StandardBackgroundFrameUC : ExampleBaseUC
	{
		public StandardBackgroundFrameUC()
		{
			this.Load += new EventHandler(this.StandardBackgroundFrameUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the standard background frame: a raised outer bevel and a sunken inner bevel, 6 pixels wide and 4 pixels apart, around a gradient background.";
		}

		private void StandardBackgroundFrameUC_Load(object sender, EventArgs e)
		{
			ChartLabel header = m_ChartControl.Labels.AddHeader("Standard Background Frame");
			// Hides the header's backplane so the title text sits directly on the gradient.
			header.TextProps.Backplane.Visible = false;

			Background background = m_ChartControl.Background;
			background.FillEffect.SetGradient(GradientStyle.Vertical, GradientVariant.Variant1, Color.White, Color.LightSteelBlue);
			// FrameType selects the standard frame, and the StandardFrame settings that follow
			// shape it.
			background.FrameType = FrameType.Standard;
			background.StandardFrame.SetPredefinedFrameStyle(PredefinedStandardFrame.RaisedSunken);
			// Bevels 6 pixels wide and 4 pixels apart, with the gap between them coloured
			// SteelBlue.
			background.StandardFrame.BevelWidth = 6;
			background.StandardFrame.BevelDistance = 4;
			background.StandardFrame.BevelDistanceColor = Color.SteelBlue;

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.Values.FillRandom(6);
		}
	}
}
