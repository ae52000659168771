// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants
{
    /// <summary>The engine's names of a stock sheet's fields (values chosen).</summary>
    public static class GlobalResourceManager
    {
        /// <summary>The property of a stock sheet holding its reference.</summary>
        public const string MaterialRefField = "Reference";
        /// <summary>The sheet's edge gaps.</summary>
        public const string GapLeftField = "_GAP_LEFT";
        public const string GapRightField = "_GAP_RIGHT";
        public const string GapTopField = "_GAP_TOP";
        public const string GapBottomField = "_GAP_BOTTOM";
    }
}
