using System;
using Xceed.Utils.Licensing;
using Xunit;

// 021 Utils licensing: a product license built on XceedLicense, written as the chart's own
// ChartLicense classes are, refuses the sample application key.
public class LicensingTests
{
    class ProductLicense : XceedLicense
    {
        public ProductLicense(string licenseKey) : base(licenseKey) { }

        protected override ProductVersion[] AllowedVersions
        {
            get { return new[] { new ProductVersion(LicenseProduct.XceedChartNET, 4, 0) }; }
        }

        protected override Type LicenseeType
        {
            get { return typeof(LicensingTests); }
        }
    }

    [Fact]
    public void SampleApplicationKeyIsRefused()
    {
        var refusal = Assert.Throws<XceedLicenseManagerException>(() => new ProductLicense(XceedLicense.SampleApplicationKey));
        Assert.Equal(LicenseErrorCode.UnsupportedKey.ToString(), refusal.Message);
    }
}
