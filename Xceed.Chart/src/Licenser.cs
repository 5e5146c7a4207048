using System;

namespace Xceed.Chart
{
	/// <summary>
	/// Holds the license key of the chart control; ChartControl checks it when it is created.
	/// </summary>
	public class Licenser
	{
		public static string LicenseKey
		{
			set
			{
				if( value == null )
					throw new ArgumentNullException("LicenseKey");

				// The license is built before the key is stored, so a refused key leaves the
				// previous key and license in place.
				_license = new ChartLicense( value );
				_licenseKey = value;
			}
			get
			{
				return _licenseKey;
			}
		}

		internal static bool IsLicenseValid()
		{
			return( _license != null );
		}

		internal static Xceed.Utils.Licensing.XceedLicense License
		{
			get{return(_license);}
		}

		private static Xceed.Utils.Licensing.XceedLicense _license = null;
		private static string _licenseKey = String.Empty;
	}
}
