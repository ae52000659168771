namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// PincherSide is the zero default.
    /// </summary>
    public enum SmallPartPosition
    {
        PincherSide = 0,
        LeadingEdgeSide = 1,
        // Other-version members that NormeLin.Plm's LinearNestingBarAuto names; own values (chosen).
        Front = 2,
        Back = 3,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Waste = 4,
    }
}
