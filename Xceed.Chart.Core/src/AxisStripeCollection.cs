using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Represents a collection of stripes associated with an axis
  /// </summary>
  [Serializable]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Editor( typeof( AxisStripeCollectionEditor ), typeof( UITypeEditor ) )]
  public class AxisStripeCollection : RebindableArrayList
  {
    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public AxisStripeCollection()
      : base( typeof( AxisStripe ) )
    {
    }
    // [VB2COM]
    // Adds a new axis stripe to the collection
    // Return			: AxisStripe, reference to the newly added axis stripe
    // Param			dFrom	Number from which the stripe begins
    // Param			dTo		number at which the stripe ends
    public AxisStripe Add( double dFrom, double dTo )
    {
      // m_Parent must resolve to an Axis, because the default wall below is chosen from its
      // orientation.
      AxisStripe stripe = new AxisStripe();
      stripe.From = dFrom;
      stripe.To = dTo;
      base.Add( stripe );
      // By default, make the stripe visible on the wall
      Axis axis = (Axis)m_Parent.ConvertTo( typeof( Axis ) );

      // Depth axes default to the floor, all others to the back wall. Either wall must be in the
      // axis's allowed list, or SetShowAtWall throws.
      if ( axis.m_AxisOrientation == AxisOrientation.Depth )
      {
        stripe.SetShowAtWall( ChartWallType.Floor, true );
      }
      else
      {
        stripe.SetShowAtWall( ChartWallType.Back, true );
      }
      return ( stripe );
    }

    // Indexer
    public AxisStripe this[ int index ]
    {
      get
      {
        return ( (AxisStripe)base[ index ] );
      }
      set
      {
        base[ index ] = value;
      }
    }
  }
}
