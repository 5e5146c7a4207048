/*
 * Opens the watermark collection form modally on the edited collection. It returns the form's
 * output collection, or the original object untouched if the dialog is cancelled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Xceed.Chart.Standard
{
  class WatermarkCollectionEditor : UITypeEditor
  {
	  public WatermarkCollectionEditor()
	  {
	  }

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

	  public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
	  {
      WatermarkCollectionForm form = new WatermarkCollectionForm(true);
      form.m_CollectionIn = (WatermarkCollection)inObj;
      if( form.ShowDialog() == DialogResult.Cancel )
        return inObj;
      return form.m_CollectionOut;
	  }
  }
}
