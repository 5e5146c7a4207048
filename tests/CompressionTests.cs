/*
 * Round-trips data through the managed deflate compressor and decompressor, in raw form and with
 * zlib headers, checks them against the framework DeflateStream, and covers sync flushing,
 * trailing bytes and corrupted input. The helpers fix the call protocol every test follows.
 * Compress takes the input in pieces with flush false, then one zero-length call with flush true.
 * Decompress takes pieces until it sets its end flag, and a zero-length call marks the last input.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xceed.Compression;
using Xunit;

// 021 Compression: the deflate compressor and decompressor, whose engine is the machine's zlib.
public class CompressionTests
{
    /// <summary>
    /// Builds exactly size ASCII bytes of repeated "value N;" text from a fixed seed, so every run
    /// compresses the same repetitive input; ToString(0, size) cuts the last entry short to hit the
    /// length.
    /// </summary>
    static byte[] Sample(int size)
    {
        var random = new Random(7);
        var text = new StringBuilder();
        while (text.Length < size)
            text.Append("value ").Append(random.Next(1000)).Append(';');
        return Encoding.ASCII.GetBytes(text.ToString(0, size));
    }

    // Feeds the input in pieces, then makes the final call with no input, as the server's
    // Deflate helper does.
    static byte[] Compress(Compressor compressor, byte[] data, int piece)
    {
        var result = new MemoryStream();
        byte[] output;
        int n;
        for (int offset = 0; offset < data.Length; offset += piece)
        {
            n = compressor.Compress(data, offset, Math.Min(piece, data.Length - offset), false, out output);
            result.Write(output, 0, n);
        }
        n = compressor.Compress(data, 0, 0, true, out output);
        result.Write(output, 0, n);
        return result.ToArray();
    }

    // Reads until the decompressor reports the end; the call after the last piece is the final one.
    static byte[] Decompress(Decompressor decompressor, byte[] data, int piece, out int remaining)
    {
        var result = new MemoryStream();
        for (int offset = 0; ; )
        {
            int count = Math.Min(piece, data.Length - offset);
            // Once all input is used up, count is 0 and end goes in as true. The decompressor sets
            // end when it reaches the end of the stream, which can happen before the input runs
            // out.
            bool end = count == 0;
            byte[] output;
            int n = decompressor.Decompress(data, offset, count, ref end, out output, out remaining);
            result.Write(output, 0, n);
            offset += count;
            if (end)
                return result.ToArray();
        }
    }

    static byte[] Concat(byte[] a, byte[] b)
    {
        var result = new byte[a.Length + b.Length];
        a.CopyTo(result, 0);
        b.CopyTo(result, a.Length);
        return result;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void RoundTripInPieces(bool zlibHeaders)
    {
        byte[] data = Sample(200000);
        // 200000 bytes in 7000-byte pieces take 29 Compress calls, the last one with 4000 bytes,
        // before the final empty call.
        byte[] compressed = Compress(new ManagedDeflateCompressor(6, zlibHeaders), data, 7000);
        Assert.True(compressed.Length < data.Length / 2);
        // A zlib stream starts with a 0x78 byte, and its first two bytes, read as a big-endian
        // number, are a multiple of 31; raw output must not match that pattern.
        Assert.Equal(zlibHeaders, compressed[0] == 0x78 && (compressed[0] * 256 + compressed[1]) % 31 == 0);

        int remaining;
        Assert.Equal(data, Decompress(new ManagedDeflateDecompressor(zlibHeaders), compressed, 1000, out remaining));
        Assert.Equal(0, remaining);
    }

    [Fact]
    public void RawDeflateMatchesTheFrameworkDeflateStream()
    {
        byte[] data = Sample(100000);
        int remaining;

        // The single-argument compressor writes raw deflate, which DeflateStream reads with no
        // header.
        var ours = new MemoryStream(Compress(new ManagedDeflateCompressor(9), data, 8192));
        var decoded = new MemoryStream();
        using (var inflater = new DeflateStream(ours, CompressionMode.Decompress))
            inflater.CopyTo(decoded);
        Assert.Equal(data, decoded.ToArray());

        var theirs = new MemoryStream();
        using (var deflater = new DeflateStream(theirs, CompressionMode.Compress))
            deflater.Write(data, 0, data.Length);
        Assert.Equal(data, Decompress(new ManagedDeflateDecompressor(), theirs.ToArray(), 8192, out remaining));
    }

    [Fact]
    public void SyncFlushMakesTheDataSoFarDecodable()
    {
        byte[] data = Sample(5000);
        var compressor = new ManagedDeflateCompressor(9);
        var flushed = new MemoryStream();
        byte[] output;
        int n = compressor.Compress(data, 0, data.Length, false, out output);
        flushed.Write(output, 0, n);
        // A call with no input and flush false pushes out everything buffered so far. A second
        // such call has nothing left and returns 0 bytes.
        n = compressor.Compress(data, 0, 0, false, out output);
        flushed.Write(output, 0, n);
        Assert.Equal(0, compressor.Compress(data, 0, 0, false, out output));

        byte[] bytes = flushed.ToArray();
        bool end = false;
        int remaining;
        n = new ManagedDeflateDecompressor().Decompress(bytes, 0, bytes.Length, ref end, out output, out remaining);
        // The stream has no final block yet, so end stays false even though all 5000 bytes come
        // out.
        Assert.False(end);
        Assert.Equal(data, new MemoryStream(output, 0, n).ToArray());
    }

    // The bytes after the end of the deflate data are reported, whether the end shows up in an
    // ordinary call or in the final one (which pads the input with one byte of its own).
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TrailingBytesAreLeftAsRemaining(bool finalCall)
    {
        byte[] data = Sample(3000);
        byte[] trailing = { 1, 2, 3, 4, 5 };
        byte[] input = Concat(Compress(new ManagedDeflateCompressor(9), data, 8192), trailing);

        bool end = finalCall;
        byte[] output;
        int remaining;
        int n = new ManagedDeflateDecompressor().Decompress(input, 0, input.Length, ref end, out output, out remaining);
        Assert.True(end);
        Assert.Equal(trailing.Length, remaining);
        Assert.Equal(data, new MemoryStream(output, 0, n).ToArray());
    }

    // A bad zlib header check and a wrong Adler-32 trailer are both refused.
    [Theory]
    [InlineData(1)]
    [InlineData(-1)]
    public void CorruptedStreamIsRefused(int position)
    {
        byte[] compressed = Compress(new ManagedDeflateCompressor(6, true), Sample(3000), 8192);
        // Flipping bit 0 of byte 1 changes the two-byte header value by one, so it is no longer a
        // multiple of 31; flipping the last byte changes the Adler-32 trailer instead.
        compressed[position < 0 ? compressed.Length + position : position] ^= 0x01;
        int remaining;
        Assert.Throws<CompressionException>(() => Decompress(new ManagedDeflateDecompressor(true), compressed, 8192, out remaining));
    }
}
