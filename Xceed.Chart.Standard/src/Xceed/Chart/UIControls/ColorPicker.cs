namespace Xceed.Chart.UIControls
{
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Standard;

/// <summary>
/// Colour grid of the fill effect editor; ColorChanged is raised when the user picks a colour.
/// </summary>
[System.ComponentModel.ToolboxItem(false)]
public class ColorPicker : UserControl
{
  public event EventHandler ColorChanged;

  public ColorPicker()
  {
    m_Selector = new ColorImageSelector();
    m_Selector.Dock = DockStyle.Fill;
    m_Selector.LayoutStrategy = LayoutStrategy.lsHorizontalMaxCol;
    m_Selector.MaxColCount = 8;
    m_Selector.SelectedItemChanged += new EventHandler(Selector_SelectedItemChanged);
    Controls.Add(m_Selector);
  }

  public Color Color
  {
    get { return m_Selector.SelectedColor; }
  }

  /// <summary>
  /// Shows the colour without raising ColorChanged.
  /// </summary>
  public void InitColor(Color color)
  {
    UpdateColor(color, false);
  }

  public void UpdateColor(Color color, bool bRaiseEvent)
  {
    m_Selector.SelectedColor = color;
    m_Selector.SmartInvalidate();

    if (bRaiseEvent)
      OnColorChanged();
  }

  protected override void OnLayout(LayoutEventArgs e)
  {
    base.OnLayout(e);

    if (m_Selector == null)
      return;

    // The colours fill the width: eight columns, square cells.
    int nCell = Math.Max(1, (ClientSize.Width - 2) / 8 - 2);
    m_Selector.PanelSize = new Size(nCell, nCell);
    m_Selector.RearrangePanels();
  }

  private void Selector_SelectedItemChanged(object sender, EventArgs e)
  {
    OnColorChanged();
  }

  protected void OnColorChanged()
  {
    if (ColorChanged != null)
      ColorChanged(this, EventArgs.Empty);
  }

  private ColorImageSelector m_Selector;
}
}
