namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// BizLength is the zero default.
    /// </summary>
    public enum TypeAppro
    {
        BizLength = 0,
        Increment = 1,
        DefaultValue = 2,
        // The names the supply-type list (TypeApproCollection) gives the same values; the list
        // position is stored as the value.
        Pull = 0,
        PushProduction = 1,
        PushLogisinic = 2
    }
}
