// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants
{
    /// <summary>The engine's common field names (value chosen).</summary>
    public static class Global
    {
        /// <summary>The size of a reference (a plate's dimensions text).</summary>
        public const string SizeField = "_SIZE";
    }
}
