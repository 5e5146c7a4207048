/*
 * Contract by which an interactive object reports its chart element kind and fills an
 * ObjectDescription for a given ID.
 */
using System.ComponentModel;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  [EditorBrowsable( EditorBrowsableState.Never )]
  public interface IInteractivityCallback
  {
    ChartElement GetChartElement();

    void GetObjectDescription( int nID, ref ObjectDescription objectDescription );
  }
}
