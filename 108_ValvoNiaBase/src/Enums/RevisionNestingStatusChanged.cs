namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// No is the zero default; the other two tell who changed the nesting status.
    /// </summary>
    public enum RevisionNestingStatusChanged
    {
        No = 0,
        User = 1,
        Auto = 2
    }
}
