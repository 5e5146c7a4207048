namespace Xceed.Chart.UIControls
{
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Data grid column whose cells are edited by a control (m_Control) that the subclass creates.
/// The subclass moves values between the cell and the control (SetControlObject,
/// GetControlObject) and paints a cell that is not being edited (PaintObject).
/// </summary>
[System.ComponentModel.ToolboxItem(false)]
public abstract class DataGridControlColumnStyleBase : DataGridColumnStyle
{
  protected Control m_Control;
  protected bool m_bEditing;

  public abstract Object GetControlObject();
  public abstract void SetControlObject(Object obj);
  public abstract void PaintObject(Object obj, Rectangle bounds, Graphics g);

  /// <summary>
  /// Handler of the control's change event: tells the grid that the cell was edited.
  /// </summary>
  protected void OnEditedObjectChanged(object sender, EventArgs e)
  {
    m_bEditing = true;
    base.ColumnStartedEditing(m_Control);
  }

  protected override void SetDataGridInColumn(DataGrid value)
  {
    base.SetDataGridInColumn(value);

    if (m_Control.Parent != null)
      m_Control.Parent.Controls.Remove(m_Control);
    if (value != null)
      value.Controls.Add(m_Control);
  }

  protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
  {
    object value = GetColumnValueAtRow(source, rowNum);

    if (value == null || value == DBNull.Value || !cellIsVisible)
    {
      m_Control.Visible = false;
      return;
    }

    SetControlObject(value);
    m_Control.Bounds = bounds;
    m_Control.Enabled = !readOnly;
    m_Control.Visible = true;
  }

  protected override bool Commit(CurrencyManager dataSource, int rowNum)
  {
    m_Control.Visible = false;

    if (!m_bEditing)
      return true;

    m_bEditing = false;
    SetColumnValueAtRow(dataSource, rowNum, GetControlObject());
    Invalidate();
    return true;
  }

  protected override void Abort(int rowNum)
  {
    m_bEditing = false;
    m_Control.Visible = false;
    Invalidate();
  }

  protected override Size GetPreferredSize(Graphics g, object value)
  {
    return new Size(m_Control.Width, m_Control.Height);
  }

  protected override int GetMinimumHeight()
  {
    return m_Control.Height;
  }

  protected override int GetPreferredHeight(Graphics g, object value)
  {
    return m_Control.Height;
  }

  protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
  {
    Paint(g, bounds, source, rowNum, false);
  }

  protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
  {
    g.FillRectangle(SystemBrushes.Window, bounds);

    object value = GetColumnValueAtRow(source, rowNum);
    if (value != null && value != DBNull.Value)
      PaintObject(value, bounds, g);
  }
}
}
