// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
namespace SolrozoVersion
{
    /// <summary>The engine's version as the 4.0.2 wrapper reads it: the stand-in answers its one version.</summary>
    public static class SolrozoVersioning
    {
        public static System.Version Version => Solrozo.NetKernel.SolrozoVersion.SolrozoVersioning.Version;
    }
}
