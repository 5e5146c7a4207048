using System;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The walls of a chart, in the order the ChartWallCollection holds them.
	/// </summary>
	public enum ChartWallType
	{
		Left = 0,
		Back = 1,
		Right = 2,
		Front = 3,
		Floor = 4,
		Radar = 5,
		Polar = 6
	}

	/// <summary>
	/// Ids an object passes to SetEventSink for its parts, so a hit can tell the filled area
	/// from the border.
	/// </summary>
	public enum InteractivityCode
	{
		Background = 0,
		Border = 1
	}

	/// <summary>
	/// Orientation of a chart: vertical bars, or horizontal with the value axis on the left or
	/// on the right.
	/// </summary>
	public enum PredefinedChartStyle
	{
		Vertical = 0,
		HorizontalLeft = 1,
		HorizontalRight = 2
	}

	/// <summary>
	/// Kind of object a ChartDataSource reads from.
	/// </summary>
	public enum ChartDataSourceType
	{
		None = 0,
		DataAdapter = 1,
		DataSet = 2
	}

	/// <summary>
	/// Direction in which a data point rises from its origin. Up and Positive, Down and Negative
	/// are the same direction under two names.
	/// </summary>
	public enum VerticalOrientation
	{
		Up = 0,
		Positive = 0,
		Down = 1,
		Negative = 1
	}
}
