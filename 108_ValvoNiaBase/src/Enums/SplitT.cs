namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// No is zero, so by default there is no split.
    /// </summary>
    public enum SplitT
    {
        No = 0,
        Length = 1,
        Leadcut = 2
    }
}
