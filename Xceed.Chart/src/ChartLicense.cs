/*
 * Defines the chart library's license, which passes a license key to XceedLicense, accepts product
 * versions 4.0 and 3.0, and names Licenser as the licensed type.
 */
namespace Xceed.Chart
{
  using System;

  using Xceed.Utils.Licensing;

  internal class ChartLicense : XceedLicense
  {
    // Constructor.
    public ChartLicense( string licenseKey )
      : base( licenseKey )
    {
    }

    protected override ProductVersion[] AllowedVersions
    {
      get
      {
        return new ProductVersion[] {
			new ProductVersion(LicenseProduct.XceedChartNET, 4, 0), 
			new ProductVersion(LicenseProduct.XceedChartNET, 3, 0), 
		};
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
