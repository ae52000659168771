namespace Jalvavel.Solrozo.Base.Helpers
{
    /// <summary>
    /// The markers of the plate-nesting element names that SolrozoHelper.GetPgmNames matches; no part holds this
    /// class. Values are chosen: each name equal to itself.
    /// </summary>
    internal static class ElementHelper
    {
        public const string PART_MARK_IDENTIFIER = "PART_MARK_IDENTIFIER";
        public const string OFF_CUT_WITH_BARGUID_PREFIX = "OFF_CUT_WITH_BARGUID_PREFIX";
    }
}
