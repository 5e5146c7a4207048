/*
 * Supplies the licensing base class with the allowed product versions and the licensee type for
 * the chart server: versions 4.0 and 3.0 of the same product, and the Licenser type.
 */
using System;
using System.Web;

using Xceed.Utils.Licensing;

namespace Xceed.Chart.Server
{
	internal class ChartLicense : XceedLicense
	{
		public ChartLicense( string licenseKey )
			: base( licenseKey )
		{
		}

		protected override XceedLicense.ProductVersion[] AllowedVersions
		{
			get
			{
				// A new array is built on every read, so callers never share or change one list.
				ProductVersion[] allowedVersions = new ProductVersion[ 2 ];
				allowedVersions[ 0 ] = new ProductVersion( LicenseProduct.XceedChartASPNET, 4, 0 );
				// previous version
				allowedVersions[ 1 ] = new ProductVersion( LicenseProduct.XceedChartASPNET, 3, 0 );
				return allowedVersions;
			}
		}

		protected override System.Type LicenseeType
		{
			get
			{
				return typeof( Licenser );
			}
		}
	}
}
