using System.Runtime.CompilerServices;

// The engine and the deflate compressor and decompressor are internal; the chart server and the
// tests see them as friends.
[assembly: InternalsVisibleTo( "Xceed.Chart.Server" )]
[assembly: InternalsVisibleTo( "Tests" )]
