namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// The two Expand values of a bar row that SortSubItem names (see OptimizeCutting.Expand): "expander" opens the row's
    /// children in the table, "expander-down" closes them.
    /// </summary>
    internal static class row_flagEtat
    {
        public const string est_compilee = "expander";
        public const string est_non_compilee = "expander-down";
    }
}
