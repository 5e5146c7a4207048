using System.Reflection;

[assembly: AssemblyTitle("AxInterop.write_readini1.dll")]
[assembly: AssemblyDescription("AxInterop.write_readini1.dll")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyProduct("AxInterop.write_readini1.dll")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("1.0.0.0")]
