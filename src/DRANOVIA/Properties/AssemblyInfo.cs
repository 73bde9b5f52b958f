using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("DRANOVIA")]
[assembly: AssemblyProduct("DRANOVIA")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("DRANOVIA.Tests")]
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
