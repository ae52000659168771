namespace NormeLin.Base.Link
{
    /// <summary>Project copy mode of a link (LNK_PRJ); named by Link_Row (another version), which came without it. Chosen value.</summary>
    public enum LinkCopyMode
    {
        None = 0
    }
}
