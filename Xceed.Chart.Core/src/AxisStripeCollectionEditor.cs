/*
 * Opens the stripe collection form as a modal dialog so a property grid can edit an
 * AxisStripeCollection, returning the form's result.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
namespace Xceed.Chart.Core
{
  /// <summary>
  /// Defines an editor for the AxisStripeCollection type
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal class AxisStripeCollectionEditor : UITypeEditor
  {
    public AxisStripeCollectionEditor()
    {
    }

    public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
    {
      return ( UITypeEditorEditStyle.Modal );
    }

    public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
    {
      AxisStripeCollectionForm frm = new AxisStripeCollectionForm( true );
      frm.m_CollectionIn = (AxisStripeCollection)inObj;

      // Cancel returns the incoming object, so the property keeps its earlier collection; any
      // other dialog result takes the form's output.
      if ( frm.ShowDialog() == DialogResult.Cancel )
        return inObj;

      return frm.m_CollectionOut;
    }
  }
}
