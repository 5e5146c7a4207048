using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart
{
	/// <summary>
	/// Base of the control's view drags: keeps the last mouse position and hands each move, in
	/// fractions of the control's size, to the active chart of the control the device draws on.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public abstract class ViewDragOperation : DragOperation
	{
		[NonSerialized]
		Point m_LastPoint;

		public override void OnBeginDrag( ref EventDescription eventDescription )
		{
			base.OnBeginDrag( ref eventDescription );
			m_LastPoint = ( ( MouseEventArgs )eventDescription.m_EventArgs ).Location;
		}

		public override void OnDoDrag( ref EventDescription eventDescription )
		{
			Point point = ( ( MouseEventArgs )eventDescription.m_EventArgs ).Location;
			IFormControlCallback control = eventDescription.m_Device.m_pFormControlCallback;
			Xceed.Chart.Core.Chart chart = control == null ? null : control.GetChart() as Xceed.Chart.Core.Chart;

			if ( chart != null )
			{
				Size size = control.GetControlDimensions();
				Drag( chart, ( float )( point.X - m_LastPoint.X ) / Math.Max( size.Width, 1 ),
					( float )( point.Y - m_LastPoint.Y ) / Math.Max( size.Height, 1 ) );
				control.OnViewChange();
				eventDescription.m_Device.Refresh();
			}

			m_LastPoint = point;
		}

		protected abstract void Drag( Xceed.Chart.Core.Chart chart, float fDX, float fDY );
	}

	/// <summary>
	/// Rotates the chart with a horizontal drag and elevates it with a vertical one; a drag
	/// across the whole control turns it by 180 degrees.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public class TrackballDragOperation : ViewDragOperation
	{
		protected override void Drag( Xceed.Chart.Core.Chart chart, float fDX, float fDY )
		{
			chart.View.Rotation += fDX * 180;
			chart.View.Elevation += fDY * 180;
		}
	}

	/// <summary>
	/// Zooms the chart in with an upward drag and out with a downward one; a drag across the
	/// whole control changes the zoom by 100 percent.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public class ZoomDragOperation : ViewDragOperation
	{
		protected override void Drag( Xceed.Chart.Core.Chart chart, float fDX, float fDY )
		{
			chart.View.Zoom -= fDY * 100;
		}
	}

	/// <summary>
	/// Moves the chart with the mouse: its margins, in percent of the control, follow the drag.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public class OffsetDragOperation : ViewDragOperation
	{
		protected override void Drag( Xceed.Chart.Core.Chart chart, float fDX, float fDY )
		{
			RectangleF rect = chart.Margins;
			chart.Margins = new RectangleF( rect.X + fDX * 100, rect.Y + fDY * 100, rect.Width, rect.Height );
		}
	}
}
