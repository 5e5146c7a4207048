using System;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The series types a SeriesCollection creates, in the order of the add-series dialog.
	/// </summary>
	public enum SeriesType
	{
		Bar,
		Line,
		Area,
		Pie,
		Point,
		Bubble,
		Stock,
		FloatBar,
		GridSurface,
		MeshSurface,
		Radar,
		Polar,
		Shape,
		HighLow
	}

	/// <summary>
	/// The type of the values a DataSeries holds.
	/// </summary>
	public enum DataSeriesType
	{
		Double,
		String,
		Bool,
		FillEffect,
		LineProperties,
		CursorType,
		Unknown
	}

	/// <summary>
	/// Tags a data series with its role in a series; masks combine to select data series.
	/// </summary>
	[Flags]
	public enum DataSeriesMask
	{
		None = 0,
		Values = 0x1,
		XValues = 0x2,
		X = XValues,
		ZValues = 0x4,
		Labels = 0x8,
		FillEffects = 0x10,
		LineProperties = 0x20,
		Lines = LineProperties,
		Appearance = FillEffects | LineProperties,
		Tooltips = 0x40,
		Cursors = 0x80,
		URLs = 0x100,
		OpenInNewWindow = 0x200,
		CustomMapAreaAttributes = 0x400,
		Interactivity = Tooltips | Cursors | URLs | OpenInNewWindow | CustomMapAreaAttributes,
		BubbleSizes = 0x800,
		EndValues = 0x1000,
		HighValues = 0x2000,
		LowValues = 0x4000,
		CloseValues = 0x8000,
		Angles = 0x10000,
		XSizes = 0x20000,
		YSizes = 0x40000,
		ZSizes = 0x80000,
		Center = 0x100000,
		Index = 0x200000,
		CoordinateType = 0x400000,
		ErrorCalculation = 0x800000,
		Name = 0x1000000,
		IsUserMoveable = 0x2000000,
		Detachments = 0x4000000,
		// The data series only: DataSeriesGrid adds the Appearance and Interactivity ones to these itself.
		All = 0x7FFFFFFF & ~( Appearance | Interactivity )
	}

	public enum DataSeriesSortOrder
	{
		Ascending,
		Descending
	}

	/// <summary>
	/// The comparison DataSeries.Filter applies to each value.
	/// </summary>
	public enum CompareMethod
	{
		More,
		Less,
		Equal,
		MoreOrEqual,
		LessOrEqual,
		NotEqual
	}

	public enum PieStyle
	{
		Pie,
		Ring
	}

	public enum PieLabelMode
	{
		Rim,
		Spider
	}

	/// <summary>
	/// The shape of point marks, markers and bubbles.
	/// </summary>
	public enum PointStyle
	{
		Bar,
		Cylinder,
		Cone,
		InvertedCone,
		Pyramid,
		InvertedPyramid,
		Sphere,
		Ellipse,
		Cross,
		DiagonalCross,
		Star
	}

	public enum PolarStyle
	{
		Line,
		Fill
	}

	public enum MultiBarMode
	{
		Series,
		Clustered,
		Stacked,
		StackedPercent
	}

	public enum MultiAreaMode
	{
		Series,
		Stacked,
		StackedPercent
	}

	public enum MultiLineMode
	{
		Series,
		Overlapped,
		Stacked,
		StackedPercent
	}

	public enum LineSeriesStyle
	{
		Line,
		Step
	}

	public enum CandleStyle
	{
		Bar,
		Stick
	}

	/// <summary>
	/// How the series of one stack group pile up.
	/// </summary>
	public enum StackMode
	{
		None,
		Stack,
		StackPercent
	}

	/// <summary>
	/// Which data points get a label. AllData and Above label every point, as Every does.
	/// </summary>
	public enum DataLabelsMode
	{
		None,
		Every,
		AllData = Every,
		Above = Every,
		Subset
	}

	/// <summary>
	/// Where a series takes the fill of its data points: its own fill (Series), the FillEffects
	/// data series (DataPoints) or the predefined colours.
	/// </summary>
	public enum AppearanceFillMode
	{
		Series,
		DataPoints,
		Predefined
	}

	public enum AppearanceLineMode
	{
		Series,
		DataPoints,
		Predefined
	}

	/// <summary>
	/// The stock series' own fill mode: Auto (the series mode) fills rising and falling candles
	/// with the up and down fills.
	/// </summary>
	public enum DataPointFillMode
	{
		Auto = AppearanceFillMode.Series
	}

	public enum DataPointLineMode
	{
		Auto = AppearanceLineMode.Series
	}

	public enum SeriesLegendMode
	{
		Series,
		DataPoints,
		SeriesCustom
	}

	public enum SeriesTooltipMode
	{
		Formatted,
		DataPoints
	}

	public enum SeriesCursorMode
	{
		Default,
		DataPoints
	}

	public enum SeriesURLMode
	{
		Default,
		DataPoints
	}

	public enum SeriesOpenInNewWindowMode
	{
		Default,
		DataPoints
	}

	public enum SeriesCustomMapAreaAttributesMode
	{
		Default,
		DataPoints
	}

	/// <summary>
	/// Which series a chart draws together: all kinds (All), one exclusive series such as a pie
	/// (None), or only the series of the tolerated kind, such as polar (SelfAlike).
	/// </summary>
	public enum SeriesTolerance
	{
		All,
		None,
		SelfAlike
	}

	public enum EmptyDataPointsValueMode
	{
		Skip,
		Average,
		CustomValue
	}

	public enum EmptyDataPointsAppearanceMode
	{
		Normal,
		Marker,
		DifferentAppearance
	}

	public enum LevelOfDetail
	{
		Low,
		Medium,
		High,
		Highest
	}

	public enum SurfaceFillStyle
	{
		None,
		Uniform,
		Zone
	}

	public enum SurfaceFrameStyle
	{
		None,
		Contour,
		Dots
	}

	public enum SurfacePositionMode
	{
		AxisBegin,
		AxisEnd,
		CustomValue
	}

	public enum DataGridDateTimeFormat
	{
		Date,
		Time,
		DateTime,
		FullDateTime,
		Custom
	}
}
