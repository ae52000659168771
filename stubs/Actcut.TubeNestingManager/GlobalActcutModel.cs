// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants
{
    /// <summary>The engine's names of a part's fields (value chosen: the key the wrapper's part manager writes a part's material to).</summary>
    public static class GlobalActcutModel
    {
        /// <summary>A part's material.</summary>
        public const string MaterialField = "_MATERIAL";
    }
}
