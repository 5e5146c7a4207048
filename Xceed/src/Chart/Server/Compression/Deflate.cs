/*
 * Streams data through a raw deflate compressor or decompressor in chunks of 8192 bytes. Compress
 * passes each chunk on and marks the end when a read returns 0. Decompress stops at the end of the
 * compressed stream and rewinds the source over input it did not use.
 */
using System;
using System.IO;
using Xceed.Compression;

namespace Xceed.Chart.Server.Compression
{
	/// <summary>
	/// Compresses and decompresses streams with the deflate algorithm.
	/// </summary>
	internal class Deflate
	{
		private Deflate()
		{
		}

		/// <param name="source"></param>
		/// <param name="dest"></param>
		public static void Compress( System.IO.Stream source, System.IO.Stream dest )
		{
			try
			{
                Xceed.Compression.ManagedDeflateCompressor compressor = new Xceed.Compression.ManagedDeflateCompressor(9);

				// The compressor returns its own reused buffer, so each chunk is written to dest
				// before the next call overwrites it.
				byte[] buffer = new byte[ 8192 ];
				int rawSize = 0;
				do
				{
					rawSize = source.Read( buffer, 0, buffer.Length );

					byte[] compressed = null;
					// The final call has rawSize 0 and endOfData true, which makes the compressor
					// finish the stream and emit its closing bytes.
					int cacheSize = compressor.Compress( buffer, 0, rawSize, ( rawSize == 0 ), out compressed );

					if( cacheSize > 0 )
						dest.Write( compressed, 0, cacheSize );
				} while( rawSize > 0 );
			}
			catch( Exception )
			{
                throw;
			}
		} // Compress method


		public static void Decompress(System.IO.Stream source, System.IO.Stream dest)
		{
			try
			{
				Xceed.Compression.ManagedDeflateDecompressor decompressor = new Xceed.Compression.ManagedDeflateDecompressor();

				byte[] buffer = new byte[8192];
				int rawSize = 0;
                do
                {
                    rawSize = source.Read(buffer, 0, buffer.Length);

                    byte[] decompressed = null;
                    // The decompressor can set isLast to true while rawSize is still above zero,
                    // when it reaches the end of the compressed stream inside a chunk.
                    bool isLast = (rawSize == 0);
					int remaining = 0;
					int cacheSize = decompressor.Decompress(buffer, 0, rawSize, ref isLast, out decompressed, out remaining);

                    if (cacheSize > 0)
                        dest.Write(decompressed, 0, cacheSize);

					if( isLast )
					{
						// NOTE: usually this should not happen
						// when we're able to decompress the whole file above.
						if( remaining > 0 )
						{
							try
							{
								// Moves the source back over bytes read past the end of the
								// compressed data, so the next reader starts right after it. A
								// Seek exception, as from a stream that cannot seek, is swallowed
								// and the position is left where it is.
								source.Seek( -remaining, SeekOrigin.Current );
							}
							catch( Exception )
							{
							}
						}

						break;
					}
				} while( rawSize > 0 );

			}
			catch( Exception )
			{
                throw;
			}
		} // Decompress method
	} // Deflate class
}
