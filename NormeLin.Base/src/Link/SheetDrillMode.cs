namespace NormeLin.Base.Link
{
    /// <summary>Sheet drilling mode of a link (LNK_SDRILL); named by Link_Row (another version), which came without it. Chosen value.</summary>
    public enum SheetDrillMode
    {
        None = 0
    }
}
