/*
 * Base for mouse drag tools that turn a screen point into a point on the plane spanned by two
 * chart axes, and then into values on those axes. Init must run first for each event. It gets the
 * chart and device, builds unit direction vectors for the chosen horizontal and vertical axes, and
 * defines the model plane through the horizontal axis's begin point. MapViewPointToModelPlane
 * casts the mouse position into that plane. MapPointToAxisValues and MapPointToAxisRuler then read
 * the axis values and optionally clamp them to the rulers. Only the axis ids and the clamp flag
 * are serialized; the geometry fields are rebuilt by Init.
 */
namespace Xceed.Chart.Core
{
  using System;
  using System.Windows.Forms;

  using Xceed.Chart.Utilities;
  using Xceed.Chart.Standard;
  using Xceed.Chart.GraphicsCore;
  using System.ComponentModel;
  using System.Runtime.InteropServices;

  [ClassInterface( ClassInterfaceType.AutoDual )]
  [Serializable()]
  public class ChartMouseTool : DragOperation
  {
    /// <summary>
    /// Geometry, axes, chart and device are marked NonSerialized because Init rebuilds them from
    /// the current event.
    /// </summary>
    [NonSerialized]
    protected Vector m_StartPoint;
    [NonSerialized]
    protected Vector m_CurrentPoint;
    [NonSerialized]
    protected Plane3D m_ModelPlane;

    [NonSerialized]
    protected Vector m_vecVertAxis;
    [NonSerialized]
    protected Vector m_vecHorzAxis;
    [NonSerialized]
    protected Axis m_HorzAxis;
    [NonSerialized]
    protected Axis m_VertAxis;
    [NonSerialized]
    protected Chart m_Chart;
    [NonSerialized]
    protected GraphicsDeviceBase m_Device;


    private int m_nHorizontalAxisId;
    private int m_nVerticalAxisId;

    protected bool m_bClampValuesToRuler;

    public ChartMouseTool()
    {
      // By default the tool clamps values and uses the primary X and Y axes.
      m_bClampValuesToRuler = true;
      m_nHorizontalAxisId = (int)StandardAxis.PrimaryX;
      m_nVerticalAxisId = (int)StandardAxis.PrimaryY;
    }

    [DefaultValue( true )]
    [Category( "Axis Configuration" )]
    [Description( "When set to true the tool will clamp the unprojected values to the axis rulers." )]
    public bool ClampValuesToRuler
    {
      get { return m_bClampValuesToRuler; }
      set { m_bClampValuesToRuler = value; }
    }

    [Category( "Axis Configuration" )]
    [Description( "When set to true the tool will clamp the unprojected values to the axis rulers." )]
    public int HorizontalAxisId
    {
      get { return m_nHorizontalAxisId; }
      set { m_nHorizontalAxisId = value; }
    }

	  [Category( "Axis Configuration" )]
    [Description( "When set to true the tool will clamp the unprojected values to the axis rulers." )]
    public int VerticalAxisId
    {
      get { return m_nVerticalAxisId; }
      set { m_nVerticalAxisId = value; }
    }

    /// <summary>
    /// Without clamping, the point is returned as it is. With clamping, the point is rebuilt from
    /// the clamped axis coordinates plus its component along the plane normal. For unit axes along
    /// X and Y, a point (5, 120, 3) whose vertical coordinate clamps to 100 comes back as (5, 100,
    /// 3).
    /// </summary>
    protected void MapPointToAxisRuler( ref Vector vecPoint, ref Vector vecRulerPoint )
    {
      if( !m_bClampValuesToRuler )
      {
        vecRulerPoint = vecPoint;
        return;
      }

      double dValueX = 0;
      double dValueY = 0;
      this.MapPointToAxisValues( ref vecPoint, ref dValueX, ref dValueY );

      float fHorzPosition = m_HorzAxis.m_AxisRuler.GetValueCoordinate( dValueX ); // the depth
      float fVertPosition = m_VertAxis.m_AxisRuler.GetValueCoordinate( dValueY ); // the altitude

      Vector vecHorzAxisProj = new Vector();
      Vector vecVertAxisProj = new Vector();

      m_HorzAxis.GetBeginVector();
      vecHorzAxisProj.Multiply( ref m_vecHorzAxis, fHorzPosition );
      m_VertAxis.GetBeginVector();
      vecVertAxisProj.Multiply( ref m_vecVertAxis, fVertPosition );

      // The normal is the cross product of the two unit axis vectors; its length is 1 only when
      // the axes are perpendicular.
      Vector vecPlaneNormal = m_vecHorzAxis.CrossProduct( ref m_vecVertAxis );

      float lengthToPlane = vecPlaneNormal.DotProduct( ref vecPoint );

      vecPlaneNormal.Multiply( ref vecPlaneNormal, lengthToPlane );

      vecRulerPoint.Add( ref vecHorzAxisProj, ref vecVertAxisProj );
      vecRulerPoint.Add( ref vecRulerPoint, ref vecPlaneNormal );
    }

    protected void MapPointToAxisValues( ref Vector vecPoint, ref double dValueX, ref double dValueY )
    {
      // Because the axis vector is unit length after InitAxisVectors, the dot product is the
      // point's coordinate along that axis. The ruler then converts that coordinate into an axis
      // value.
      float fHorzPosition = m_vecHorzAxis.DotProduct( ref vecPoint );
      dValueX = m_HorzAxis.m_AxisRuler.CoordinateToValue( fHorzPosition );

      float fVertPosition = m_vecVertAxis.DotProduct( ref vecPoint );
      dValueY = m_VertAxis.m_AxisRuler.CoordinateToValue( fVertPosition );

      if( m_bClampValuesToRuler )
      {
        m_HorzAxis.m_AxisRuler.ClampValueToRuler( ref dValueX );
        m_VertAxis.m_AxisRuler.ClampValueToRuler( ref dValueY );
      }
    }

    /// <summary>
    /// The mouse position is unprojected at depths 0.1 and 0.9 to get two 3D points. The ray
    /// through them is intersected with m_ModelPlane. The method returns false if either
    /// unprojection or the intersection fails, and the cast assumes the event carries
    /// MouseEventArgs.
    /// </summary>
    protected bool MapViewPointToModelPlane( ref EventDescription eventDescription, ref Vector vecModelPoint )
    {
      MouseEventArgs mea = (MouseEventArgs)eventDescription.m_EventArgs;

      Vector point2d0 = new Vector( (float)mea.X, (float)mea.Y, 0.1f );
      Vector point2d1 = new Vector( (float)mea.X, (float)mea.Y, 0.9f );

      Vector point3d0 = new Vector();
      Vector point3d1 = new Vector();

      if( !m_Device.UnProject( m_Chart.View, ref point2d0, ref point3d0 ) )
        return false;

      if( !m_Device.UnProject( m_Chart.View, ref point2d1, ref point3d1 ) )
        return false;

      Line3D line = new Line3D();
      line.Origin = point3d0;
      line.Direction.Subtract( ref point3d1, ref point3d0 );


      return m_ModelPlane.Intersect( ref line, ref vecModelPoint );
    }

    /// <summary>
    /// The steps must run in this order, because InitMapPlane needs the normalized vectors set by
    /// InitAxisVectors. Any failure returns false and leaves the tool unusable for this event.
    /// </summary>
    protected bool Init( ref EventDescription eventDescription )
    {
      m_Chart = (Chart)eventDescription.m_Device.m_pFormControlCallback.GetChart();
      m_Device = eventDescription.m_Device;

      if( m_Chart == null || m_Device == null )
        return false;

      if( !this.InitAxisVectors() )
        return false;

      if( !this.InitMapPlane() )
        return false;

      return true;
    }

    protected bool InitAxisVectors()
    {
      m_HorzAxis = m_Chart.Axis( m_nHorizontalAxisId );
      m_vecHorzAxis = m_HorzAxis.GetDirectionVector();
      // A zero-length direction is rejected before Normalize, so normalizing never divides by
      // zero.
      if( m_vecHorzAxis.GetLength() == 0 )
        return false;

      m_VertAxis = m_Chart.Axis( m_nVerticalAxisId );
      m_vecVertAxis = m_VertAxis.GetDirectionVector();
      if( m_vecVertAxis.GetLength() == 0 )
        return false;

      m_vecVertAxis.Normalize();
      m_vecHorzAxis.Normalize();

      return true;
    }

    protected bool InitMapPlane()
    {
      Vector planeNormal = new Vector();
      planeNormal = m_vecHorzAxis.CrossProduct( ref m_vecVertAxis );
      // Parallel axes give a zero cross product and no usable plane, so Init fails.
      if( planeNormal.GetLength() == 0 )
        return false;

      Vector origin = m_Chart.Axis( m_nHorizontalAxisId ).GetBeginVector();
      m_ModelPlane.Define( ref planeNormal, ref origin );

      return true;
    }
  }
}
