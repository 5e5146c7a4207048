using System;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Where a legend's items come from: Automatic legends are refilled from the charts that
	/// display on them at every paint, Manual legends show the items put in Data.Items.
	/// </summary>
	public enum LegendMode
	{
		Automatic = 0,
		Manual = 1
	}

	/// <summary>
	/// How the legend grid grows with the item count (see LegendData.GetDynamicRowCount and
	/// GetDynamicColCount): one column, one row, rows capped at RowCount, or columns capped at
	/// ColCount.
	/// </summary>
	public enum LegendExpandMode
	{
		RowsOnly = 0,
		ColsOnly = 1,
		RowsFixed = 2,
		ColsFixed = 3
	}

	/// <summary>
	/// Preset places of a legend in the control (see Legend.SetPredefinedLegendStyle).
	/// </summary>
	public enum PredefinedLegendStyle
	{
		Top = 0,
		Bottom = 1,
		Left = 2,
		Right = 3,
		TopRight = 4,
		TopLeft = 5,
		BottomRight = 6,
		BottomLeft = 7
	}

	/// <summary>
	/// Shape of the mark drawn in front of a legend item's text; the same 2D shapes the point
	/// markers fold their styles onto, so each point style name stands for its shape too.
	/// </summary>
	public enum LegendMarkShape
	{
		Rectangle = 0,
		Bar = 0,
		Ellipse = 1,
		Cylinder = 1,
		Sphere = 1,
		Triangle = 2,
		Cone = 2,
		Pyramid = 2,
		InvertedTriangle = 3,
		InvertedCone = 3,
		InvertedPyramid = 3,
		Cross = 4,
		DiagonalCross = 5,
		Pentagram = 6,
		Star = 6
	}
}
