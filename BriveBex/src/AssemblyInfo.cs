using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;

[assembly: AssemblyTitle("BriveBex")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Software Ltd.")]
[assembly: AssemblyProduct("BriveBex")]
[assembly: AssemblyCopyright("Copyright © 2002 Example Software Ltd.")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: AssemblyDefaultAlias("BriveBex.dll")]
[assembly: AssemblyInformationalVersion("1.3")]

[assembly: CLSCompliant(true)]

[assembly: AssemblyVersion("1.3.50123.0")]
[assembly: ComVisible(false)]
