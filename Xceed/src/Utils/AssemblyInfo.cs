using System.Runtime.CompilerServices;

// The types here are internal; the assemblies built on them see them as friends.
[assembly: InternalsVisibleTo( "Xceed.Compression" )]
[assembly: InternalsVisibleTo( "Xceed.Chart" )]
[assembly: InternalsVisibleTo( "Xceed.Chart.Server" )]
[assembly: InternalsVisibleTo( "Tests" )]
