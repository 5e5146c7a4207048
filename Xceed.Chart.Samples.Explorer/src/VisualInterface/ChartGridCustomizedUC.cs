/*
 * Puts a chart data grid beside the sample's chart: the constructor creates the grid, docks it and
 * limits its toolbar to three buttons, and the Load handler adds a three-bar series, narrows the
 * grid to values and labels, colours it, and only then connects it to m_ChartControl.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.VisualInterface
{
	/// <summary>
	/// A chart data grid with only some of its toolbar buttons and data series columns, and its own colours.
	/// </summary>
	public class ChartGridCustomizedUC : ExampleBaseUC
	{
		private ChartGridControl m_Grid;

		public ChartGridCustomizedUC()
		{
			m_Grid = new ChartGridControl();
			m_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
			m_Grid.ToolbarVisible = true;
			// The mask is a flag set; only the SelectSeries, ShowAppearance and
			// UpdateSeriesFromGrid buttons appear, and every other button is left out.
			m_Grid.ChartGridButtonsMask = Xceed.Chart.UIControls.ChartGridButtonsMask.SelectSeries
				| Xceed.Chart.UIControls.ChartGridButtonsMask.ShowAppearance
				| Xceed.Chart.UIControls.ChartGridButtonsMask.UpdateSeriesFromGrid;
			this.Controls.Add(m_Grid);
			this.Load += new EventHandler(this.ChartGridCustomizedUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates a customized chart data grid: its toolbar shows only the series selection, appearance and update buttons, the grid lists only the values and labels of the series, and it has its own colours.";
		}

		internal override ExampleLayout GetLayout()
		{
			// The grid needs the width of the strip below the chart.
			return ExampleLayout.WideScreen;
		}

		private void ChartGridCustomizedUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Customized Chart Data Grid");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.Name = "Fruits";
			bar.DataLabels.Mode = DataLabelsMode.None;
			// Each Add pairs a value with a label, the two columns the grid is told to show below.
			bar.Add(10, "Apples");
			bar.Add(20, "Oranges");
			bar.Add(30, "Bananas");

			DataSeriesGrid grid = m_Grid.DataSeriesGrid;
			grid.IncludedSeries = DataSeriesMask.Values | DataSeriesMask.Labels;
			grid.CaptionVisible = false;
			grid.AlternatingBackColor = Color.Lavender;
			grid.HeaderBackColor = Color.LightSteelBlue;
			// The grid is connected last, once the series exists and the grid's columns and
			// colours are set.
			m_Grid.ChartControl = m_ChartControl;
		}
	}
}
