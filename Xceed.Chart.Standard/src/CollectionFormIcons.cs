/*
 * Declares an interface for controls that can create a preview graphics device. It also declares
 * two enumerations whose explicit values number the collection form's toolbar icons and the icons
 * for chart objects.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.Standard
{
  [EditorBrowsable( EditorBrowsableState.Never )]
  public interface IBaseControl
  {
    [EditorBrowsable( EditorBrowsableState.Never )]
    Xceed.Chart.GraphicsCore.GraphicsDeviceBase CreatePreviewDevice();
  }

  [EditorBrowsable( EditorBrowsableState.Never )]
  public enum CollectionFormToolbarIcons
  {
    Add = 0,
    Delete = 1,
    AddHeader = 2,
    AddFooter = 3,
    MoveUp = 4,
    MoveDown = 5,
    ActiveChart = 6
  }

  /// <summary>
  /// WatermarkCollectionForm returns (int)Watermark, that is 3, from GetImageIndex. These values
  /// therefore serve as image indices, and renumbering a member changes which image is shown.
  /// </summary>
  [EditorBrowsable( EditorBrowsableState.Never )]
  public enum CollectionFormIcons
  {
    Event = 0,
    Label = 1,
    Legend = 2,
    Watermark = 3,
    Chart = 4,
    ActiveChart = 5,
    DataSeries = 6,
    MouseCursor = 7,
    Offset = 8,
    Tooltip = 9,
    Trackball = 10,
    ZoomInOut = 11,
    DataZoom = 12,
    DataCursor = 13,
    DataPan = 14,
    AxisConstLine = 15,
    AxisStripe = 16,
    AxisLabel = 17,
    HorzAxis = 18,
    VertAxis = 19,
    DepthAxis = 20,
    LeftWall = 21,
    BackWall = 22,
    RightWall = 23,
    FrontWall = 24,
    FloorWall = 25,
    RadarWall = 26,
    PolarWall = 27,
    Bar = 28,
    Line = 29,
    Area = 30,
    Pie = 31,
    Point = 32,
    Bubble = 33,
    Stock = 34,
    FloatBar = 35,
    SurfaceGrid = 36,
    SurfaceMesh = 37,
    Radar = 38,
    Polar = 39,
    Shape = 40,
    HighLow = 41,
    LightSource = 42
  }
}
