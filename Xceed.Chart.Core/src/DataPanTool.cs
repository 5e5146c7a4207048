/*
 * Pans the chart by mouse drag, with the right button by default, shifting the visible page of
 * axes whose ruler uses fixed-size paging. OnBeginDrag maps the start point to the model plane and
 * saves each axis's page begin value. OnDoDrag tracks the current point and, when repainting is
 * enabled, shifts the axes. OnEndDrag always applies the remaining shift. UpdateAxes converts both
 * points to axis values, moves each page by their difference within the scale range and then
 * advances the start point. CancelOperation puts back the saved begin values.
 */
using System;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[Serializable]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
  public class DataPanTool : ChartMouseTool
  {
    /// <summary>
    /// When false, the axes move only once, at the end of the drag.
    /// </summary>
    protected bool    m_bRepaintChartWhileDragging;
    /// <summary>
    /// Page begin values at drag start, kept so CancelOperation can undo the pan.
    /// </summary>
    [NonSerialized]
		protected double  m_fXAxisBeginValue;
    [NonSerialized]
		protected double  m_fYAxisBeginValue;

    public DataPanTool() : base()
		{
      m_nMouseDragButton = System.Windows.Forms.MouseButtons.Right;
      m_bRepaintChartWhileDragging = true;
		}


    public bool RepaintChartWhileDragging
    {
      get
      {
        return m_bRepaintChartWhileDragging;
      }
      set
      {
        m_bRepaintChartWhileDragging = value;
      }
    }

    public override void CancelOperation()
    {
      GraphicsDeviceBase device = GetDevice();

      // There is nothing to undo when no drag is in progress or there is no device to refresh.
      if( m_bProcessing == false || device == null )
        return;

      if( this.m_HorzAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize || this.m_VertAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize )
      {
        m_HorzAxis.Ruler.CurrentPageBeginValue = m_fXAxisBeginValue;
        m_VertAxis.Ruler.CurrentPageBeginValue = m_fYAxisBeginValue;
      }

      base.CancelOperation();
      device.Refresh();
    }
    
    [System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Advanced )]
    public override void OnBeginDrag( ref EventDescription eventDescription )
		{
			if( this.Init( ref eventDescription ) == false )
        return;

      // Convert the mouse pixel coordinates to model space coordinates.
      if( this.MapViewPointToModelPlane( ref eventDescription, ref m_StartPoint ) == false )
        return;

      bool ret = false;
      // Panning needs at least one paged axis; otherwise the base begin step and the saved values
      // are skipped.
      ret = ( this.m_HorzAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize || this.m_VertAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize );
      if( ret == false )
        return;

      base.OnBeginDrag( ref eventDescription );

      m_fXAxisBeginValue = this.m_HorzAxis.Ruler.CurrentPageBeginValue;
      m_fYAxisBeginValue = this.m_VertAxis.Ruler.CurrentPageBeginValue;
		}


    [System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Advanced )]
    public override void OnDoDrag( ref EventDescription eventDescription )
		{
      if( this.MapViewPointToModelPlane( ref eventDescription, ref m_CurrentPoint ) == false )
        return;
      
      // Without repainting, m_StartPoint stays at the drag origin, so OnEndDrag applies the whole
      // distance at once.
      if( m_bRepaintChartWhileDragging == true )
        UpdateAxes(ref eventDescription);
    }

    [System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Advanced )]
    public override void OnEndDrag( ref EventDescription eventDescription )
    {
      // Runs even when repainting while dragging, so the last bit of movement after the final
      // OnDoDrag is applied.
      this.UpdateAxes(ref eventDescription);
      base.OnEndDrag (ref eventDescription);
    }

    protected void UpdateAxes(ref EventDescription eventDescription)
    {
      double fXAxisBeginValue = 0;
		  double fYAxisBeginValue = 0;
      double fXAxisEndValue = 0;
      double fYAxisEndValue = 0;

      MapPointToAxisValues(ref m_StartPoint,ref fXAxisBeginValue,ref fYAxisBeginValue);
      MapPointToAxisValues(ref m_CurrentPoint,ref fXAxisEndValue,ref fYAxisEndValue);
      // Update axes if needed
      UpdateAxis(m_HorzAxis,fXAxisBeginValue,fXAxisEndValue);
      UpdateAxis(m_VertAxis,fYAxisBeginValue,fYAxisEndValue);

			// Later shifts are then measured from this point. Without it, each OnDoDrag would
			// apply the full drag distance again and the pan would speed up.
			m_StartPoint = m_CurrentPoint;

      // Update chart...
      eventDescription.m_Device.Refresh();
    }

    protected void UpdateAxis(Axis axis, double fStartValue, double fEndValue)
    {
      // Axes without fixed page size are left unchanged.
      if( axis.Ruler.PagingMode == RulerPagingMode.FixedPageSize )
      {
        // Start minus end moves the page opposite to the mouse. A start value of 10 and an end
        // value of 12 give -2, so a page beginning at 20 moves to 18 and the data follows the
        // cursor.
        double fValueToShift = fStartValue - fEndValue;

        axis.Ruler.CurrentPageBeginValue += fValueToShift;

        // Keeps the page inside the scale. With a minimum of 0, a maximum of 100 and a page size
        // of 20, the begin value is held between 0 and 80.
        if( axis.m_Scale.m_dMin > axis.Ruler.CurrentPageBeginValue )
          axis.Ruler.CurrentPageBeginValue = axis.m_Scale.m_dMin;
        else if( ( axis.m_Scale.m_dMax - axis.Ruler.m_dPageSize ) < axis.Ruler.CurrentPageBeginValue )
          axis.Ruler.CurrentPageBeginValue = axis.m_Scale.m_dMax - axis.Ruler.m_dPageSize;
      }
    }
  }
}
