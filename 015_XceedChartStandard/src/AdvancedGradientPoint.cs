using System;
using System.Drawing;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Shapes of an advanced gradient point, in the order of the editor's style list.
	/// </summary>
	public enum AGPointShape
	{
		ELLIPTIC,
		RECTANGULAR,
		LINEAR
	}

	/// <summary>
	/// One colour point of an advanced gradient: its colour, position (percent of the area),
	/// angle, intensity and shape.
	/// </summary>
	[Serializable]
	public class AdvancedGradientPoint
	{
		public AdvancedGradientPoint()
		{
			m_Color = Color.White;
			m_nShape = AGPointShape.ELLIPTIC;
		}

		public AdvancedGradientPoint(Color color, float fX, float fY, float fAngle, float fIntensity, AGPointShape nShape)
		{
			m_Color = color;
			m_fX = fX;
			m_fY = fY;
			m_fAngle = fAngle;
			m_fIntensity = fIntensity;
			m_nShape = nShape;
		}

		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public float X
		{
			get { return m_fX; }
			set { m_fX = value; }
		}

		public float Y
		{
			get { return m_fY; }
			set { m_fY = value; }
		}

		public float Angle
		{
			get { return m_fAngle; }
			set { m_fAngle = value; }
		}

		public float Intensity
		{
			get { return m_fIntensity; }
			set { m_fIntensity = value; }
		}

		public AGPointShape Shape
		{
			get { return m_nShape; }
			set { m_nShape = value; }
		}

		protected Color m_Color;
		protected float m_fX;
		protected float m_fY;
		protected float m_fAngle;
		protected float m_fIntensity;
		protected AGPointShape m_nShape;
	}
}
