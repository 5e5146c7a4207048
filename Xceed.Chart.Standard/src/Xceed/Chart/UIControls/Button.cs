namespace Xceed.Chart.UIControls
{
/// <summary>
/// Push button of the chart editors.
/// </summary>
[System.ComponentModel.ToolboxItem(false)]
public class Button : System.Windows.Forms.Button
{
}
}
