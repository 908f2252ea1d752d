using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Учет судебных дел")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyProduct("BelviRo")]
[assembly: ComVisible(false)]

// The version of the latest change list in Resources (changes_1_6_97); App.ProductVersion and the
// database updater read it.
[assembly: AssemblyVersion("1.6.97.0")]
[assembly: AssemblyFileVersion("1.6.97.0")]

[assembly: InternalsVisibleTo("Enterprise.Tests")]
