namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Length is the zero default sort order.
    /// </summary>
    public enum SortPartNestingAuto
    {
        Length = 0,
        Category = 1,
        // Other-version member that NormeLin.Plm's LinearNestingBarAutoCollection names; own value (chosen).
        SortByLengthNestsKey = 2
    }
}
