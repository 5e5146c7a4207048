using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The value axis of a radar chart: it runs from the center of the chart to the edge of the
	/// ellipse that fills the chart's width and height.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class RadarAxis : VerticalAxis
	{
		internal float m_fXRadius;
		internal float m_fYRadius;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public RadarAxis()
			: base()
		{
			m_fXRadius = 0f;
			m_fYRadius = 0f;
		}

		internal override bool IsSpecialAxis()
		{
			return true;
		}

		/// <summary>
		/// The radii come from the chart size; the ruler (axis id 5) reads the y radius.
		/// </summary>
		internal void CalculateRadarParameters()
		{
			m_fXRadius = m_Chart.Width / 2f;
			m_fYRadius = m_Chart.Height / 2f;
		}

		internal override void CalculateCenterAndDimensions()
		{
			m_CenterVector.SetXYZ( 0, m_fYRadius / 2, 0 );
			m_DimensionsVector.SetXYZ( m_fWidth, m_fYRadius, m_fWidth );
		}
	}
}
