/*
 * Compresses a stream chunk by chunk through one deflate engine that keeps its state across calls.
 * Each Compress call points the engine at the caller's input and at a reused output buffer. It
 * then runs the engine with a normal, sync-flush or finish request and grows the buffer until the
 * engine accepts the whole request. The returned array is the shared buffer, and only the returned
 * count of bytes at its start is new output from that call.
 */
using System;
using Xceed.Compression.CompressionEngine.Managed;
using Xceed.Utils.Exceptions;

namespace Xceed.Compression
{
	internal class ManagedDeflateCompressor : Compressor
	{
        #region constructors

        public ManagedDeflateCompressor(int compressionLevel)
            : this(compressionLevel, false)
        {
        }

        public ManagedDeflateCompressor(int compressionLevel, bool useZlibHeaders)
        {
            try
            {
                m_zstream = new z_stream_s();
                // A negative window size makes the engine write raw deflate without a zlib header
                // or trailer. The one-argument constructor uses this raw form.
                int windowBits = (useZlibHeaders ? this.MaxWindowBits : -this.MaxWindowBits);

                if (XZLib.DeflateInit2(m_zstream, compressionLevel, this.Method, windowBits, ( int )XZLib.Constant.DEF_MEM_LEVEL, CompressionStrategy.Z_DEFAULT_STRATEGY) != ReturnCode.Z_OK)
                {
                    throw new CompressionException("Unable to initialize the managed deflate compression engine.");
                }
            }
            catch (CompressionException)
            {
                throw;
            }
            catch (Exception exception)
            {
                if (ExceptionFilter.IsPublicException(exception))
                {
                    throw;
                }

                throw new CompressionInternalException(exception);
            }
        }

        #endregion constructors

        #region virtual properties

        public virtual int Method
        {
            get
            {
                return( ( int )XZLib.Constant.Z_DEFLATED );
            }
        } // Method virtual property

        public virtual int MaxWindowBits
        {
            get
            {
                return( ( int )XZLib.Constant.MAX_WBITS );
            }
        }

		#endregion virtual properties

		#region Compress method implementation

		public override int Compress( byte[] buffer, int offset, int count, bool endOfData, out byte[] compressed )
		{
            if( buffer == null )
            {
                throw new ArgumentNullException("buffer", "The buffer parameter cannot be null.");
            }
            if( offset < 0 )
            {
                ThrowException.ThrowArgumentOutOfRangeException( "offset", offset, "The offset parameter must be zero." );
            }
            if( count < 0 )
            {
                ThrowException.ThrowArgumentOutOfRangeException( "count", count, "The count parameter cannot be less than zero." );
            }
            if( count > (buffer.Length - offset) )
            {
                ThrowException.ThrowArgumentOutOfRangeException( "count", count, "The count parameter exceeds the buffer's remaining length after offset." );
            }

            try
            {
                int outputBufferSize = 0;

                // A second empty, non-final call right after a sync flush has nothing new to emit,
                // so it returns an empty result without touching the engine.
                if(( count == 0 ) && ( m_flushCalled ) && ( !endOfData ))
                {
                    compressed = new byte[0];
                    return 0;
                }

                if( count > 0 )
                {
                    // Allocate a buffer that is slightly higher than the total of (count * 1.001) + 12. Well...just a little bit higher.
                    outputBufferSize = (count + (count / 9)) + 12;

                    m_zstream.next_in = buffer;
                    m_zstream.next_in_index = ( uint )offset;
                    m_zstream.avail_in = ( uint )count;
                }
                else
                {
                    outputBufferSize = 65536;

                    m_zstream.next_in = null;
                    m_zstream.next_in_index = 0;
                    m_zstream.avail_in = 0;
                }

                // The buffer only grows. A larger buffer left from an earlier call is reused
                // whole, and its length becomes the output room.
                if (( m_compressionBuffer == null ) || ( m_compressionBuffer.Length < outputBufferSize ))
                {
                    m_compressionBuffer = new byte[outputBufferSize];
                }
                else
                {
                    outputBufferSize = m_compressionBuffer.Length;
                }

                m_zstream.next_out = m_compressionBuffer;
                m_zstream.next_out_index = 0;
                m_zstream.avail_out = ( uint )outputBufferSize;
                // total_out keeps counting across calls, so output for this call is measured from
                // this starting value.
                uint startTotalOut = m_zstream.total_out;

                if( endOfData )
                {
                    ReturnCode returnCode = XZLib.Deflate( m_zstream, FlushValue.Z_FINISH );

                    // Z_OK from a finish request means the output room ran out before the end. The
                    // buffer grows by 65536, and the engine resumes writing after the bytes
                    // already produced in this call.
                    while( returnCode == ReturnCode.Z_OK )
                    {
                        outputBufferSize += 65536;
                        byte[] newBytes = new byte[outputBufferSize];
                        m_compressionBuffer.CopyTo( newBytes, 0 );
                        m_compressionBuffer = newBytes;

                        m_zstream.next_out = m_compressionBuffer;
                        m_zstream.next_out_index = ( m_zstream.total_out- startTotalOut );
                        m_zstream.avail_out = (( uint )outputBufferSize ) - ( m_zstream.total_out- startTotalOut );

                        returnCode = XZLib.Deflate( m_zstream, FlushValue.Z_FINISH );
                    }

                    // Only Z_STREAM_END confirms that the trailer was written. Any other code
                    // fails the call.
                    if( returnCode == ReturnCode.Z_STREAM_END )
                    {
                        outputBufferSize = ( int )( m_zstream.total_out - startTotalOut );
                    }
                    else
                    {
                        throw new CompressionException("Expected end of stream not found");
                    }
                }
                else
                {
                    FlushValue flushValue = FlushValue.Z_NO_FLUSH;
                    
                    m_flushCalled = false;
                    
                    // An empty, non-final call asks for a sync flush, so all pending compressed
                    // data is emitted and the flag is set.
                    if( count == 0 )
                    {
                        m_flushCalled = true;
                        flushValue = FlushValue.Z_SYNC_FLUSH;
                    }
                    
                    ReturnCode error = XZLib.Deflate( m_zstream, flushValue );
                    // Grows the buffer only while the output is full and input is still left, so
                    // every input byte gets consumed.
                    while (( m_zstream.avail_out == 0 ) && ( m_zstream.avail_in != 0 ))
                    {
                        outputBufferSize += 65536;
                        byte[] newBytes = new byte[outputBufferSize];
                        m_compressionBuffer.CopyTo( newBytes, 0 );
                        m_compressionBuffer = newBytes;

                        m_zstream.next_out = m_compressionBuffer;
                        m_zstream.next_out_index = ( m_zstream.total_out - startTotalOut );
                        m_zstream.avail_out = (( uint )outputBufferSize ) - ( m_zstream.total_out - startTotalOut );
                        
                        error = XZLib.Deflate( m_zstream, flushValue );
                    }

                    if( error == ReturnCode.Z_OK )
                    {
                        outputBufferSize = ( int )( m_zstream.total_out - startTotalOut );
                    }
                    else
                    {
                        throw new CompressionException("Expected end of stream not found");
                    }
                }

                compressed = m_compressionBuffer;
                return outputBufferSize;
            }
            catch( CompressionException )
            {
                throw;
            }
            catch( Exception exception )
            {
                if (ExceptionFilter.IsPublicException(exception))
                {
                    throw;
                }

                throw new CompressionInternalException( exception );
            }
		} // Compress method implementation

		#endregion Compress method implementation

        #region private members

        z_stream_s m_zstream = null;
        byte[] m_compressionBuffer = null;
        bool m_flushCalled = false;
        
		#endregion
	}
}
