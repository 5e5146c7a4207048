namespace Xceed.Chart
{
	/// <summary>
	/// The predefined buttons of the chart toolbar. The toolbar looks its buttons up by this value
	/// and numbers their images in this order, so the first 37 members follow the order in which
	/// ChartToolbarControl creates its buttons; Separator comes after them.
	/// </summary>
	public enum ChartToolbarButtons
	{
		Load,
		Save,
		ImageExport,
		Print,
		ActiveChart,
		Wizard,
		ChartEditor,
		RotateLeft,
		RotateRight,
		ElevationUp,
		ElevationDown,
		ZoomIn,
		ZoomOut,
		ViewerRotationLeft,
		ViewerRotationRight,
		OffsetXLeft,
		OffsetXRight,
		OffsetYUp,
		OffsetYDown,
		IncreaseChartWidth,
		IncreaseChartHeight,
		IncreaseChartDepth,
		DecreaseChartWidth,
		DecreaseChartHeight,
		DecreaseChartDepth,
		Orthogonal,
		Perspective,
		View2D,
		PredefinedProjection,
		MouseDisabled,
		MouseTrackball,
		MouseZoom,
		MouseOffset,
		PredefinedLightScheme,
		ImageBorder,
		BackgroundFillEffect,
		RenderDevice,
		Separator,

		// Other names for the buttons above; a name with no button doing its job is a separator.
		SaveAs = Save,
		Export = ImageExport,
		Edit = ChartEditor,
		ZoomPlus = ZoomIn,
		ZoomMinus = ZoomOut,
		Device = RenderDevice,
		Frame = ImageBorder,
		Background = BackgroundFillEffect,
		ToggleDragTool = MouseTrackball,
		ToggleDataZoomTool = MouseZoom,
		ToggleDataPanningTool = MouseOffset,
		ToggleLights = PredefinedLightScheme,
		PerspectiveControl = Perspective,
		ToggleCursorTool = Separator,
		MoveLightsSystem = Separator,
		InertiaControl = Separator,
		ToggleAutoEyeDistance = Separator,
		ScaleMinus = Separator,
		ScalePlus = Separator,
		ScaleFitToScene = Separator,
		ZoomFitToScene = Separator
	}
}
