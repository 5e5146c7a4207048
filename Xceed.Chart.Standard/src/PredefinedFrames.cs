/*
 * Declares the preset names for image frames and standard frames, each starting at zero. Warning
 * 108, about a member hiding an inherited one, is turned off.
 */
using System.Windows.Forms;
using System.Drawing.Design;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

#pragma warning disable 108

namespace Xceed.Chart.Standard
{
  public enum PredefinedImageFrame
  {
    Common = 0,
    Embed,
    Emboss,
    Rounded,
    RoundedBorder,
    Rectangular,
    Thin,
    Thick,
    OuterRounded,
    OpenLeft,
    OpenRight
  }

  public enum PredefinedStandardFrame
  {
    None = 0,
    SingleFixed,
    Sunken,
    Raised,
    SunkenRaised,
    RaisedSunken
  }
}
