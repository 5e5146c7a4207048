namespace Xceed.Chart.UIControls
{
using System;

/// <summary>
/// Which buttons the chart grid shows; the grid tests each bit, and shows every button for All.
/// </summary>
[Flags]
public enum ChartGridButtonsMask
{
  SelectChart = 1,
  SelectSeries = 2,
  ShowAppearance = 4,
  ShowInteractivity = 8,
  UpdateSeriesFromGrid = 16,
  UpdateGridFromSeries = 32,
  BindToChart = 64,
  Collection = SelectChart | SelectSeries,
  All = SelectChart | SelectSeries | ShowAppearance | ShowInteractivity | UpdateSeriesFromGrid | UpdateGridFromSeries | BindToChart
}
}
