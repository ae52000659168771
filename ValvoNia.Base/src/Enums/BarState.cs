namespace ValvoNia.Base.Enums;

public enum BarState
{
    /// <summary>Regular rods filed by CA</summary>
    Default = 0,

    T_In_I = 1,

    TrimCut = 2,
    GroupMacro = 3,
    // Other-version names that NormeLin.Plm (030: Cam3DNestBarRowManager.cs) reads; no part gives their values: chosen.
    Standard = 4,
    Virtual = 5,
    // Other-version member that NormeLin.Plm's CamBuilder names; own value (chosen).
    RejectedFullBar = 6,
    // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
    ApplyRemnant = 7,
    Barre = 8,
    Created = 9,
    CutWithTolerancePpRes = 10,
    CutWithToleranceRes = 11,
    CuttingComplete = 12,
    CuttingInProduction = 13,
    Decoupe = 14,
    EMPTY = 15,
    FREE = 16,
    Haunch = 17,
    LeadCut = 18,
    MacroMulti = 19,
    MacroOneSide = 20,
    Nested = 21,
    None = 22,
    Normal = 23,
    NotChanged = 24,
    OnlyTrimCut = 25,
    ToBeLaunched = 26,
    // Other-version members that NormeLin.Plm's Production and Analysis pieces name; own values (chosen).
    LaserCutManual = 28,
    Class = 29,
    // Other-version member that FabjobCreator (082) marks a web-split (T-splitting or haunch) bar with; own value (chosen).
    VeloMini = 30,
    // Other-version member: the bar state under which 053's base nesting manager keeps the bar workstation choice; own value (chosen).
    ProducedInRealTime = 31
}
