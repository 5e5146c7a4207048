using System;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The box drawn for an axis stripe on a wall: Center and Dimensions in model coordinates.
	/// The faces that lie on the wall's plane edges can be skipped.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class StripeBar
	{
		public Vector Center;
		public Vector Dimensions;

		private bool m_bSkipLeftRight;
		private bool m_bSkipTopBottom;
		private bool m_bSkipFrontBack;

		// Corner indices of the faces in pairs: front, back, left, right, top, bottom. Corner i
		// lies at the low (0) or high (1) end of x (bit 0), y (bit 1) and z (bit 2).
		private static readonly int[,] s_arrFaces = new int[,]
		{
			{ 4, 5, 7, 6 }, { 1, 0, 2, 3 },
			{ 0, 4, 6, 2 }, { 5, 1, 3, 7 },
			{ 6, 7, 3, 2 }, { 0, 1, 5, 4 }
		};

		public StripeBar()
		{
			Center = new Vector();
			Dimensions = new Vector();
		}

		public void SkipLeftRight()
		{
			m_bSkipLeftRight = true;
		}

		public void SkipTopBottom()
		{
			m_bSkipTopBottom = true;
		}

		public void SkipFrontBack()
		{
			m_bSkipFrontBack = true;
		}

		/// <summary>
		/// Draws the faces of the box that are not skipped with the active fill effect.
		/// </summary>
		public void Render( SceneGL scene )
		{
			Vector[] arrCorners = new Vector[8];
			for ( int i = 0; i < 8; i++ )
			{
				arrCorners[i] = new Vector(
					Center.x + ( ( ( i & 1 ) == 0 ) ? -Dimensions.x : Dimensions.x ) / 2,
					Center.y + ( ( ( i & 2 ) == 0 ) ? -Dimensions.y : Dimensions.y ) / 2,
					Center.z + ( ( ( i & 4 ) == 0 ) ? -Dimensions.z : Dimensions.z ) / 2 );
			}

			GLQuad quad = scene.Quad;
			for ( int nFace = 0; nFace < 6; nFace++ )
			{
				if ( ( nFace < 2 && m_bSkipFrontBack ) ||
					( nFace >= 2 && nFace < 4 && m_bSkipLeftRight ) ||
					( nFace >= 4 && m_bSkipTopBottom ) )
					continue;

				quad.v1 = arrCorners[s_arrFaces[nFace, 0]];
				quad.v2 = arrCorners[s_arrFaces[nFace, 1]];
				quad.v3 = arrCorners[s_arrFaces[nFace, 2]];
				quad.v4 = arrCorners[s_arrFaces[nFace, 3]];
				quad.Render();
			}
		}
	}
}
