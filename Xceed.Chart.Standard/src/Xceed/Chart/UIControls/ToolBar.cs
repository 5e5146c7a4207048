namespace Xceed.Chart.UIControls
{
using System;
using System.ComponentModel;
using System.Windows.Forms;

public enum ToolBarButtonStyle
{
  PushButton,
  DropDown,
  Separator
}

/// <summary>
/// Toolbar of the chart controls, on the Windows Forms toolbar. ButtonClick and ButtonDropDown
/// are raised with the button as sender; a drop-down button shows its ContextMenu.
/// </summary>
[ToolboxItem(false)]
public class ToolBar : System.Windows.Forms.ToolBar
{
  public new event EventHandler ButtonClick;
  public new event EventHandler ButtonDropDown;

  protected override void OnButtonClick(ToolBarButtonClickEventArgs e)
  {
    base.OnButtonClick(e);

    if (ButtonClick != null)
      ButtonClick(e.Button, EventArgs.Empty);
  }

  protected override void OnButtonDropDown(ToolBarButtonClickEventArgs e)
  {
    // Raised before the menu opens, so handlers can fill the menu first.
    if (ButtonDropDown != null)
      ButtonDropDown(e.Button, EventArgs.Empty);

    base.OnButtonDropDown(e);
  }
}

public class ToolBarButton : System.Windows.Forms.ToolBarButton
{
  public new ToolBarButtonStyle Style
  {
    get { return m_nStyle; }
    set
    {
      m_nStyle = value;

      switch (value)
      {
        case ToolBarButtonStyle.DropDown:
          base.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
          break;
        case ToolBarButtonStyle.Separator:
          base.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
          break;
        default:
          base.Style = System.Windows.Forms.ToolBarButtonStyle.PushButton;
          break;
      }
    }
  }

  /// <summary>
  /// The menu a drop-down button opens.
  /// </summary>
  public PopupWindow ContextMenu
  {
    get { return (PopupWindow)DropDownMenu; }
    set { DropDownMenu = value; }
  }

  protected ToolBarButtonStyle m_nStyle;
}

/// <summary>
/// Drop-down menu of a toolbar button; MenuItemClicked is raised with the clicked item as sender.
/// </summary>
public class PopupWindow : ContextMenu
{
  public event EventHandler MenuItemClicked;

  internal void OnMenuItemClicked(PopupItem item)
  {
    if (MenuItemClicked != null)
      MenuItemClicked(item, EventArgs.Empty);
  }
}

public class PopupItem : MenuItem
{
  protected override void OnClick(EventArgs e)
  {
    base.OnClick(e);

    PopupWindow popup = GetContextMenu() as PopupWindow;
    if (popup != null)
      popup.OnMenuItemClicked(this);
  }
}

/// <summary>
/// Holds toolbars one above the other.
/// </summary>
[ToolboxItem(false)]
public class CommandBar : Panel
{
  public CommandBar()
  {
    Dock = DockStyle.Top;
    AutoSize = true;
  }

  public bool AllowCustomize
  {
    get { return m_bAllowCustomize; }
    set { m_bAllowCustomize = value; }
  }

  /// <summary>
  /// Adds the toolbar at the given row; -1 adds it below the others.
  /// </summary>
  public void AddToolBar(ToolBar toolBar, int nIndex)
  {
    toolBar.Dock = DockStyle.Top;
    Controls.Add(toolBar);

    // Docked controls stack in reverse order of their index, so row 0 gets the last index.
    int nRow = (nIndex < 0 || nIndex >= Controls.Count) ? Controls.Count - 1 : nIndex;
    Controls.SetChildIndex(toolBar, Controls.Count - 1 - nRow);
  }

  protected bool m_bAllowCustomize;
}
}
