// Stands in for the chart rendering engine: the 2D scene of a chart control. It draws the control
// through the chart core's own render methods, so the core project compiles this file.
using System;
using System.Drawing;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	public class SceneGDI : GraphicsDeviceGDI
	{
		/// <summary>
		/// Background, charts, legends, labels and watermarks, then the frame and the drag overlays, in
		/// that order.
		/// </summary>
		protected override void RenderScene( Size size )
		{
			ChartControlBase control = ConvertTo( typeof( ChartControlBase ) ) as ChartControlBase;
			if ( control == null )
				return;

			if ( control.m_Background != null )
				control.m_Background.Render( this );
			if ( control.m_Watermarks != null )
				control.m_Watermarks.Render( this, false );

			foreach ( Chart chart in control.m_Charts )
			{
				chart.Render2D( this );
				chart.RenderTexts2D( this );
			}

			if ( control.m_Legends != null )
				control.m_Legends.Render2D( this );
			if ( control.m_Labels != null )
				control.m_Labels.Render2D( this );
			if ( control.m_Watermarks != null )
				control.m_Watermarks.Render( this, true );
			if ( control.m_Background != null )
				control.m_Background.RenderFrameForeground( this );

			// the overlay of the running drags (zoom selection) lies on top
			InteractivityOperationsCollection operations = m_InteractivityOperations as InteractivityOperationsCollection;
			if ( operations != null )
				operations.Render( this );
		}
	}
}
