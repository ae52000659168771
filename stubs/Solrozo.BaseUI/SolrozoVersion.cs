// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
namespace Solrozo.NetKernel
{
    /// <summary>The engine's version, for the wrapper's version checks: the stand-in answers 4.0.1.</summary>
    public static class SolrozoVersion
    {
        public static class SolrozoVersioning
        {
            public static System.Version Version { get; } = new System.Version(4, 0, 1, 0);
        }
    }
}
