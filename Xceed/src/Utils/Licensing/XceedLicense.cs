using System;

namespace Xceed.Utils.Licensing
{
	/// <summary>
	/// Base of the product licenses. A product's license names the product versions it accepts
	/// and the type that holds its key. No key format is known here, so every key is refused,
	/// the sample application key included.
	/// </summary>
	internal abstract class XceedLicense
	{
		/// <summary>
		/// The key the controls try at design time when none has been set.
		/// </summary>
		public const string SampleApplicationKey = "SAMPLE-APPLICATION-KEY";

		protected XceedLicense( string licenseKey )
		{
			throw new XceedLicenseManagerException( LicenseErrorCode.UnsupportedKey );
		}

		protected abstract ProductVersion[] AllowedVersions { get; }

		protected abstract Type LicenseeType { get; }

		/// <summary>
		/// A product and the major and minor version a key must be for.
		/// </summary>
		internal class ProductVersion
		{
			public ProductVersion( LicenseProduct product, int major, int minor )
			{
				Product = product;
				Major = major;
				Minor = minor;
			}

			public readonly LicenseProduct Product;
			public readonly int Major;
			public readonly int Minor;
		}
	}
}
