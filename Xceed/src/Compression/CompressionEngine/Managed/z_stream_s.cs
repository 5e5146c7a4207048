/*
 * Holds the input window, output window, running byte totals, message and engine state that the
 * deflate and inflate routines read and advance across calls.
 */
namespace Xceed.Compression.CompressionEngine.Managed
{
	internal class z_stream_s
    {
        #region internal fields

        internal byte[] next_in;
        internal uint next_in_index;
        internal uint avail_in;
        internal uint total_in;

        internal byte[] next_out;
        internal uint next_out_index;
        internal uint avail_out;
        internal uint total_out;

        internal string msg;
        internal internal_state state;

        internal DataTypeValue data_type;

        internal uint adler;

        #endregion internal fields
	} // z_stream_s class
} // Namespace
