namespace ValvoNia.Base.Collections
{
    /// <summary>
    /// Whether an expandable row shows its child rows.
    /// </summary>
    public enum expandableState
    {
        Collapsed,
        Expanded
    }
}
