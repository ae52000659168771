namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Undefined is 0, the default.
    /// </summary>
    public enum UpdateDataMode
    {
        Undefined,
        FullLoad,
        LiteLoad,
        /// <summary>Named by ElnoRa's MessagePanel refresh button (another version); own value.</summary>
        Diff,
        /// <summary>Names SpFormRibbonDroitManager (143) passes: Complet as FullLoad, Refresh as Diff (the panel's refresh mode).</summary>
        Complet = FullLoad,
        Refresh = Diff,
        /// <summary>Other-version modes the same manager passes; no part shows what they load: own values (chosen).</summary>
        OnlyRows = 4,
        NoRefreshAll = 5
    }
}
