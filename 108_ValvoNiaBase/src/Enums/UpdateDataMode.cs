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
        Diff
    }
}
