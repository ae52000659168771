namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// None is the zero default.
    /// </summary>
    public enum ToolProperty
    {
        [Attributes.TradKeyWord("Aucun")]
        None = 0,
        [Attributes.TradKeyWord("Helicoidal")]
        Helical = 1,
        [Attributes.TradKeyWord("Evasement")]
        Flare = 2,
        /// <summary>Hole tool flags of another version that NormeLin.Plm's WsHoleParamset_Factory filters on; no part gives their values, so they are chosen as the next free flags.</summary>
        Drilling = 4,
        Drilling_And_Countersinking = 8,
        // Other-version flag that Jalvavel.Solrozo.Base's SolrozoHelper (018) reads; chosen as the next free flag.
        ManualLoad = 16,
        // Flags the 3.10 (014) and 3.5 (190) Drafters read (a horizontal tool, a helical-milling tool); chosen as the
        // next free flags.
        Horizontal = 32,
        HMilling = 64,
        // The flag the 4.0.1 CAM wrapper (123) gives a custom (helical-milling prefixed) drill; chosen as the next free flag.
        Custom = 128
        ,
        // The flag the 4.0.2 CAM wrapper (135) reads for a two-axis compensated tool; chosen as the next free flag.
        TwoAxisCompensation = 256,
        // The flag the 4.1.2 R2 CAM wrapper (102) gives a countersink that cuts the hole to size; chosen as the next free flag.
        CutHoleSize = 512,
        // The flag the 4.1.2 R1 CAM wrapper (178) gives a helical-milling prefixed drilling tool; chosen as the next free flag.
        HISTORICAL_PRIORITY_CENTER = 1024,
        // The flag the 4.1.0 CAM wrapper (067) gives a helical-milling prefixed main drill; chosen as the next free flag.
        MainToolToCenterIt = 2048
    }
}
