namespace ValvoNia.Base.Enums
{
    public enum CncPositionMacro
    {
        Unknow = 0,
        PincherSide = 1,
        LeadingEdgeSide = 2
    }
}
