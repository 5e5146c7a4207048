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
      AxisStripe p = new AxisStripe();
      p.From = dFrom;
      p.To = dTo;
      base.Add( p );
      // By default, make the stripe visible on the wall
      Axis axis = (Axis)m_Parent.ConvertTo( typeof( Axis ) );

      // Depth axes default to the floor, all others to the back wall. Either wall must be in the
      // axis's allowed list, or SetShowAtWall throws.
      if ( axis.m_AxisOrientation == AxisOrientation.Depth )
      {
        ( (AxisStripe)p ).SetShowAtWall( ChartWallType.Floor, true );
      }
      else
      {
        ( (AxisStripe)p ).SetShowAtWall( ChartWallType.Back, true );
      }
      return ( p );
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
