using System.Runtime.CompilerServices;

// Core's data binding manager uses the internal BrowseablePropertyConverter; the tests drive the
// internal editors.
[assembly: InternalsVisibleTo( "Xceed.Chart.Core" )]
[assembly: InternalsVisibleTo( "Tests" )]
