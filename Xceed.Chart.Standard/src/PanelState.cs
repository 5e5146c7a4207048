/*
 * Internal enumeration of four panel states, combining whether a panel is selected with whether it
 * is being tracked.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal enum PanelState
	{
		psNormal,
		psSelected,
		psTrack,
		psTrackSelected
	}
}
