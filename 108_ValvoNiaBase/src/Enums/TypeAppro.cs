namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// BizLength is the zero default.
    /// </summary>
    public enum TypeAppro
    {
        BizLength = 0,
        Increment = 1,
        DefaultValue = 2
    }
}
