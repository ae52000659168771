namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// The values are bits: PlasmaOxy is 1 + 2 = 3. All is 0 and does not match the other bits when
    /// masking.
    /// </summary>
    public enum WksCuttingTechno : ushort
    {
        [TradKeyWord("Oxycoupage")]
        Oxycutting = 2,
        [TradKeyWord("Plasma")]
        Plasma = 1,
        PlasmaOxy = (ushort)Plasma + (ushort)Oxycutting,
        All = 0,
        // Technologies of another version that NormeLin.Plm's WsCutParamset_Table compares kerf rows with; own values (chosen).
        Bimetal = 4,
        Cf = 5,
        // Other-version members that NormeLin.Plm's CamBuilder, LinearNesting and LinearAuto pieces name; own values (chosen).
        Unknown = 6,
        None = 7,
        Saw = 8,
        Laser = 9,
        FlameWater = 10,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Auto = 11,
        FastMarking = 12,
        LaserPlasma = 13,
        Nothing = 14,
        Precision = 16,
        Standard = 17,
        Undefined = 18,
        // Other-version member: the bar technology whose failed nesting check marks the bar BAR_PRC 2 (082's CheckNesting); own value (chosen).
        ProfileFixOnTable = 19,
    }
}
