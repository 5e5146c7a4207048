/*
 * Declares a public enumeration of button image kinds and two internal enumerations, one of line
 * image kinds and one of layout strategies.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  [EditorBrowsable( EditorBrowsableState.Never )]
  public enum ButtonImageType
  {
    None,
    Arrow,
    Dots
  }

  enum LineImageType
  {
    litWidhts,
    litPatterns,
    litEditor
  }

  enum LayoutStrategy
  {
    lsHorizontalOverflow,
    lsHorizontalMaxCol,
    lsVertical
  }
}
