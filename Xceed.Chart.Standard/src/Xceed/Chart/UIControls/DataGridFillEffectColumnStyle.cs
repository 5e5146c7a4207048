/*
 * Edits FillEffect cells in a data grid through a hidden FillEffectButton, reporting its changes
 * through OnEditedObjectChanged. Values pass between cell and button through Get and
 * SetControlObject. Painting draws a preview bitmap sized to the cell.
 */
namespace Xceed.Chart.UIControls
{
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

[System.ComponentModel.ToolboxItem(false)]
public class DataGridFillEffectColumnStyle : DataGridControlColumnStyleBase
{
  public DataGridFillEffectColumnStyle() : base()
  {
		// Create the control
		m_Control = new FillEffectButton();
		m_Control.Visible = false;
		((FillEffectButton)m_Control).FillEffectChanged += new EventHandler(this.OnEditedObjectChanged);
	}

  public override Object GetControlObject ()
  {
    return ((FillEffectButton)m_Control).FillEffect;
	}

  public override void SetControlObject ( Object obj )
  {
    // The button receives a clone, so its edits do not change the object held by the cell.
    FillEffect fe = (FillEffect)((FillEffect)obj).Clone();
    ((FillEffectButton)m_Control).FillEffect = fe;
	}

  public override void PaintObject ( Object obj, Rectangle bounds, Graphics g )
  {
    // An empty or inverted cell gets no preview, and so no bitmap is created.
    if( (bounds.Width <= 0) || (bounds.Height <= 0) )
      return;
    
    Bitmap bmPreview = ((FillEffect)obj).CreatePreviewBitmap( bounds.Size );
    g.DrawImage( bmPreview, bounds );
    // Each paint makes a new bitmap, so it is released right after drawing.
    bmPreview.Dispose();
  }
}
}
