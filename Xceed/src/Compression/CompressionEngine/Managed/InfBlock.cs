namespace Xceed.Compression.CompressionEngine.Managed
{
	/// <summary>
	/// The block decoder behind XInflate: it turns the deflate blocks between the zlib header and
	/// trailer into output. The decoding is done by the machine's zlib as raw inflate
	/// (NativeZStream); the running Adler-32 of the output, which XInflate compares with the
	/// trailer, is kept here with XZLib.Adler32.
	/// </summary>
	internal class InfBlock
	{
		internal class inflate_blocks_state
		{
			internal NativeZStream stream;
			/// <summary>
			/// True when the output checksum is kept, that is when a zlib trailer follows.
			/// </summary>
			internal bool checkfn;
			internal uint check;
		}

		/// <summary>
		/// w is the window size in bytes, a power of two. Returns null when it cannot be set up.
		/// </summary>
		internal static inflate_blocks_state inflate_blocks_new( ref z_stream_s z, bool c, uint w )
		{
			int windowBits = 0;
			while( ( 1u << windowBits ) < w ) windowBits++;

			NativeZStream stream = NativeZStream.InflateInit( -windowBits );
			if( stream == null ) return null;

			inflate_blocks_state s = new inflate_blocks_state();
			s.stream = stream;
			s.checkfn = c;
			s.check = XZLib.Adler32( 0, null, 0, 0 );
			return s;
		}

		/// <summary>
		/// Hands back the checksum of the output so far in c, and starts the blocks of a new
		/// stream.
		/// </summary>
		internal static void inflate_blocks_reset( inflate_blocks_state s, ref z_stream_s z, ref uint c )
		{
			c = s.check;
			s.stream.Reset();
			if( s.checkfn )
			{
				z.adler = s.check = XZLib.Adler32( 0, null, 0, 0 );
			}
		}

		/// <summary>
		/// Returns Z_STREAM_END after the last block, Z_OK when input was used or output made,
		/// Z_DATA_ERROR for bad data, and r unchanged when nothing could be done.
		/// </summary>
		internal static ReturnCode inflate_blocks( ref inflate_blocks_state s, ref z_stream_s z, ReturnCode r )
		{
			uint start = z.next_out_index;
			ReturnCode code = s.stream.Inflate( z, FlushValue.Z_NO_FLUSH );

			if( s.checkfn && ( z.next_out_index > start ) )
			{
				z.adler = s.check = XZLib.Adler32( s.check, z.next_out, start, z.next_out_index - start );
			}

			if( code == ReturnCode.Z_BUF_ERROR ) return r;
			return code;
		}

		internal static void inflate_blocks_free( ref inflate_blocks_state s, ref z_stream_s z )
		{
			s.stream.End();
			s = null;
		}
	}
}
