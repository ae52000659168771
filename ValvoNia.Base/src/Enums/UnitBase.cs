namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Unknown is 0.
    /// </summary>
    public enum UnitBase
    {
        Unknown = 0,
        Unit = 1,
        Millimeter = 2,
        SqMillimeter = 3,
        Milliter = 4,
        Kilogram = 5,
        /// <summary>No unit, set by NormeLin.Base Product_Row's defaults (another version); no part gives its value.</summary>
        None = 6
    }
}
