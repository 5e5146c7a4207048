using System.Runtime.CompilerServices;

// The examples' members that MainForm calls are internal; the tests drive them as MainForm does.
[assembly: InternalsVisibleTo( "Tests" )]
