/*
 * Decompresses a deflate stream chunk by chunk through one inflate engine that keeps its state
 * across calls. Each Decompress call starts with output room of twice the input, or 65536 for
 * empty input. It runs the engine and grows the reused buffer until the engine stops needing room.
 * It reports the produced byte count, whether the stream ended, and how many input bytes were left
 * unused. When the caller marks the last chunk, the stream must end inside it, or the call throws.
 */
using System;
using Xceed.Compression.CompressionEngine.Managed;
using Xceed.Utils.Exceptions;

namespace Xceed.Compression
{
	/// <summary>
	/// Object used to decompress deflate chunks of data
	/// </summary>
	internal class ManagedDeflateDecompressor : Decompressor
	{
        #region constructors

        public ManagedDeflateDecompressor() 
            : this( false )
        {
        }

        public ManagedDeflateDecompressor( bool useZlibHeaders )
        {
            try
            {
                m_zstream = new z_stream_s();
                // A negative window size selects raw deflate, the same default form
                // ManagedDeflateCompressor writes.
                int windowBits = ( useZlibHeaders ? this.MaxWindowBits : -this.MaxWindowBits );

                if (XZLib.InflateInit2(ref m_zstream, this.Method, windowBits) != ReturnCode.Z_OK)
                {
                    throw new CompressionException("Unable to initialize the managed deflate decompression engine.");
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

        #region Decompress method implementation

        public override int Decompress( byte[] buffer, int offset, int count,
                                        ref bool endOfData, out byte[] decompressed, out int remaining )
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
            if( count > ( buffer.Length - offset ) )
            {
                ThrowException.ThrowArgumentOutOfRangeException( "count", count, "The count parameter exceeds the buffer's remaining length after offset." );
            }

            // An empty chunk before any input was ever consumed counts as an empty stream. It is
            // reported as ended with no output, without calling the engine.
            if( (count == 0) && (m_zstream.total_in == 0) )
            {
                endOfData = true;
                decompressed = new byte[0];
                remaining = 0;
                return 0;
            }

            try
            {
                // The starting output room is twice the input. For example, 8192 bytes gives
                // 16384.
                int outputBufferSize = count * 2;

                m_zstream.next_in = buffer;
                m_zstream.next_in_index = ( uint )offset;
                m_zstream.avail_in = ( uint )count;

                if( count == 0 ) outputBufferSize = 65536;

                if( ( m_decompressionBuffer == null ) || ( m_decompressionBuffer.Length < outputBufferSize ) )
                {
                    m_decompressionBuffer = new byte[outputBufferSize];
                }
                else
                {
                    outputBufferSize = m_decompressionBuffer.Length;
                }

                m_zstream.next_out = m_decompressionBuffer;
                m_zstream.next_out_index = 0;
                m_zstream.avail_out = ( uint )outputBufferSize;
                // total_out accumulates across calls, so output for this call is measured from
                // this starting value.
                uint startTotalOut = m_zstream.total_out;

                if( endOfData )
                {
                    // Append a dummy extra byte at the end of the input so the
                    // inflater does not run out of input before the stream's end.
                    byte[] temp = new byte[count + 1];

                    if( count > 0 )
                    {
                        Array.Copy( buffer, offset, temp, 0, count );
                    }

                    m_zstream.next_in = temp;
                    m_zstream.next_in_index = 0;
                    m_zstream.avail_in = ( uint )( count + 1 );

                    ReturnCode error = XZLib.Inflate( ref m_zstream, FlushValue.Z_FINISH);

                    // Z_OK and Z_BUF_ERROR both mean the end was not reached yet, so the buffer
                    // grows and the engine resumes after the bytes already written in this call.
                    while (( error == ReturnCode.Z_OK )|| 
                        ( error == ReturnCode.Z_BUF_ERROR ))                        
                    {
                        // The room doubles until it passes 65536, then grows by 65536 each step.
                        // For example, 16384 grows to 32768, 65536, 131072, 196608.
                        outputBufferSize += ( outputBufferSize > 65536 ? 65536 : outputBufferSize);
         
                        byte[] newBytes = new byte[outputBufferSize];
                        m_decompressionBuffer.CopyTo( newBytes, 0 );
                        m_decompressionBuffer = newBytes;
                                                
                        m_zstream.next_out = m_decompressionBuffer;
                        m_zstream.next_out_index = ( m_zstream.total_out- startTotalOut );
                        m_zstream.avail_out = (( uint )outputBufferSize ) - ( m_zstream.total_out- startTotalOut );

                        uint previousTotalOut = m_zstream.total_out;

                        error = XZLib.Inflate( ref m_zstream, FlushValue.Z_FINISH );
                        
                        // It couldn't inflate after enlarging the buffer.  Return the error.

                        if(previousTotalOut == m_zstream.total_out )
                            error = ReturnCode.Z_DATA_ERROR;
                    }

                    // Removes the appended zero byte from the unused input count, so remaining
                    // covers only caller bytes.
                    m_zstream.avail_in--;

                    if( error == ReturnCode.Z_STREAM_END )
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

                    if (count == 0)
                        flushValue = FlushValue.Z_SYNC_FLUSH;

                    ReturnCode error = XZLib.Inflate( ref m_zstream, flushValue);

                    // Grows the buffer only while the output is full and input is still unread, so
                    // the whole chunk is consumed.
                    while( ( m_zstream.avail_out == 0 ) && ( m_zstream.avail_in != 0 ) )
                    {
                        outputBufferSize += ( outputBufferSize > 65536 ? 65536 : outputBufferSize );
                        byte[] newBytes = new byte[outputBufferSize];
                        m_decompressionBuffer.CopyTo( newBytes, 0 );
                        m_decompressionBuffer = newBytes;
                                                
                        m_zstream.next_out = m_decompressionBuffer;
                        m_zstream.next_out_index = ( m_zstream.total_out- startTotalOut );
                        m_zstream.avail_out = (( uint )outputBufferSize ) - ( m_zstream.total_out- startTotalOut );
                        
                        error = XZLib.Inflate( ref m_zstream, flushValue);
                    }

                    if( error == ReturnCode.Z_OK )
                    {
                        outputBufferSize = ( int )( m_zstream.total_out - startTotalOut );
                    }
                    else if( error == ReturnCode.Z_STREAM_END )
                    {
                        outputBufferSize = ( int )( m_zstream.total_out - startTotalOut );
                        // The stream can end inside a chunk that was not marked as last. endOfData
                        // is set so the caller stops, and remaining gives the bytes after the
                        // compressed data.
                        endOfData = true;
                    }
                    else
                    {
                        throw new CompressionException("Expected end of stream not found");
                    }
                }

                decompressed = m_decompressionBuffer;
                // Bytes of the caller's chunk that the engine did not consume. A caller can rewind
                // its source by this amount.
                remaining = ( int )m_zstream.avail_in;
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
        } // Decompress method implementation

		#endregion Decompress method implementation

        #region private members

        z_stream_s m_zstream = null;
        byte[] m_decompressionBuffer = null;
        
		#endregion private members
	}
}
