/*
 * Internal licensing error codes, stored as uint; the values are consecutive from
 * InvalidProductCode through ReadRegistry.
 */
namespace Xceed.Utils.Licensing
{
	internal enum LicenseErrorCode : uint
	{
		InvalidProductCode = 0x80040300,
		InvalidOriginCode = 0x80040301,
		InvalidVersion = 0x80040302,
		BufferTooSmall = 0x80040303,
		UnsupportedKey = 0x80040304,
		InvalidKeyLength = 0x80040305,
		ChecksumFailed = 0x80040306,
		ProductMismatch = 0x80040307,
		VersionMismatch = 0x80040308,
		WriteRegistry = 0x80040309,
		ReadRegistry = 0x8004030A
	}
}
