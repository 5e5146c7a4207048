using System;

namespace Xceed.Compression.CompressionEngine.Managed
{
	/// <summary>
	/// Thin zlib-style entry points that forward to XDeflate and XInflate.
	/// </summary>
	internal class XZLib
	{
		#region Constants enum
		
		internal enum Constant
		{
			Z_DEFLATED = 8,
			/// <summary>
			/// The 64 variants pair with MAX_WBITS64; InflateInit accepts a window exponent up to
			/// 16.
			/// </summary>
			Z_DEFLATED64 = 9,
			MAX_WBITS = 15, /* 32K LZ77 window */
			MAX_WBITS64 = 16,
			DEF_WBITS = MAX_WBITS,
			PRESET_DICT = 0x20, /* preset dictionary flag in zlib header */
			MAX_MEM_LEVEL = 9,
			DEF_MEM_LEVEL = 8
		}
		#endregion

		#region deflate methods
		
		internal static ReturnCode DeflateInit( z_stream_s strm, int level )
		{
			return DeflateInit2( strm, level, ( int )Constant.Z_DEFLATED, ( int )Constant.MAX_WBITS, ( int )Constant.DEF_MEM_LEVEL, CompressionStrategy.Z_DEFAULT_STRATEGY);
		}

		internal static ReturnCode Deflate( z_stream_s strm, FlushValue flush )
		{
			return XDeflate.deflate( strm, flush );
		}

		internal static ReturnCode DeflateEnd( z_stream_s strm )
		{
			return XDeflate.deflateEnd( strm );
		}	
		/// <summary>
		/// Expects a zlib header and a 32 KB window.
		/// </summary>
		internal static ReturnCode InflateInit( ref z_stream_s strm )
		{
			return InflateInit2( ref strm, (int)Constant.Z_DEFLATED, (int)Constant.DEF_WBITS );
		}	
		
		internal static ReturnCode Inflate( ref z_stream_s z, FlushValue f)
		{ 
			return XInflate.inflate( ref z, f );
		}

		internal static ReturnCode InflateEnd( ref z_stream_s z )
		{
			return XInflate.InflateEnd( ref z );
		}

		internal static ReturnCode DeflateInit2( z_stream_s strm, int level, int method,
			int windowBits, int memLevel, CompressionStrategy strategy)
		{
			return XDeflate.DeflateInit( strm, level, method, windowBits, memLevel, strategy);
		}

		internal static ReturnCode DeflateReset( z_stream_s strm )
		{
			return XDeflate.deflateReset( strm );
		}

		internal static ReturnCode DeflateParams( z_stream_s strm, int level, CompressionStrategy strategy )
		{
			return XDeflate.deflateParams( strm, level, strategy );
		}

		internal static ReturnCode InflateInit2( ref z_stream_s strm, int method, int windowBits )
		{
			return XInflate.InflateInit(ref strm, method, windowBits);
		}	
    	
		internal static ReturnCode InflateReset( ref z_stream_s strm )
		{
			return XInflate.InflateReset( ref strm );
		}	
		/// <summary>
		/// Update a running Adler-32 checksum with the bytes buf[0..len-1] and
		/// return the updated checksum. If buf is null, this function returns
		/// the required initial value for the checksum.
		/// 
		/// An Adler-32 checksum is almost as reliable as a CRC32 but can be computed
		/// much faster.
		/// 
		/// Usage example:
		/// <code>
		/// uint adler = zlib.Adler32(0, null, 0, 0);
		/// while (read_buffer(buffer, length) != EOF)
		/// {
		///     adler = zlib.Adler32(adler, buffer, 0, length);
		///     }
		///     
		///     if (adler != original_adler) 
		///     error();
		/// </code>
		/// </summary>
		/// <param name="adler"></param>
		/// <param name="buf"></param>
		/// <param name="startindex"></param>
		/// <param name="len"></param>
		/// <returns></returns>
		internal static uint Adler32( uint adler,
			Byte[] buf, uint startindex,
			uint len )
		{
			// s1 is 1 plus the sum of the bytes, and s2 is the sum of the successive s1 values,
			// both mod 65521. The initial value 1 gives s1 = 1 and s2 = 0.
			uint s1 = adler & 0xffff;
			uint s2 = (adler >> 16) & 0xffff;
			int n;

			// A null buf returns the initial value 1 whatever adler holds.
			if (buf == null)
				return 1;

            while( len > 0 )
            {
				// 5552 is the largest run of bytes after which s2 still fits in 32 bits, so the
				// modulo is applied once per run rather than per byte.
				n = (len<5552 ? (int)len : 5552);
				len -= (uint)n;
				while (n>=16)
				{
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					s1 += buf[startindex++]; s2 += s1;
					n-=16;
				}
				if (n!=0)
				{
				    do 
				    {
						s1 += buf[startindex++]; s2+=s1;
				    } while ((--n)!=0);
				}
				// 65521 is the largest prime below 65536. For the single byte 97 starting from 1:
				// s1 = 98, s2 = 98, result 0x00620062.
				s1 %= 65521;
				s2 %= 65521;
            }

            return ( ( s2 << 16 ) | s1 );
		} // Adler32()

		#endregion
	}
}
