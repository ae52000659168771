namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// PincherSide is the zero default.
    /// </summary>
    public enum SmallPartPosition
    {
        PincherSide = 0,
        LeadingEdgeSide = 1
    }
}
