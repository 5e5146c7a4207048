using System;
using System.Runtime.InteropServices;

namespace Xceed.Compression.CompressionEngine.Managed
{
	/// <summary>
	/// One stream of the machine's zlib (libz.so.1), which does the deflate and inflate work behind
	/// XDeflate and InfBlock. The native z_stream stays at one place in unmanaged memory for the
	/// life of the stream, because zlib keeps its address. Each call pins the managed stream's
	/// arrays, hands zlib their current positions and counts, and moves the managed indexes,
	/// counts and totals on by what zlib read and wrote.
	/// </summary>
	internal sealed class NativeZStream
	{
		#region native z_stream and entry points

		// uLong is as wide as a pointer on the Unix ABIs that ship libz.so.1.
		[StructLayout( LayoutKind.Sequential )]
		private struct z_stream
		{
			public IntPtr next_in;
			public uint avail_in;
			public UIntPtr total_in;
			public IntPtr next_out;
			public uint avail_out;
			public UIntPtr total_out;
			public IntPtr msg;
			public IntPtr state;
			public IntPtr zalloc;
			public IntPtr zfree;
			public IntPtr opaque;
			public int data_type;
			public UIntPtr adler;
			public UIntPtr reserved;
		}

		private const string ZLib = "libz.so.1";

		[DllImport( ZLib )] private static extern IntPtr zlibVersion();
		[DllImport( ZLib )] private static extern int deflateInit2_( IntPtr strm, int level, int method, int windowBits, int memLevel, int strategy, IntPtr version, int stream_size );
		[DllImport( ZLib )] private static extern int deflate( IntPtr strm, int flush );
		[DllImport( ZLib )] private static extern int deflateParams( IntPtr strm, int level, int strategy );
		[DllImport( ZLib )] private static extern int deflateReset( IntPtr strm );
		[DllImport( ZLib )] private static extern int deflateEnd( IntPtr strm );
		[DllImport( ZLib )] private static extern int inflateInit2_( IntPtr strm, int windowBits, IntPtr version, int stream_size );
		[DllImport( ZLib )] private static extern int inflate( IntPtr strm, int flush );
		[DllImport( ZLib )] private static extern int inflateReset( IntPtr strm );
		[DllImport( ZLib )] private static extern int inflateEnd( IntPtr strm );

		#endregion

		#region creation and release

		private NativeZStream( bool inflater )
		{
			m_inflater = inflater;
			int size = Marshal.SizeOf( typeof( z_stream ) );
			m_stream = Marshal.AllocHGlobal( size );
			// zalloc, zfree and opaque must be null so zlib uses its own allocator.
			Marshal.StructureToPtr( new z_stream(), m_stream, false );
		}

		/// <summary>
		/// Returns null and the zlib error when the parameters are refused.
		/// </summary>
		internal static NativeZStream DeflateInit( int level, int method, int windowBits, int memLevel, CompressionStrategy strategy, out ReturnCode code )
		{
			NativeZStream stream = new NativeZStream( false );
			code = ( ReturnCode )deflateInit2_( stream.m_stream, level, method, windowBits, memLevel, ( int )strategy,
				zlibVersion(), Marshal.SizeOf( typeof( z_stream ) ) );
			return stream.Initialized( code );
		}

		/// <summary>
		/// A negative windowBits reads raw deflate data. Returns null when zlib refuses it.
		/// </summary>
		internal static NativeZStream InflateInit( int windowBits )
		{
			NativeZStream stream = new NativeZStream( true );
			ReturnCode code = ( ReturnCode )inflateInit2_( stream.m_stream, windowBits, zlibVersion(), Marshal.SizeOf( typeof( z_stream ) ) );
			return stream.Initialized( code );
		}

		private NativeZStream Initialized( ReturnCode code )
		{
			if( code == ReturnCode.Z_OK )
			{
				m_open = true;
				return this;
			}
			Free();
			return null;
		}

		internal ReturnCode End()
		{
			ReturnCode code = ( ReturnCode )( m_inflater ? inflateEnd( m_stream ) : deflateEnd( m_stream ) );
			m_open = false;
			Free();
			return code;
		}

		// The wrappers never end their streams, so the native state is released with the object.
		~NativeZStream()
		{
			if( m_open )
			{
				if( m_inflater ) inflateEnd( m_stream ); else deflateEnd( m_stream );
			}
			if( m_stream != IntPtr.Zero )
			{
				Marshal.FreeHGlobal( m_stream );
			}
		}

		private void Free()
		{
			Marshal.FreeHGlobal( m_stream );
			m_stream = IntPtr.Zero;
			GC.SuppressFinalize( this );
		}

		#endregion

		#region calls

		internal ReturnCode Deflate( z_stream_s z, FlushValue flush )
		{
			return Call( z, delegate( IntPtr strm ) { return deflate( strm, ( int )flush ); } );
		}

		internal ReturnCode Params( z_stream_s z, int level, CompressionStrategy strategy )
		{
			// zlib may compress pending input here, so the buffers are handed over as for deflate.
			return Call( z, delegate( IntPtr strm ) { return deflateParams( strm, level, ( int )strategy ); } );
		}

		internal ReturnCode Inflate( z_stream_s z, FlushValue flush )
		{
			return Call( z, delegate( IntPtr strm ) { return inflate( strm, ( int )flush ); } );
		}

		internal ReturnCode Reset()
		{
			return ( ReturnCode )( m_inflater ? inflateReset( m_stream ) : deflateReset( m_stream ) );
		}

		/// <summary>
		/// The checksum zlib keeps of the data (deflate with a zlib header).
		/// </summary>
		internal uint Adler
		{
			get { return ( uint )Read().adler.ToUInt64(); }
		}

		private z_stream Read()
		{
			return ( z_stream )Marshal.PtrToStructure( m_stream, typeof( z_stream ) );
		}

		private ReturnCode Call( z_stream_s z, Func<IntPtr, int> call )
		{
			GCHandle input = new GCHandle();
			GCHandle output = new GCHandle();
			try
			{
				z_stream native = Read();
				native.next_in = IntPtr.Zero;
				native.next_out = IntPtr.Zero;
				native.avail_in = z.avail_in;
				native.avail_out = z.avail_out;
				if( z.next_in != null )
				{
					input = GCHandle.Alloc( z.next_in, GCHandleType.Pinned );
					native.next_in = input.AddrOfPinnedObject() + ( int )z.next_in_index;
				}
				if( z.next_out != null )
				{
					output = GCHandle.Alloc( z.next_out, GCHandleType.Pinned );
					native.next_out = output.AddrOfPinnedObject() + ( int )z.next_out_index;
				}
				Marshal.StructureToPtr( native, m_stream, false );

				ReturnCode code = ( ReturnCode )call( m_stream );

				native = Read();
				uint read = z.avail_in - native.avail_in;
				uint written = z.avail_out - native.avail_out;
				z.next_in_index += read;
				z.avail_in = native.avail_in;
				z.total_in += read;
				z.next_out_index += written;
				z.avail_out = native.avail_out;
				z.total_out += written;
				if( native.msg != IntPtr.Zero )
				{
					z.msg = Marshal.PtrToStringAnsi( native.msg );
				}
				return code;
			}
			finally
			{
				if( input.IsAllocated ) input.Free();
				if( output.IsAllocated ) output.Free();
			}
		}

		#endregion

		#region private members

		private IntPtr m_stream;
		private readonly bool m_inflater;
		private bool m_open;

		#endregion
	}
}
