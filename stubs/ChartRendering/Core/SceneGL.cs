// Stands in for the chart rendering engine: the OpenGL scene of a chart control. There is no
// OpenGL here: it accepts every call and draws nothing.
using System;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
	public class SceneGL : GLDevice
	{
		/// <summary>
		/// The primitive that draws a point style.
		/// </summary>
		public GLAxisParallelPrimitive GetPrimitiveFromPointStyle( PointStyle style )
		{
			switch ( style )
			{
				case PointStyle.Cylinder: return Cylinder;
				case PointStyle.Cone: return Cone;
				case PointStyle.InvertedCone: return InvertedCone;
				case PointStyle.Pyramid: return Pyramid;
				case PointStyle.InvertedPyramid: return InvertedPyramid;
				case PointStyle.Sphere: return Sphere;
				case PointStyle.Ellipse: return Ellipse;
				case PointStyle.Cross: return Cross;
				case PointStyle.DiagonalCross: return DiagonalCross;
				case PointStyle.Star: return Star;
			}
			return Bar;
		}
	}
}
