/*
 * Supplies the stripe-specific hooks of the generic collection form: the title, the tooltips, the
 * item Add creates, the empty container collection, and each entry's list name and icon.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Standard;
using Microsoft.Win32;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Collection editor form for axis stripes.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal class AxisStripeCollectionForm : CollectionForm
  {
    public AxisStripeCollectionForm( bool bTopLevel )
      : base( "Axis Stripe Collection Editor", bTopLevel )
    {
      m_sAddButtonTooltip = "Add Stripe";
      m_sDeleteButtonTooltip = "Delete Stripe";
    }

    protected override object OnAddButtonClicked()
    {
      // A stripe made here keeps its constructor defaults and shows on no wall, unlike one from
      // AxisStripeCollection.Add.
      return ( new AxisStripe() );
    }

    protected override object CreateCollection()
    {
      return ( new AxisStripeCollection() );
    }

    protected override string GetObjectName( object obj, int index )
    {
      // Names depend only on position, so index 2 gives "Stripe - 2"; obj is not used.
      return ( "Stripe - " + index.ToString() );
    }

    protected override int GetImageIndex( object obj, int index )
    {
      return ( ( int )CollectionFormIcons.AxisStripe );
    }
  }
}
