/*
 * Property-grid editor that edits a ChartLabelCollection in a modal form, returning the original
 * collection on Cancel and the form's output collection otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  internal class ChartLabelCollectionEditor : System.Drawing.Design.UITypeEditor
  {
    public ChartLabelCollectionEditor() : base()
    {
    }

    public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
    {
      // Indicates that this editor can
      // display a modal window. 
      return (UITypeEditorEditStyle.Modal);
    }

    public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
    {
      ChartLabelCollectionForm f = new ChartLabelCollectionForm( true );

      // The form reads the current collection from m_CollectionIn; the edited result comes back
      // through m_CollectionOut.
      f.m_CollectionIn = (ChartLabelCollection) inObj;

      if ( f.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
        return inObj;

      return f.m_CollectionOut;
    }
  }
}
