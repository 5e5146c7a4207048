// Stands in for the chart rendering engine: the enumerations its callers name. Where the callers
// spell one member in two ways, both names stand for the same value.

namespace Xceed.Chart.GraphicsCore
{
	/// <summary>
	/// The kinds of chart elements, one bit each: the server control subscribes to a set of them,
	/// or'ed together, by the names of its events, which come first among the names of a value.
	/// Not marked as flags, so that Mono writes a kind with one name, not with every zero name
	/// in front of it.
	/// </summary>
	public enum ChartElement
	{
		None = 0, NoElement = 0, NotSpecified = 0,
		ControlBackground = 1, BACKGROUND = 1, Background = 1,
		Label = 2, LABEL = 2, CHART_ELEMENT_CHART_LABEL = 2,
		Watermark = 4, WATERMARK = 4, ceWatermark = 4,
		Legend = 8, LEGEND = 8,
		LegendDataItem = 16, LEGEND_DATA_ITEM = 16,
		Wall = 32, CHART_WALL = 32,
		Axis = 64, AXIS_LABEL = 64,
		AxisStripe = 128, AXIS_STRIPE = 128, AxisStripes = 128,
		DataPoint = 256, DATAPOINT = 256, Series = 256,
		SurfaceDataPoint = 512, SURFACE_POINT = 512
	}

	public enum CursorType
	{
		Default, NoCursor, AppStarting, Arrow, Cross, Hand, Help, HSplit, IBeam, No, NoMove2D, NoMoveHoriz,
		NoMoveVert, PanEast, PanNE, PanNorth, PanNW, PanSE, PanSouth, PanSW, PanWest, SizeAll, SizeNESW,
		SizeNS, SizeNWSE, SizeWE, UpArrow, VSplit, WaitCursor
	}

	public enum RenderDevice
	{
		GDIPlus = 0, GDI = 0,
		OpenGL = 1,
		Software, Raze, ManagedOnly, Direct3D_9
	}

	public enum DeviceRenderMode
	{
		GDIPlus, OpenGl
	}

	public enum TargetRenderSurface
	{
		ControlSurface = 0, Window = 0,
		Bitmap = 1
	}

	public enum HorzAlign
	{
		Center = 0, haCenter = 0, HORZ_ALIGN_CENTER = 0,
		Left = 1,
		Right = 2, haFar = 2
	}

	public enum VertAlign
	{
		Center = 0, Middle = 0, vaCenter = 0,
		Top = 1, VERT_ALIGN_TOP = 1,
		Bottom = 2, vaFar = 2, VERT_ALIGN_BOTTOM = 2,
		Outside = 3
	}

	public enum FrameType
	{
		None = 0, none = 0, ftNoFrame = 0,
		StandardFrame = 1, Standard = 1, ftStandardFrame = 1, Frame = 1,
		ImageFrame = 2, Image = 2, ftImageFrame = 2
	}

	public enum FrameBevelStyle
	{
		Flat, Sunken, Raised
	}

	public enum FillEffectType
	{
		SolidColor,
		Gradient,
		Image = 2, feImage = 2,
		Pattern = 3,
		AdvancedGradient = 4, feAdvancedGradient = 4,
		feToon = 5
	}

	public enum GradientStyle
	{
		Horizontal = 0, gsHorizontal = 0,
		Vertical = 1,
		DiagonalUp = 2, BackwardDiagonal = 2,
		DiagonalDown = 3,
		FromCorner = 4,
		FromCenter = 5, gsCenter = 5
	}

	public enum GradientVariant
	{
		Variant1 = 0, One = 0,
		Variant2 = 1,
		Variant3 = 2,
		Variant4 = 3,
		Centered = 4
	}

	public enum AdvancedGradientScheme
	{
		WhiteOnBlack, FromTopLeft, Scheme12
	}

	public enum BackplaneStyle
	{
		Rectangle, SmoothEdge
	}

	public enum ImageFilterType
	{
		Blur, Glow, Lighting, BevelAndEmboss
	}

	/// <summary>
	/// Line stipple patterns: 16 bits, one per pixel step, set where the line is drawn.
	/// </summary>
	public enum LinePattern
	{
		Solid = 0xFFFF,
		Dot = 0xAAAA,
		Dash = 0xF0F0,
		DashDot = 0xFF18,
		DashDotDot = 0xFCCC
	}

	public enum LightScheme
	{
		Linear, Softness, Tomato
	}

	public enum MapLayout
	{
		mlNormal = 0,
		mlActual = 1,
		Stretch = 2
	}

	public enum MapMode
	{
		Plain
	}

	public enum MarginMode
	{
		MinMax, Stretch
	}

	public enum MeasurementUnits
	{
		Model, Scale, Pixel
	}

	public enum PredefinedProjection
	{
		Orthogonal, Planar, Bottom, Angle45Elevation30, Pie3D, Predefined_Left, Predefined_Right, Predefined_Phoenix
	}

	public enum ProjectionType
	{
		Orthogonal, Perspective
	}

	public enum RenderOrder
	{
		FrontRight2BackLeft, BackLeft2FrontRight
	}

	/// <summary>
	/// The chart makes the polygon, alpha, line and label passes; the polar axis names its label
	/// and ring passes Axes and GridLines, so those stand for the label and line passes.
	/// </summary>
	public enum RenderPass
	{
		Main, AntiAlias, Lines, FrontFacesSmooth, BackFacesSmooth, PolygonRendering,
		AlphaBlendedRendering, LineRendering, LabelRendering, Axes = LabelRendering, GridLines = LineRendering
	}

	public enum ShadowType
	{
		None, Solid, Bitmap, LowerRight, Bottom, Neighbors
	}
}
