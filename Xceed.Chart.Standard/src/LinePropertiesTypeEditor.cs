using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Property-grid editor for LineProperties. It paints a line preview in the grid cell and edits
  /// the value through a modal LinePropertiesDialog.
  /// </summary>
  internal class LinePropertiesTypeEditor : System.Drawing.Design.UITypeEditor
  {
    public LinePropertiesTypeEditor()
    {
    }

    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
    {
	    // indicate that you're using a modal dialog box
	    return UITypeEditorEditStyle.Modal;
    }
    
    public override bool GetPaintValueSupported( System.ComponentModel.ITypeDescriptorContext context )
    {
	    // you want to paint a preview of the line
	    return true;
    }

    public override void PaintValue( System.Drawing.Design.PaintValueEventArgs e )
    {
      // Uses 'as' so that a value of another type falls back to the base painting instead of
      // throwing.
      LineProperties linePropetries = ( e.Value as LineProperties );

      // Only Xceed.Chart.Standard.LineProperties are supported.
      if( linePropetries == null )
      {
        base.PaintValue( e );
        return;
      }
            
      //clear the space with white
      e.Graphics.FillRectangle(Brushes.White, e.Bounds);
      LinePreviewDrawer linePreviewDrawer = new LinePreviewDrawer();
      linePreviewDrawer.m_cLineColor		= linePropetries.Color;
      linePreviewDrawer.m_nLineFactor		= linePropetries.Factor;
      linePreviewDrawer.m_nLinePattern		= (int)linePropetries.Pattern;
      linePreviewDrawer.m_nLineWidth		= linePropetries.Width;
      // The line runs across the cell at half height, one pixel in from each side. For bounds at
      // (0,0) sized 20x16 it goes from (1,8) to (19,8).
      linePreviewDrawer.DrawLine( 
        e.Graphics, 
        new Point( 
          e.Bounds.Left + 1, 
          e.Bounds.Top + e.Bounds.Height / 2 ), 
        new Point( 
          e.Bounds.Right - 1, 
          e.Bounds.Top + e.Bounds.Height / 2 ) );
    }

    public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object inObj )
    {
      // A direct cast, so any value that is not a LineProperties throws InvalidCastException here.
      LineProperties linePropetries = ( LineProperties )inObj;

      // Show the UserControl for LineProperties
      LinePropertiesDialog formLineProperties = new LinePropertiesDialog();
      formLineProperties.LineProperties = linePropetries;

      // Parent the LinePropertiesDialog and show the relevant UI.
      formLineProperties.StartPosition		= System.Windows.Forms.FormStartPosition.CenterParent;

      // If the dialog is canceled, return the original object,
      // else return the new object.
      if( formLineProperties.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
      {
        return inObj;
      }
      else
      {
        return formLineProperties.LineProperties;
      }
    }
  }
}
