namespace Xceed.Chart.Samples.Explorer
{
	/// <summary>
	/// The button groups an example asks for on the chart toolbar; all start off and
	/// MainForm.ResetToolbarConfig turns the ones set into buttons.
	/// </summary>
	public class ToolbarConfig
	{
		public bool bSaveAndExport;
		public bool bLoadAndEdit;
		public bool bInterctivity;
		public bool bCameraAndLights;
		public bool bResizeChart;
		public bool bActiveChart;
		public bool bBackgroundAndFrame;
		public bool bChangeDevice;
	}
}
