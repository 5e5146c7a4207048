/*
 * Builds its own controls in code and passes print settings from them to the chart control's print
 * manager. On load it fills the first chart with one bar series, so there is something to print.
 * The three check boxes share one handler that copies all three boxes into the print manager at
 * once, so after any click its landscape, gray scale and background frame flags match the boxes.
 * The button only opens the print manager's own dialog, which works with whatever flags were
 * copied last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace Xceed.Chart.Samples.Explorer.Printing
{
	/// <summary>
	/// Sets the chart control's print manager: orientation, gray scale and background frame, and
	/// opens its dialog, with the page setup and the print preview.
	/// </summary>
	public class PrintingGeneralUC : ExampleBaseUC
	{
		private CheckBox LandscapeCheck;
		private CheckBox GrayScaleCheck;
		private CheckBox BackgroundFrameCheck;
		private Button PrintManagerButton;

		public PrintingGeneralUC()
		{
			// The boxes sit 24 pixels apart (y = 8, 32, 56) with the button below them at 84, so a
			// new box needs its own free y value.
			LandscapeCheck = NewCheck("Landscape", 8);
			GrayScaleCheck = NewCheck("Print in gray scale", 32);
			BackgroundFrameCheck = NewCheck("Print background frame", 56);
			PrintManagerButton = new Button();
			PrintManagerButton.Text = "Page Setup and Preview...";
			PrintManagerButton.Location = new Point(8, 84);
			PrintManagerButton.Size = new Size(160, 23);
			PrintManagerButton.Click += new EventHandler(PrintManagerButton_Click);
			Controls.Add(PrintManagerButton);
			Load += new EventHandler(PrintingGeneralUC_Load);
		}

		/// <summary>
		/// Places a box at x 8 and the given y, hooks it to Settings_Changed and adds it to
		/// Controls, so every box made here feeds the print manager.
		/// </summary>
		private CheckBox NewCheck(string text, int y)
		{
			CheckBox check = new CheckBox();
			check.Text = text;
			check.Location = new Point(8, y);
			check.Size = new Size(170, 20);
			check.CheckedChanged += new EventHandler(Settings_Changed);
			Controls.Add(check);
			return check;
		}

		internal override string GetDescription()
		{
			return "This example prints the chart through the control's print manager.\r\n- \"Landscape\", \"Print in gray scale\", \"Print background frame\": the print settings.\r\n- \"Page Setup and Preview...\": opens the print manager's dialog, with the page setup, the preview and printing.";
		}

		private void PrintingGeneralUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Printing");
			BarSeries bar = (BarSeries)m_ChartControl.Charts[0].Series.Add(SeriesType.Bar);
			bar.Values.FillRandomRange(6, 10, 100);
		}

		/// <summary>
		/// Rewrites all three flags, not just the one that changed. It runs only when a box
		/// changes, so the print manager keeps its own values until the first click.
		/// </summary>
		private void Settings_Changed(object sender, EventArgs e)
		{
			m_ChartControl.PrintManager.Landscape = LandscapeCheck.Checked;
			m_ChartControl.PrintManager.PrintGrayScale = GrayScaleCheck.Checked;
			m_ChartControl.PrintManager.PrintBackgroundFrame = BackgroundFrameCheck.Checked;
		}

		private void PrintManagerButton_Click(object sender, EventArgs e)
		{
			m_ChartControl.PrintManager.ShowDialog();
		}
	}
}
