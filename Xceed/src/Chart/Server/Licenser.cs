/*
 * Keeps one process-wide license in static fields: setting LicenseKey builds a ChartLicense from
 * the key, and IsLicenseValid then reports true.
 */
using System;

namespace Xceed.Chart.Server
{
	public class Licenser
	{
		public static string LicenseKey
		{
			set
			{
				if( value == null )
					throw new ArgumentNullException("LicenseKey");

				// If constructing the license throws, _licenseKey keeps its old value because it
				// is assigned afterwards.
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
