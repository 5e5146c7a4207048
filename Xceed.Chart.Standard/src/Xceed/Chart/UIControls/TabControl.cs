namespace Xceed.Chart.UIControls
{
using System;
using System.ComponentModel;

/// <summary>
/// Tab control of the chart editors: the Windows Forms tab control, with the caption, reorder
/// and arrow settings and the SelectedTabChanged event its callers use.
/// </summary>
[ToolboxItem(false)]
public class TabControl : System.Windows.Forms.TabControl
{
  public event EventHandler SelectedTabChanged;

  public TabControl()
  {
    m_bAllowTabReorder = true;
    m_bHasArrows = true;
  }

  public bool AllowTabReorder
  {
    get { return m_bAllowTabReorder; }
    set { m_bAllowTabReorder = value; }
  }

  public bool HasArrows
  {
    get { return m_bHasArrows; }
    set { m_bHasArrows = value; }
  }

  protected override void OnSelectedIndexChanged(EventArgs e)
  {
    base.OnSelectedIndexChanged(e);

    if (SelectedTabChanged != null)
      SelectedTabChanged(this, e);
  }

  protected bool m_bAllowTabReorder;
  protected bool m_bHasArrows;
}

[ToolboxItem(false)]
public class TabPage : System.Windows.Forms.TabPage
{
  /// <summary>
  /// The text shown on the page's tab.
  /// </summary>
  public string Caption
  {
    get { return Text; }
    set { Text = value; }
  }
}
}
