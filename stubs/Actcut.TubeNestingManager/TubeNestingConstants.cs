// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants
{
    /// <summary>The engine's tube nesting names.</summary>
    public static class TubeNestingConstants
    {
        /// <summary>The code a tube nesting's job file name carries (the 4.1.2 R2 wrapper (102) tells tube jobs by it; chosen).</summary>
        public const string TUBE_NESTING_PAPER_SHEET_CODE = "_TUBE_";
    }
}
