namespace Xceed.Chart.Samples.Explorer
{
	/// <summary>
	/// How MainForm arranges the chart, the description and the example's controls.
	/// </summary>
	public enum ExampleLayout
	{
		/// <summary>Controls on the right of the chart, description below it.</summary>
		Standard,
		/// <summary>Description and controls share one strip below the chart.</summary>
		WideScreen,
		/// <summary>The chart alone.</summary>
		FullScreen
	}
}
