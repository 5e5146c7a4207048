/*
 * Shows a 3D bar chart under the soft light scheme and asks for every chart toolbar group by
 * setting each flag of the ToolbarConfig that GetToolbarConfig receives.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.VisualInterface
{
	/// <summary>
	/// A 3D chart with every button group of the chart toolbar turned on.
	/// </summary>
	public class ChartToolbarUC : ExampleBaseUC
	{
		public ChartToolbarUC()
		{
			this.Load += new EventHandler(this.ChartToolbarUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the chart toolbar, shown just above the chart with all of its button groups: save and export, load and edit, the mouse tools, camera and lights, chart size, active chart, background and frame, and render device.";
		}

		/// <summary>
		/// Each flag turns on one button group; a flag this override left unset would keep whatever
		/// value the caller gave it, so all eight are set here.
		/// </summary>
		internal override void GetToolbarConfig(ToolbarConfig tbc)
		{
			tbc.bSaveAndExport = true;
			tbc.bLoadAndEdit = true;
			tbc.bInterctivity = true;
			tbc.bCameraAndLights = true;
			tbc.bResizeChart = true;
			tbc.bActiveChart = true;
			tbc.bBackgroundAndFrame = true;
			tbc.bChangeDevice = true;
		}

		private void ChartToolbarUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Chart Toolbar");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			((ViewBase)chart.View).SetPredefinedProjection(PredefinedProjection.Angle45Elevation30);
			// The Softness scheme lights the 3D bars seen from the projection set just above.
			chart.LightModel.SetPredefinedScheme(LightScheme.Softness);
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			bar.BarFillEffect.SetSolidColor(Color.SteelBlue);
			bar.Values.FillRandom(6);
		}
	}
}
