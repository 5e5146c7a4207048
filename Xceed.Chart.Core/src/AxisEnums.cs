using System;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Ids of the seven standard axes. Each value is the axis's index in the AxisCollection
	/// (see the AxisCollection constructor); custom axes get ids after PolarMinMax. Several names
	/// stand for the same axis.
	/// </summary>
	public enum StandardAxis
	{
		PrimaryY = 0,
		Left = 0,
		VerticalLeft = 0,
		Right = 1,
		VerticalRight = 1,
		PrimaryX = 2,
		Bottom = 2,
		Top = 3,
		PrimaryZ = 4,
		Depth = 4,
		Z = 4,
		RadarMinMax = 5,
		Radar = 5,
		PolarMinMax = 6,
		Polar = 6,
		Value = 6
	}

	/// <summary>
	/// Direction in which an axis runs. The value is the image offset used by the axis editor.
	/// </summary>
	public enum AxisOrientation
	{
		Vertical = 0,
		Y = 0,
		Horizontal = 1,
		Depth = 2
	}

	/// <summary>
	/// Predefined places of an axis on the chart box; the two-word names in either order stand
	/// for the same place.
	/// </summary>
	public enum AxisPredefinedPosition
	{
		// vertical axes
		FrontLeft,
		LeftFront = FrontLeft,
		FrontRight,
		RightFront = FrontRight,
		BackRight,
		RightBack = BackRight,
		// horizontal axes
		FrontBottom,
		FrontTop,
		BackTop,
		// depth axis
		BottomRight,
		TopRight,
		TopLeft
	}

	/// <summary>
	/// Scale used by an axis.
	/// </summary>
	public enum AxisScaleMode
	{
		Dimension,
		Numeric,
		Logarithmic,
		DateTime
	}

	/// <summary>
	/// Shape in which an axis is drawn.
	/// </summary>
	public enum AxisStyle
	{
		Line,
		Bar,
		Tube,
		Volumetric,
		No3DEffect
	}

	public enum MajorTickModeNumeric
	{
		Auto,
		Manual,
		CustomStep,
		IrregularSteps
	}

	public enum MajorTickModeLogarithmic
	{
		PowAutoStep,
		PowCustomStep,
		AbsAutoStep,
		AbsCustomStep,
		Manual
	}

	public enum MajorTickModeDateTime
	{
		Auto,
		Manual,
		Months,
		CustomStep,
		IrregularSteps
	}

	/// <summary>
	/// How an axis ruler pages through its scale. The order is the one of the paging combo
	/// boxes of the samples.
	/// </summary>
	public enum RulerPagingMode
	{
		None,
		FixedPageCount,
		FixedPageSize
	}

	/// <summary>
	/// How the current page of a paged ruler is chosen.
	/// </summary>
	public enum RulerCurrentPageMode
	{
		Index,
		BeginValue
	}

	/// <summary>
	/// Data dimension of a series that feeds an axis.
	/// </summary>
	public enum DimensionType
	{
		XDimension,
		YDimension,
		ZDimension
	}

	/// <summary>
	/// Shape of an axis const line.
	/// </summary>
	public enum ConstLineStyle
	{
		Line,
		Plane
	}
}
