/*
 * Gallery entries that round-trip through a semicolon-separated string for storage in the
 * registry. The base item stores only its alias. The gradient item writes the background color and
 * the point count, then six fields per point, then the alias after an extra separator. Loading
 * reads the same fields back in order, taking one token at a time from the front of the string
 * with GetNextPackString.
 */
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	/// <exclude/>
	[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
	public class GalleryItem
	{
		/// <summary>
		/// Display name of the entry; it is the whole stored string for the base item and the last
		/// field for subclasses.
		/// </summary>
		protected string m_sAlias;

		public GalleryItem()
		{
		}

		public GalleryItem( string sAlias )
		{
			m_sAlias = sAlias;
		}

		public string Alias
		{
			get { return m_sAlias; }
			set { m_sAlias = value; }
		}

		//sAlias;
		internal virtual string SaveToRegistryString()
		{
			return m_sAlias;
		}

		internal virtual bool LoadFromRegistryString( string sRegistryString )
		{
			m_sAlias = sRegistryString;
			return true;
		}
	}

	class AGGalleryItem : GalleryItem
	{
		protected AdvancedGradientFill m_AdvancedGradientDescription;

		public AGGalleryItem()
		{
			// Creates an empty gradient so LoadFromRegistryString has something to fill.
			m_AdvancedGradientDescription = new AdvancedGradientFill();
		}

		public AGGalleryItem( AdvancedGradientFill advancedGradientDescription, string sAlias )
			: base( sAlias )
		{
			m_AdvancedGradientDescription = advancedGradientDescription;
		}

		public AdvancedGradientFill AdvancedGradientDescription
		{
			get { return m_AdvancedGradientDescription; }
			set { m_AdvancedGradientDescription = value; }
		}

		//backgroundcolorIndex;nGradientPoints;colorIndex;fAngle;nShape;fIntensity;fX;fY;...;sAlias;
		internal override string SaveToRegistryString()
		{
			int nPoints;
			System.Drawing.Color color;
			System.Text.StringBuilder strRegistryBuilder = new System.Text.StringBuilder();

			nPoints = m_AdvancedGradientDescription.Points.Count;

			// Colors are rebuilt from RGB only, so alpha is always stored as 255. Opaque white is
			// saved as -1 and opaque black as -16777216.
			color = System.Drawing.Color.FromArgb( m_AdvancedGradientDescription.BackgroundColor.R,
												m_AdvancedGradientDescription.BackgroundColor.G,
												m_AdvancedGradientDescription.BackgroundColor.B );

			strRegistryBuilder.Append( Convert.ToString( color.ToArgb() ) + ";" );
			strRegistryBuilder.Append( Convert.ToString( nPoints ) + ";" );

			for( int i = 0; i < nPoints; i++ )
			{
				AdvancedGradientPoint agp = (AdvancedGradientPoint)m_AdvancedGradientDescription.Points[i];

				color = System.Drawing.Color.FromArgb( agp.Color.R, agp.Color.G, agp.Color.B );

				strRegistryBuilder.Append( Convert.ToString( color.ToArgb() ) + ";" );
				strRegistryBuilder.Append( Convert.ToString( agp.Angle ) + ";" );
				strRegistryBuilder.Append( Convert.ToString( (int)agp.Shape ) + ";" );
				strRegistryBuilder.Append( Convert.ToString( agp.Intensity ) + ";" );
				strRegistryBuilder.Append( Convert.ToString( agp.X ) + ";" );
				strRegistryBuilder.Append( Convert.ToString( agp.Y ) + ";" );
			}

			// The extra separator makes the string end in ";;" before the alias. Example with no
			// points and a black background: "-16777216;0;;alias".
			return strRegistryBuilder.ToString() + ";" + base.SaveToRegistryString();
		}

		internal string GetNextPackString( ref string sRegistryString )
		{
			string sReturnValue = sRegistryString;
			// Returns the text before the first ';' and cuts it, with the separator, from the
			// caller's string: "12;34" returns "12" and leaves "34". With no ';' the whole
			// remainder is returned and the string becomes empty.
			int nIndexColon = sRegistryString.IndexOf( ';' );

			if( nIndexColon == -1 )
			{
				sRegistryString = "";	//the end
				return sReturnValue;
			}

			sReturnValue = sRegistryString.Substring( 0, nIndexColon );
			sRegistryString = sRegistryString.Substring( nIndexColon + 1 );

			return sReturnValue;
		}

		internal override bool LoadFromRegistryString( string sRegistryString )
		{
			try
			{
				string strNext;
				System.Drawing.Color color;
				strNext = GetNextPackString( ref sRegistryString );
				color = System.Drawing.Color.FromArgb( Convert.ToInt32( strNext ) );
				m_AdvancedGradientDescription.BackgroundColor = System.Drawing.Color.FromArgb( color.R, color.G, color.B );

				int nPoints;

				strNext = GetNextPackString( ref sRegistryString );
				nPoints = Convert.ToInt32( strNext );

				// The existing points are cleared before any point is parsed, so a failure partway
				// through leaves the gradient with only the points read so far.
				m_AdvancedGradientDescription.Points.Clear();
				for( int i = 0; i < nPoints; i++ )
				{
					AdvancedGradientPoint agp = new AdvancedGradientPoint();

					strNext = GetNextPackString( ref sRegistryString );
					color = System.Drawing.Color.FromArgb( Convert.ToInt32( strNext ) );
					agp.Color = System.Drawing.Color.FromArgb( color.R, color.G, color.B );

					strNext = GetNextPackString( ref sRegistryString );
					agp.Angle = (float)Convert.ToDouble( strNext );
					strNext = GetNextPackString( ref sRegistryString );
					agp.Shape = (AGPointShape)Convert.ToInt32( strNext );
					strNext = GetNextPackString( ref sRegistryString );
					agp.Intensity = (float)Convert.ToDouble( strNext );
					strNext = GetNextPackString( ref sRegistryString );
					// X and Y are parsed as integers, so a fractional token throws here and the
					// load returns false.
					agp.X = Convert.ToInt32( strNext );
					strNext = GetNextPackString( ref sRegistryString );
					agp.Y = Convert.ToInt32( strNext );

					m_AdvancedGradientDescription.Points.Add( agp );
				}
				// After the points the remainder still starts with the extra separator;
				// Substring(1) drops it. Tracing "-16777216;0;;alias" leaves ";alias" at this
				// point, which gives the alias "alias".
				return base.LoadFromRegistryString( sRegistryString.Substring( 1 ) );
			}
			catch( Exception )
			{
			}

			// Any parse or format exception is swallowed and reported as false.
			return false;
		}
	}
}
