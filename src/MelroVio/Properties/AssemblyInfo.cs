using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("MelroVio")]
[assembly: AssemblyProduct("Fennevex JIR")]
[assembly: AssemblyVersion("2.0.*")]
[assembly: InternalsVisibleTo("MelroVio.Tests")]
