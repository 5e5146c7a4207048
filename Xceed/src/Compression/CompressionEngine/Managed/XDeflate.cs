namespace Xceed.Compression.CompressionEngine.Managed
{
	/// <summary>
	/// The deflate engine behind XZLib. The compression itself is done by the machine's zlib
	/// (NativeZStream); the stream's state holds the native stream between calls.
	/// </summary>
	internal class XDeflate
	{
		internal class internal_state : Xceed.Compression.CompressionEngine.Managed.internal_state
		{
			internal NativeZStream stream;
		}

		/// <summary>
		/// A negative windowBits writes raw deflate data with no zlib header or trailer.
		/// </summary>
		internal static ReturnCode DeflateInit( z_stream_s strm, int level, int method, int windowBits,
			int memLevel, CompressionStrategy strategy )
		{
			if( strm == null ) return ReturnCode.Z_STREAM_ERROR;

			ReturnCode code;
			NativeZStream stream = NativeZStream.DeflateInit( level, method, windowBits, memLevel, strategy, out code );
			if( stream == null ) return code;

			XDeflate.internal_state state = new XDeflate.internal_state();
			state.stream = stream;
			strm.state = state;
			strm.msg = null;
			strm.total_in = strm.total_out = 0;
			strm.adler = stream.Adler;
			return ReturnCode.Z_OK;
		}

		internal static ReturnCode deflate( z_stream_s strm, FlushValue flush )
		{
			NativeZStream stream = Stream( strm );
			if( stream == null ) return ReturnCode.Z_STREAM_ERROR;

			ReturnCode code = stream.Deflate( strm, flush );
			strm.adler = stream.Adler;
			return code;
		}

		/// <summary>
		/// strm.state is null afterwards.
		/// </summary>
		internal static ReturnCode deflateEnd( z_stream_s strm )
		{
			NativeZStream stream = Stream( strm );
			if( stream == null ) return ReturnCode.Z_STREAM_ERROR;

			strm.state = null;
			return stream.End();
		}

		/// <summary>
		/// Starts a new stream with the same parameters; the totals start again from zero.
		/// </summary>
		internal static ReturnCode deflateReset( z_stream_s strm )
		{
			NativeZStream stream = Stream( strm );
			if( stream == null ) return ReturnCode.Z_STREAM_ERROR;

			ReturnCode code = stream.Reset();
			strm.msg = null;
			strm.total_in = strm.total_out = 0;
			strm.adler = stream.Adler;
			return code;
		}

		/// <summary>
		/// Changes the level and strategy for the data that follows.
		/// </summary>
		internal static ReturnCode deflateParams( z_stream_s strm, int level, CompressionStrategy strategy )
		{
			NativeZStream stream = Stream( strm );
			if( stream == null ) return ReturnCode.Z_STREAM_ERROR;

			return stream.Params( strm, level, strategy );
		}

		private static NativeZStream Stream( z_stream_s strm )
		{
			if( strm == null ) return null;
			XDeflate.internal_state state = strm.state as XDeflate.internal_state;
			return ( state == null ) ? null : state.stream;
		}
	}
}
