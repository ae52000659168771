namespace NormeLin.Base.Link
{
    /// <summary>Part drilling mode of a link (LNK_DRILL); named by Link_Row (another version), which came without it. Chosen value.</summary>
    public enum PieceDrillMode
    {
        AddPartsDrill = 0
    }
}
