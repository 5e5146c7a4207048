namespace Xceed.Utils.Licensing
{
	/// <summary>
	/// The products a license key can be issued for.
	/// </summary>
	internal enum LicenseProduct
	{
		XceedChartNET,
		XceedChartASPNET
	}
}
