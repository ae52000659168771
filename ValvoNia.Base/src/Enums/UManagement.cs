namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// FlangeDown is the zero default.
    /// </summary>
    public enum UManagement
    {
        [TradKeyWord("Ailes en bas")]
        FlangeDown = 0,
        [TradKeyWord("Ailes en haut")]
        FlangeUp = 1,
        // Other-version names that NormeLin.Plm (030: Cam3DNestBarRowManager.cs) reads; no part gives their values: chosen.
        FaceWeb = 2,
        // Other-version members that NormeLin.Plm (NestBar_Row) names; own value (chosen).
        Standard = 3,
        // Other-version members that NormeLin.Plm's LinearNesting and LinearAuto pieces name; own values (chosen).
        None = 4,
        Normal = 5,
        Classic = 6,
        NOMANAGEMENT = 7,
        MUNBY = 8,
        ForceHd = 9,
        ForceBd = 10,
        ComputeFirstFactoryLength = 11,
        UsingFirstFactoryLength = 12,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Centre = 13,
        Rotated = 14,
        Unknown = 15,
        // Other-version members that Jalvavel.Processes.Plm's MinosseNestingMacroChecking (082) reads a bar's U management as; own values (chosen).
        Null = 16,
        Nested = 17,
        // Other-version member by which Jalvavel.Interfaces.Plm's Telsazo export (116) places a CEN bar's U beyond; own value (chosen).
        Inertial = 18,
    }
}
