// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
namespace Solrozo.NetKernel
{
    /// <summary>
    /// The engine's running context as the 4.1.0 wrapper (067) writes it into the configuration file: its name and the
    /// engine version it runs (the stand-in's: one default context, the version SolrozoVersioning answers).
    /// </summary>
    public static class Context
    {
        public static string ContextName => "Default";

        public static string Version => SolrozoVersion.SolrozoVersioning.Version.ToString(3);
    }
}
