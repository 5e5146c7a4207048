using System.Runtime.CompilerServices;

// The tests reach the control through its licence-free constructor, as the wizard does.
[assembly: InternalsVisibleTo( "Tests" )]
