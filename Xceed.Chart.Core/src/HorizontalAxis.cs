using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// An axis that runs along x: the bottom and top category axes and custom X axes.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class HorizontalAxis : Axis
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public HorizontalAxis()
			: base()
		{
			m_AxisOrientation = AxisOrientation.Horizontal;
			m_PredefinedPos = AxisPredefinedPosition.FrontBottom;
			ScaleMode = AxisScaleMode.Dimension;
		}

		/// <summary>
		/// Stripes of a horizontal axis are bands on the back wall and the floor.
		/// </summary>
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			m_arrAllowedWalls.Clear();
			m_arrAllowedWalls.Add( ChartWallType.Back );
			m_arrAllowedWalls.Add( ChartWallType.Floor );
		}

		/// <summary>
		/// Lies along a horizontal edge of the chart box; a ruler that spans 0% to 100% reaches
		/// through the side walls.
		/// </summary>
		internal override void CalculateCenterAndDimensions()
		{
			float fRulerStart = ( m_AxisRuler.m_nPositionStartPercent == 0 ) ? m_Chart.m_fOuterBeginX : m_AxisRuler.m_fBegin;
			float fRulerEnd = ( m_AxisRuler.m_nPositionEndPercent == 100 ) ? m_Chart.m_fOuterEndX : m_AxisRuler.m_fEnd;

			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontTop:
					m_CenterVector.y = m_Chart.m_fEndY;
					m_CenterVector.z = m_Chart.m_fOuterBeginZ;
					break;

				case AxisPredefinedPosition.BackTop:
					m_CenterVector.y = m_Chart.m_fEndY;
					m_CenterVector.z = m_Chart.m_fOuterEndZ;
					break;

				default:
					m_CenterVector.y = m_Chart.m_fOuterBeginY;
					m_CenterVector.z = m_Chart.m_fOuterBeginZ;
					break;
			}

			m_CenterVector.y += m_fPositionOffset;
			m_CenterVector.x = ( fRulerStart + fRulerEnd ) / 2.0f;

			m_DimensionsVector.x = fRulerEnd - fRulerStart;
			m_DimensionsVector.y = m_fWidth;
			m_DimensionsVector.z = m_fWidth;
		}
	}
}
