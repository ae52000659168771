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
        Kilogram = 5
    }
}
