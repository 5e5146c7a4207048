/*
 * Numeric codes for the managed compression engine, with the names and values of the zlib C
 * library's constants: call results (negative for errors), flush modes, compression levels, data
 * types and strategies.
 */
namespace Xceed.Compression.CompressionEngine.Managed
{
	internal enum ReturnCode
	{
		Z_OK = 0,
		Z_STREAM_END = 1,
		Z_NEED_DICT = 2,
		Z_ERRNO = -1,
		Z_STREAM_ERROR = -2,
		Z_DATA_ERROR = -3,
		Z_MEM_ERROR = -4,
		Z_BUF_ERROR = -5,
		Z_VERSION_ERROR = -6,
		Z_INTERNAL_ERROR = -7,
	}

	internal enum FlushValue
	{
		Z_NO_FLUSH = 0,
		Z_PARTIAL_FLUSH = 1,
		Z_SYNC_FLUSH = 2,
		Z_FULL_FLUSH = 3,
		Z_FINISH = 4,
	}

	internal enum CompressionLevel
	{
		Z_NO_COMPRESSION = 0,
		Z_BEST_SPEED = 1,
		Z_BEST_COMPRESSION = 9,
		/// <summary>
		/// In zlib, -1 asks for the default level; it is not a point on the 0 to 9 scale.
		/// </summary>
		Z_DEFAULT_COMPRESSION = -1,
	}

	internal enum DataTypeValue
	{
		Z_BINARY = 0,
		Z_ASCII = 1,
		Z_UNKNOWN = 2,
	}

	internal enum CompressionStrategy
	{
		Z_FILTERED = 1,
		Z_HUFFMAN_ONLY = 2,
		Z_DEFAULT_STRATEGY = 0,
	}

}
