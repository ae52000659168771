using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Interface Ralnenex")]
[assembly: AssemblyDescription("Interface Ralnenex")]
