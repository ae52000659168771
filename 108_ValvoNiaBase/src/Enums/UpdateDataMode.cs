namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Undefined is 0, the default.
    /// </summary>
    public enum UpdateDataMode
    {
        Undefined,
        FullLoad,
        LiteLoad
    }
}
