/*
 * Edits LineProperties cells in a data grid through a hidden LineButton set to editor mode,
 * reporting its changes through OnEditedObjectChanged. The button is given a clone of the cell's
 * value. Painting clears the cell to white and draws a sample line using the properties' color,
 * factor, pattern and width.
 */
namespace Xceed.Chart.UIControls
{
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Standard;

[System.ComponentModel.ToolboxItem(false)]
public class DataGridLinePropertiesColumnStyle : DataGridControlColumnStyleBase
{
  public DataGridLinePropertiesColumnStyle()
    : base()
  {
    // Create the control
    m_Control = new LineButton();
    m_Control.Visible = false;
    ((LineButton)m_Control).LineImageType = LineImageType.litEditor;
    ((LineButton)m_Control).LineChanged += new EventHandler(this.OnEditedObjectChanged);
	}

  public override Object GetControlObject ()
  {
    return ((LineButton)m_Control).LineProperties;
	}

  public override void SetControlObject ( Object obj )
  {
    LineProperties lp = (LineProperties)((LineProperties)obj).Clone();
    ((LineButton)m_Control).LineProperties = lp;
	}

  public override void PaintObject ( Object obj, Rectangle bounds, Graphics g )
  {
    // A cell under 2 pixels wide has no room for the line inset 1 pixel from each side.
    if( bounds.Width < 2 )
      return;

    LineProperties lp = (LineProperties)obj;
    g.FillRectangle( Brushes.White, bounds );

    LinePreviewDrawer lpd = new LinePreviewDrawer();
    lpd.m_cLineColor = lp.Color;
    lpd.m_nLineFactor = lp.Factor;
    lpd.m_nLinePattern = (int)lp.Pattern;
    lpd.m_nLineWidth = lp.Width;
    // The line runs across the vertical middle, inset 1 pixel at each end. For example, Left 10,
    // Top 0, width 50, height 20 gives a line from (11,10) to (59,10).
    lpd.DrawLine( g, new Point( bounds.Left+1, bounds.Top+bounds.Height/2 ),
                    new Point( bounds.Right-1, bounds.Top+bounds.Height/2 ) );
  }
}
}
