namespace Xceed.Compression
{
	/// <summary>
	/// Abstract Object controlling a streaming decompression
	/// </summary>
	public abstract class Decompressor
	{
        /// <summary>
        /// Sets endOfData when the end of the compressed data is reached; remaining counts the
        /// input left over.
        /// </summary>
        public abstract int Decompress( byte[] buffer, int offset, int count, ref bool endOfData, out byte[] decompressed, out int remaining );
	}
}
