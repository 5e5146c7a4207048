/*
 * Edits Color cells in a data grid through a hidden ColorButton. Get and SetControlObject move the
 * Color between the cell and the button. Color changes on the button are reported through
 * OnEditedObjectChanged. Painting fills the cell with the color.
 */
namespace Xceed.Chart.UIControls
{
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Standard;

[System.ComponentModel.ToolboxItem(false)]
public class DataGridColorColumnStyle : DataGridControlColumnStyleBase
{
  public DataGridColorColumnStyle() : base()
  {
    m_Control = new ColorButton();
    m_Control.Visible = false;
    ((ColorButton)m_Control).FlatStyle = FlatStyle.Standard;

    ((ColorButton)m_Control).ColorChanged += new EventHandler(this.OnEditedObjectChanged);
	}


  public override Object GetControlObject ()
  {
    return ((ColorButton)m_Control).Color;
	}

  public override void SetControlObject ( Object obj )
  {
    // Unboxing requires obj to be a boxed Color; any other type throws.
    Color colorObj = (Color)obj;
    ((ColorButton)m_Control).Color = colorObj;
  }

  public override void PaintObject ( Object obj, Rectangle bounds, Graphics g )
  {
    Color colorObj = (Color)obj;

    g.FillRectangle( new SolidBrush(colorObj),
                     bounds.Left, bounds.Top,
                     bounds.Width, bounds.Height );
  }
}
}
