namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// No is zero, so by default there is no split.
    /// </summary>
    public enum SplitT
    {
        No = 0,
        Length = 1,
        Leadcut = 2,
        // Other-version members that NormeLin.Plm's LinearNestingList names; own values (chosen).
        LongueurEgale = 3,
        Tupple = 4,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Half = 5,
        Regular = 6,
        // Other-version member: the regrouped bars whose T/I section 053's linear nesting manager skips; own value (chosen).
        Regroup = 420,
    }
}
