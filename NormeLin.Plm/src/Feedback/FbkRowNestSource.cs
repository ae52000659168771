namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Unknonw is 0 and is the default; the spelling is left as it stands.
    /// </summary>
    public enum FbkRowNestSource
    {
        Unknonw,
        Bar,
        Plate,
        Machine,
        // Other-version source that 053's mismatch screen compares with (a nested bar); chosen, nothing here sets it.
        Nest,
    }
}
