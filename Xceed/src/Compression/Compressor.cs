namespace Xceed.Compression
{
	/// <summary>
	/// Abstract Object controlling a streaming compression
	/// </summary>
	public abstract class Compressor
	{
		/// <summary>
		/// Returns the number of valid bytes in compressed. Passing endOfData true finishes the
		/// stream.
		/// </summary>
		public abstract int Compress( byte[] buffer, int offset, int count, bool endOfData, out byte[] compressed );
	}
}
