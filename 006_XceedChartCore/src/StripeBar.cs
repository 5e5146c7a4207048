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
			float x1 = Center.x - Dimensions.x / 2, x2 = Center.x + Dimensions.x / 2;
			float y1 = Center.y - Dimensions.y / 2, y2 = Center.y + Dimensions.y / 2;
			float z1 = Center.z - Dimensions.z / 2, z2 = Center.z + Dimensions.z / 2;

			GLQuad quad = scene.Quad;

			if ( !m_bSkipFrontBack )
			{
				// front
				quad.v1.SetXYZ( x1, y1, z2 );
				quad.v2.SetXYZ( x2, y1, z2 );
				quad.v3.SetXYZ( x2, y2, z2 );
				quad.v4.SetXYZ( x1, y2, z2 );
				quad.Render();

				// back
				quad.v1.SetXYZ( x2, y1, z1 );
				quad.v2.SetXYZ( x1, y1, z1 );
				quad.v3.SetXYZ( x1, y2, z1 );
				quad.v4.SetXYZ( x2, y2, z1 );
				quad.Render();
			}

			if ( !m_bSkipLeftRight )
			{
				// left
				quad.v1.SetXYZ( x1, y1, z1 );
				quad.v2.SetXYZ( x1, y1, z2 );
				quad.v3.SetXYZ( x1, y2, z2 );
				quad.v4.SetXYZ( x1, y2, z1 );
				quad.Render();

				// right
				quad.v1.SetXYZ( x2, y1, z2 );
				quad.v2.SetXYZ( x2, y1, z1 );
				quad.v3.SetXYZ( x2, y2, z1 );
				quad.v4.SetXYZ( x2, y2, z2 );
				quad.Render();
			}

			if ( !m_bSkipTopBottom )
			{
				// top
				quad.v1.SetXYZ( x1, y2, z2 );
				quad.v2.SetXYZ( x2, y2, z2 );
				quad.v3.SetXYZ( x2, y2, z1 );
				quad.v4.SetXYZ( x1, y2, z1 );
				quad.Render();

				// bottom
				quad.v1.SetXYZ( x1, y1, z1 );
				quad.v2.SetXYZ( x2, y1, z1 );
				quad.v3.SetXYZ( x2, y1, z2 );
				quad.v4.SetXYZ( x1, y1, z2 );
				quad.Render();
			}
		}
	}
}
