using System.Reflection;

[assembly: AssemblyTitle("DACS MiniApp")]
[assembly: AssemblyCompany("ZenneVio")]
[assembly: AssemblyProduct("DACS")]
[assembly: AssemblyVersion("1.0.8")]
