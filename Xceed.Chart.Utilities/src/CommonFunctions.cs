using System;
using System.ComponentModel;

namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// Small numeric helpers shared by the chart classes.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public sealed class CommonFunctions
	{
		private CommonFunctions()
		{
		}

		/// <summary>
		/// Converts a chart value to double; dates give their OLE Automation value.
		/// </summary>
		public static double ToDouble( object value )
		{
			if ( value is DateTime )
				return ( ( DateTime )value ).ToOADate();
			return Convert.ToDouble( value );
		}

		/// <summary>
		/// Moves dValue into the range [dMin, dMax].
		/// </summary>
		public static void ClampValueDouble( double dMin, double dMax, ref double dValue )
		{
			if ( dValue < dMin )
				dValue = dMin;
			if ( dValue > dMax )
				dValue = dMax;
		}

		public static void ClampValueFloat( float fMin, float fMax, ref float fValue )
		{
			if ( fValue < fMin )
				fValue = fMin;
			if ( fValue > fMax )
				fValue = fMax;
		}

		public static double Degree2Rad( double dDegrees )
		{
			return dDegrees * Math.PI / 180.0;
		}

		/// <summary>
		/// The logarithm of dValue in base dBase.
		/// </summary>
		public static double Logarithm( double dBase, double dValue )
		{
			return Math.Log( dValue ) / Math.Log( dBase );
		}

		/// <summary>
		/// Transparency in percent (0 opaque, 100 invisible) to an alpha value (255 opaque).
		/// </summary>
		public static int TransparencyToAlpha( float fPercent )
		{
			return ( int )Math.Round( 255.0 * ( 100.0 - fPercent ) / 100.0 );
		}

		public static int AlphaToTransparency( byte nAlpha )
		{
			return ( int )Math.Round( 100.0 * ( 255 - nAlpha ) / 255.0 );
		}
	}
}
