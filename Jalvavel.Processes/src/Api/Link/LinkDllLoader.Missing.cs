using System;
using System.Linq;

namespace Jalvavel.Processes.Api.Link
{
    // The plug-in names that 156's LinkManager puts in its licence message; no part holds them, written from that caller.
    public partial class LinkDllLoader
    {
        /// <summary>The loaded plug-in assembly's name.</summary>
        public string PluginName => this.dllAssembly.GetName().Name;

        /// <summary>The loaded plug-in assembly's version.</summary>
        public Version PluginVersion => this.dllAssembly.GetName().Version;

        /// <summary>The version of this link-interface assembly that the plug-in was built against (null when it names none).</summary>
        public Version InterfaceVersion => this.dllAssembly.GetReferencedAssemblies()
            .FirstOrDefault(a => a.Name == typeof(LinkDllLoader).Assembly.GetName().Name)?.Version;
    }
}
