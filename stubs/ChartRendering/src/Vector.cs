// Stands in for the chart rendering engine: 3D vector, plane and line arithmetic.
using System;

namespace Xceed.Chart.GraphicsCore
{
	[Serializable]
	public struct Vector
	{
		public float x;
		public float y;
		public float z;

		public Vector( float fX, float fY, float fZ )
		{
			x = fX;
			y = fY;
			z = fZ;
		}

		public void SetXYZ( float fX, float fY, float fZ )
		{
			x = fX;
			y = fY;
			z = fZ;
		}

		/// <summary>
		/// This vector becomes a + b.
		/// </summary>
		public void Add( ref Vector a, ref Vector b )
		{
			SetXYZ( a.x + b.x, a.y + b.y, a.z + b.z );
		}

		/// <summary>
		/// This vector becomes a - b.
		/// </summary>
		public void Subtract( ref Vector a, ref Vector b )
		{
			SetXYZ( a.x - b.x, a.y - b.y, a.z - b.z );
		}

		/// <summary>
		/// This vector becomes a * f.
		/// </summary>
		public void Multiply( ref Vector a, float f )
		{
			SetXYZ( a.x * f, a.y * f, a.z * f );
		}

		public float DotProduct( ref Vector v )
		{
			return x * v.x + y * v.y + z * v.z;
		}

		public Vector CrossProduct( ref Vector v )
		{
			return new Vector( y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x );
		}

		public float GetLength()
		{
			return ( float )Math.Sqrt( x * x + y * y + z * z );
		}

		/// <summary>
		/// Scales the vector to length 1; a zero vector stays zero.
		/// </summary>
		public void Normalize()
		{
			float fLength = GetLength();
			if ( fLength != 0 )
				SetXYZ( x / fLength, y / fLength, z / fLength );
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	/// <summary>
	/// The line through Origin along Direction.
	/// </summary>
	[Serializable]
	public struct Line3D
	{
		public Vector Origin;
		public Vector Direction;
	}

	/// <summary>
	/// The plane through Point with the given Normal.
	/// </summary>
	[Serializable]
	public struct Plane3D
	{
		public Vector Normal;
		public Vector Point;

		public void Define( ref Vector normal, ref Vector point )
		{
			Normal = normal;
			Point = point;
		}

		/// <summary>
		/// Sets intersection to the point where line meets the plane; false when the line runs
		/// parallel to it.
		/// </summary>
		public bool Intersect( ref Line3D line, ref Vector intersection )
		{
			float fDenominator = Normal.DotProduct( ref line.Direction );
			if ( fDenominator == 0 )
				return false;

			Vector toPlane = new Vector();
			toPlane.Subtract( ref Point, ref line.Origin );
			float t = Normal.DotProduct( ref toPlane ) / fDenominator;

			Vector offset = new Vector();
			offset.Multiply( ref line.Direction, t );
			intersection.Add( ref line.Origin, ref offset );
			return true;
		}
	}
}
