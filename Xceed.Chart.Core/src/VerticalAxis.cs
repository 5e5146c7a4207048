using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// An axis that runs along y: the left and right value axes and custom Y axes.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class VerticalAxis : Axis
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public VerticalAxis()
			: base()
		{
			m_AxisOrientation = AxisOrientation.Vertical;
			m_PredefinedPos = AxisPredefinedPosition.FrontLeft;
			ScaleMode = AxisScaleMode.Numeric;
		}

		/// <summary>
		/// Stripes of a vertical axis are bands on the left, back and right walls.
		/// </summary>
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			m_arrAllowedWalls.Clear();
			m_arrAllowedWalls.Add( ChartWallType.Left );
			m_arrAllowedWalls.Add( ChartWallType.Back );
			m_arrAllowedWalls.Add( ChartWallType.Right );
		}

		/// <summary>
		/// Stands at a vertical edge of the chart box; a ruler that starts at 0% reaches down
		/// through the floor wall.
		/// </summary>
		internal override void CalculateCenterAndDimensions()
		{
			float fRulerStart = ( m_AxisRuler.m_nPositionStartPercent == 0 ) ? m_Chart.m_fOuterBeginY : m_AxisRuler.m_fBegin;
			float fRulerEnd = m_AxisRuler.m_fEnd;

			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontRight:
					m_CenterVector.x = m_Chart.m_fOuterEndX;
					m_CenterVector.z = m_Chart.m_fOuterBeginZ;
					break;

				case AxisPredefinedPosition.BackRight:
					m_CenterVector.x = m_Chart.m_fOuterEndX;
					m_CenterVector.z = m_Chart.m_fOuterEndZ;
					break;

				default:
					m_CenterVector.x = m_Chart.m_fOuterBeginX;
					m_CenterVector.z = m_Chart.m_fOuterBeginZ;
					break;
			}

			m_CenterVector.x += m_fPositionOffset;
			m_CenterVector.y = ( fRulerStart + fRulerEnd ) / 2.0f;

			m_DimensionsVector.x = m_fWidth;
			m_DimensionsVector.y = fRulerEnd - fRulerStart;
			m_DimensionsVector.z = m_fWidth;
		}
	}
}
