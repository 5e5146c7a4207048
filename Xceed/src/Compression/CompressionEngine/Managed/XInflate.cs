/*
 * Decodes zlib-wrapped or raw deflate data as a state machine kept in z.state. InflateInit checks
 * the method and window size, builds the block decoder and calls InflateReset. That call puts a
 * raw stream straight into block decoding and a wrapped one at its two-byte header. Each inflate
 * call reads bytes one state at a time. It can parse the header, hand the compressed blocks to
 * InfBlock, then compare the four-byte trailer with the check value the block decoder reports. It
 * returns whenever input runs out or the stream ends, so it can be called again with more input.
 */
namespace Xceed.Compression.CompressionEngine.Managed
{
	#region internal_state

	internal abstract class internal_state
	{
		protected internal_state()
		{
		}
	}

	#endregion internal_state

	internal class XInflate
	{
		#region internal_state class

		internal class internal_state : Xceed.Compression.CompressionEngine.Managed.internal_state
		{
			/// <summary>
			/// The current decoding stage. Byte-reading stages resume here on the next inflate call
			/// when input ran out.
			/// </summary>
			internal XInflate.inflate_mode mode;
			internal uint method;
			/// <summary>
			/// The check value the block decoder reports when a stream ends, compared with the
			/// trailer in CHECK1.
			/// </summary>
			internal uint was;
			/// <summary>
			/// The big-endian value assembled from the dictionary id or trailer bytes, one byte per
			/// stage.
			/// </summary>
			internal uint need;
			internal uint marker;

			internal int compMethod;
			internal int nowrap; // True if wrapper header/trailer are missing.
			internal uint wbits; // Window size is 2^(wbits).

			internal InfBlock.inflate_blocks_state blocks;
		}
		#endregion internal_state class

		#region inflate_mode enum
		internal enum inflate_mode
		{
			METHOD = 0, /* waiting for method byte */
			FLAG   = 1, /* waiting for flag byte */
			DICT4  = 2, /* four dictionary check bytes to go */
			DICT3  = 3, /* three dictionary check bytes to go */
			DICT2  = 4, /* two dictionary check bytes to go */
			DICT1  = 5, /* one dictionary check byte to go */
			DICT0  = 6, /* waiting for inflateSetDictionary */
			BLOCKS = 7, /* decompressing blocks */
			CHECK4 = 8, /* four check bytes to go */
			CHECK3 = 9, /* three check bytes to go */
			CHECK2 = 10, /* two check bytes to go */
			CHECK1 = 11, /* one check byte to go */
			DONE   = 12, /* finished check, done */
			BAD    = 13 /* got an error--stay here */
		}
		#endregion inflate_mode enum
        #region InflateInit()

        internal static ReturnCode InflateInit(ref z_stream_s z, int method, int w)
		{

			if( (method != ( int )XZLib.Constant.Z_DEFLATED) && (method != ( int )XZLib.Constant.Z_DEFLATED64) )
			{
				return ReturnCode.Z_STREAM_ERROR;
			}
			z.msg = null;

			z.state = new XInflate.internal_state();

			((XInflate.internal_state)z.state).blocks = null;
			/* handle undocumented nowrap option (no zlib header or check) */
			((XInflate.internal_state)z.state).nowrap = 0;

			// A negative w asks for raw deflate, with no zlib header or trailer. For example, -15
			// gives nowrap 1 and a window of 15 bits.
			if( w < 0 )
			{
				w = -w;
				((XInflate.internal_state)z.state).nowrap = 1;
			}

			/* set window size */
			if( w < 8 || w > 16 )
			{
				InflateEnd( ref z );
				return ReturnCode.Z_STREAM_ERROR;
			}

			((XInflate.internal_state)z.state).compMethod = method;
			((XInflate.internal_state)z.state).wbits = ( uint )w;

			/* create inflate_blocks state */
			if( (((XInflate.internal_state)z.state).blocks =
				InfBlock.inflate_blocks_new( ref z, ((XInflate.internal_state)z.state).nowrap == 0, 
				( uint )( 1 << w ) ) ) == null )
			{
				InflateEnd( ref z );
				return ReturnCode.Z_MEM_ERROR;
			}
			/* reset state */
			InflateReset( ref z );

			return ReturnCode.Z_OK;
		} // InflateInit method

		#endregion InflateInit()            

		#region InflateReset()

		internal static ReturnCode InflateReset(ref z_stream_s z)
		{
			if( z == null || z.state == null ) return ReturnCode.Z_STREAM_ERROR;
			z.total_in = z.total_out = 0;
			z.msg = null;
			((XInflate.internal_state)z.state).mode = (( ((XInflate.internal_state)z.state).nowrap != 0 )? 
				(XInflate.inflate_mode.BLOCKS) : (XInflate.inflate_mode.METHOD) );

            uint unused = 0;
			InfBlock.inflate_blocks_reset( ((XInflate.internal_state)z.state).blocks,
				ref z, ref unused );

			return ReturnCode.Z_OK;
		} // InflateReset()

		#endregion InflateReset()

		#region InflateEnd()

		internal static ReturnCode InflateEnd( ref z_stream_s z )
		{
			if( z == null || z.state == null ) return ReturnCode.Z_STREAM_ERROR;

			if( ((XInflate.internal_state)z.state).blocks != null )
			{
				InfBlock.inflate_blocks_free( ref ((XInflate.internal_state)z.state).blocks, ref z);
			}
			// After state is cleared, inflate, InflateReset and InflateEnd all return
			// Z_STREAM_ERROR for this stream.
			z.state = null;

			return ReturnCode.Z_OK;

		} // InflateEnd method

		#endregion InflateEnd()

		#region inflate()
        
		//roughly translated from zlib's inflate.c.
		internal static ReturnCode inflate( ref z_stream_s z, FlushValue f)
		{
			ReturnCode r;
            byte b;
			XInflate.internal_state internalState = null;

			if( z == null || z.state == null || z.next_in == null )
			{
				return ReturnCode.Z_STREAM_ERROR;
			}
            internalState = (XInflate.internal_state)z.state;
            // Reuses f to hold the code returned once a call has made progress: Z_BUF_ERROR when
            // finishing, otherwise Z_OK. r starts as Z_BUF_ERROR, so a call that consumes nothing
            // reports a buffer error.
            f = ( FlushValue )( ( f == FlushValue.Z_FINISH )? ( ReturnCode.Z_BUF_ERROR ) : ( ReturnCode.Z_OK ) );
			r = ReturnCode.Z_BUF_ERROR;

			while(true)
			{
				switch (internalState.mode)
				{
					case XInflate.inflate_mode.DONE :
						return ReturnCode.Z_STREAM_END;
					case XInflate.inflate_mode.BAD :
						return ReturnCode.Z_DATA_ERROR;
					case XInflate.inflate_mode.METHOD :
						if( z.avail_in == 0 )return r;

						r = ( ReturnCode )f;
						
						internalState.method = NEXTBYTE( z );

						// The low nibble of the first header byte is the method and the high
						// nibble is the window size minus 8. For example, 0x78 gives method 8 and
						// a 15-bit window, which is rejected if wbits is smaller.
						b = ( byte )( internalState.method & 0x0f );
						
						if( (b != ( int )XZLib.Constant.Z_DEFLATED) && 
							(b != ( int )XZLib.Constant.Z_DEFLATED64) )
						{
							internalState.mode = XInflate.inflate_mode.BAD;
							z.msg = "unknown compression method";
							internalState.marker = 5;
							break;
						}
                        ((XInflate.internal_state)z.state).compMethod = ( int )b;
                        
						if( ((internalState.method >> 4) + 8) > internalState.wbits )
						{
							internalState.mode = XInflate.inflate_mode.BAD;
							z.msg = "invalid window size";
							internalState.marker = 5;
							break;
						}
						internalState.mode = XInflate.inflate_mode.FLAG;
						break;

					case XInflate.inflate_mode.FLAG :
						if( z.avail_in == 0 ) return r;

						r = ( ReturnCode )f;

						b = NEXTBYTE( z );

						// The two header bytes, read as a big-endian number, must be a multiple of
						// 31. For example, 0x78 0x9C gives 30876, which is 31 × 996.
						if( (( internalState.method << 8 ) + b) % 31 != 0 )
						{
							internalState.mode = XInflate.inflate_mode.BAD;
							z.msg = "incorrect header check";
							internalState.marker = 5;
							break;
						}
						// The PRESET_DICT bit (0x20) in the flag byte means four dictionary id
						// bytes come next.
						if( ( b & ( int )XZLib.Constant.PRESET_DICT ) == 0 )
						{
							internalState.mode = XInflate.inflate_mode.BLOCKS;
							break;
						}
						internalState.mode = XInflate.inflate_mode.DICT4;
						break;

					case XInflate.inflate_mode.DICT4 :
						if( z.avail_in == 0 ) return r;
						r = ( ReturnCode )f;
						internalState.need = ( uint )( NEXTBYTE( z ) << 24 );
						internalState.mode = XInflate.inflate_mode.DICT3;
						break;

					case XInflate.inflate_mode.DICT3 :
						if( z.avail_in == 0 ) return r;
						r = ( ReturnCode )f;
						internalState.need += ( uint )( NEXTBYTE( z ) << 16 );
						internalState.mode = XInflate.inflate_mode.DICT2;
						break;

					case XInflate.inflate_mode.DICT2 :
						if( z.avail_in == 0 ) return r;
						r = ( ReturnCode )f;
						internalState.need += ( uint )( NEXTBYTE( z ) << 8 );
						internalState.mode = XInflate.inflate_mode.DICT1;
						break;

					case XInflate.inflate_mode.DICT1 :
						if( z.avail_in == 0 ) return r;
						r = ( ReturnCode )f;
						internalState.need += NEXTBYTE( z );
						// Exposes the dictionary id through z.adler before returning Z_NEED_DICT.
						z.adler = internalState.need;
						internalState.mode = XInflate.inflate_mode.DICT0;
						return ReturnCode.Z_NEED_DICT;

					case XInflate.inflate_mode.DICT0 :
						// Reaching DICT0 again on a later call sends the stream to BAD and reports
						// Z_STREAM_ERROR.
						internalState.mode = XInflate.inflate_mode.BAD;
						z.msg = "need dictionary";
						internalState.marker = 0;
						return ReturnCode.Z_STREAM_ERROR;

					case XInflate.inflate_mode.BLOCKS :
						// The block decoder consumes input and fills output. Its result decides
						// whether this call returns or goes on to the trailer.
						r = InfBlock.inflate_blocks( ref internalState.blocks, ref z, r );

						if( r == ReturnCode.Z_DATA_ERROR )
						{
							internalState.mode = XInflate.inflate_mode.BAD;
							internalState.marker = 0;
							break;
						}
						
						if( r == ReturnCode.Z_OK )
						{
							r = ( ReturnCode )f;
						}
                            
						// Any result other than the end of the last block, including Z_BUF_ERROR,
						// goes straight back to the caller, so the next call resumes in BLOCKS.
						if( r != ReturnCode.Z_STREAM_END)
						{
							return r;
						}
						r = ( ReturnCode )f;
						// Resetting the block decoder stores the check value of the data just
						// decoded in was, for comparison with the trailer.
						InfBlock.inflate_blocks_reset( internalState.blocks, ref z,
							ref internalState.was );

						if( internalState.nowrap != 0 )
						{
							internalState.mode = XInflate.inflate_mode.DONE;
							break;
						}

						internalState.mode = XInflate.inflate_mode.CHECK4;
						break;

					case XInflate.inflate_mode.CHECK4 :
						if( z.avail_in == 0 ) return r;
						r = ( ReturnCode )f;
                        internalState.need = ( uint )( NEXTBYTE( z ) << 24 );
						internalState.mode = XInflate.inflate_mode.CHECK3;
						break;

					case XInflate.inflate_mode.CHECK3 :
						if( z.avail_in == 0 ) return r;
						r = ( ReturnCode )f;
						internalState.need += ( uint )( NEXTBYTE( z ) << 16 );
						internalState.mode = XInflate.inflate_mode.CHECK2;
						break;

					case XInflate.inflate_mode.CHECK2 :
						if( z.avail_in == 0 ) return r;
						r = ( ReturnCode )f;
						internalState.need += ( uint )( NEXTBYTE( z ) << 8 );
						internalState.mode = XInflate.inflate_mode.CHECK1;
						break;

					case XInflate.inflate_mode.CHECK1 :
						if( z.avail_in == 0 ) return r;
						r = ( ReturnCode )f;
						internalState.need += ( uint )NEXTBYTE( z );
						// The trailer is read big-endian from four bytes, for example 00 00 00 01
						// gives 1. A mismatch with the computed value marks the data corrupt.
						if( internalState.was != internalState.need )
						{
							internalState.mode = XInflate.inflate_mode.BAD;
							z.msg = "incorrect data check";
							internalState.marker = 5;
							break;
						}
						internalState.mode = XInflate.inflate_mode.DONE;
						break;                  

					default :
						return ReturnCode.Z_STREAM_ERROR;
				} // switch statement
			} // while loop.
		} // inflate() function

		#endregion

        #region NEXTBYTE method

        /// <summary>
        /// Consumes one input byte and advances the index and both counters. It does no bounds
        /// check, so every caller checks avail_in first.
        /// </summary>
        private static byte NEXTBYTE( z_stream_s z )
        {
            z.avail_in--;
            z.total_in++;
            return z.next_in[ z.next_in_index++ ];
        }
        #endregion NEXTBYTE method
    } // XInflate class
} // Namespace
