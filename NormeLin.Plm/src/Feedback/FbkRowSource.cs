namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Unknown is 0 and is the default.
    /// </summary>
    public enum FbkRowSource
    {
        Unknown,
        Raw,
        Consolidated,
        // Other-version sources that 053's mismatch screen compares with (a manual bar, a bar-detail row); chosen, nothing here sets them.
        Manual,
        FbkSrcDetail,

    }
}
