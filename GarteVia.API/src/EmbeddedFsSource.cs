/*
 * Names an assembly plus a route and a path, and loads that assembly on first access to Assembly;
 * a blank name selects the executing assembly.
 */
using System.Reflection;
using System.Web;
using System.Web.Configuration;
using System.Diagnostics;


namespace GarteVia.API {
	[DebuggerDisplay("{AssemblyName} {Route} {Path}")]
	public class EmbeddedFsSource {
		public string AssemblyName { get; set; }
		public string Route { get; set; }
		public string Path { get; set; }

		Assembly assembly;
		public Assembly Assembly { get {
				if(!Loaded) Load();
				return assembly;
			} }
		public bool Loaded { get; private set; }

		public void Load() {
			// Repeated calls keep the assembly loaded first.
			if(Loaded) return;

			if(string.IsNullOrWhiteSpace(AssemblyName)) assembly = Assembly.GetExecutingAssembly();
			else {
				assembly = Assembly.Load(AssemblyName);
			}
			Loaded = true;
		}
	}
}
