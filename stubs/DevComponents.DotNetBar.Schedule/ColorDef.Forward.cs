// Stand-in for the DevComponents DotNetBar schedule library (not served by any registry): ColorDef now sits in the
// control library's stand-in (DevComponents.DotNetBar2), whose colour table holds it; assemblies built against it here
// find it there.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(DevComponents.DotNetBar.Schedule.ColorDef))]
