namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Add is the zero default.
    /// </summary>
    public enum Verrou
    {
        Add = 0,
        ReadOnly = 1,
        Abort = 2,
        AddWithoutDelete = 3
    }
}
