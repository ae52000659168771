namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Unknow is -1, so the zero default is Drilling rather than unknown.
    /// </summary>
    public enum ToolType
    {
        [Attributes.TradKeyWord("Inconnu")]
        Unknow = -1,
        [Attributes.TradKeyWord("Percage")]
        Drilling = 0,
        [Attributes.TradKeyWord("Poinconnage")]
        Punching = 1,
        [Attributes.TradKeyWord("Pointage")]
        Pointing = 2,
        [Attributes.TradKeyWord("Filetage")]
        Tapping = 3,
        /// <summary>
        /// The key "Evasement" is shared with ToolProperty.Flare.
        /// </summary>
        [Attributes.TradKeyWord("Evasement")]
        Countersink = 4,
        [Attributes.TradKeyWord("Ebavurage")]
        Deburring = 5,
        [Attributes.TradKeyWord("Fraisage")]
        Milling = 6,
        [Attributes.TradKeyWord("Scribing")]
        Scribing = 7,
        [Attributes.TradKeyWord("Coupe")]
        Cutting = 8,
        /// <summary>Named by the marking tool codes of Jalvavel.Solrozo.Base (SolrozoConstants) and the parts that read them.</summary>
        [Attributes.TradKeyWord("Marquage")]
        Marking = 9,
        // Other-version member that Jalvavel.Solrozo.Base's SolrozoHelper (018) reads; a value of its own (chosen).
        JollySide = 10,
        // Other-version names that NormeLin.Plm (030: PrivoVik3DPartHoleExtensions.cs) reads; no part gives their values: chosen.
        Countersetting = 11,
        MillingCutter = 12,
        Oxycutting = 13,
        RadialNibbling = 14,
        // Other-version members that NormeLin.Plm (NestDetViewTable, NestingExtensions) names; own values (chosen).
        New = 15,
        Reaming = 16,
        Sharpening = 17,
        Simple = 18,
        ThreadCutter = 19,
        Undefined = 20,
        Usinate = 21,
        // Other-version members that NormeLin.Plm's Production and Analysis pieces name; own values (chosen).
        ProfilePackaging = 24,
        CompositionPackaging = 25,
        // Other-version members that 082's DrillingPartTimeCalc (TimeCalculation) names; no part gives their values: chosen.
        DrillInThePunching = 26,
        PeckDrillInSlot = 27,
        PeckDrillInSlotFromTop = 28,
        PeckinDrill = 29,
        // The tool types the 3.10 (014) and 3.5 (190) Drafters name; values of their own (chosen).
        CutHole = 30,
        CombinedPunch = 31,
        CombinedMill = 32,
        Generic = 33,
        Consumable = 34,
        Brush = 35,
        // The names the 3.9 Drafter (148) gives tool types; values of their own (chosen).
        HoleMilling = 36,
        CutWaste = 37,
        CutChamfer = 38,
        MarkingPunch = 39,
        // The tool kind 116's Velsato export gives a tool that sets none (another version); own value (chosen).
        None = 40, // chosen
        // The tool kinds the 4.0.1 CAM wrapper (123) reads its tool lists by; own values (chosen).
        HandDrill = 41,
        Sawset = 42,
        SawScribe = 43,
        Saw = 44,
        NotIdentified = 45,
        // Other-version members that 053's MEF tooling screen (Production/FormToolingForMefManager) tells its operations by; own values (chosen).
        Chamfering = 46,
        RouterCutting = 47,
        GrooveCutting = 48,
        Contour = 49,
        // The tool kinds the 4.0.2 CAM wrapper (135) reads its tool lists by; own values (chosen).
        Bevel = 50,
        Mill = 51,
        Custom = 52,
        TubeMill = 53,
        // Other-version members that the 4.1.3 CAM wrapper (042) reads a machine's tools by; own values (chosen).
        NGRABBER = 54,
        EXTERNAL_MILLING_HEAD = 55,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Dummy,
        MultilineMilling,
        NotSet,
        Poinconneuse_HS,
        ProfileHole,
        Router,
        TapChipping,
        ThroughHoleLightFlanging,
        Tip,
        // The countersinks the 4.1.2 R2 CAM wrapper (102) tells apart besides the plain one; own values (chosen).
        MagnetCountersink,
        AirblowCountersink,
        // The drilling-milling tools the 4.1.2 R1 CAM wrapper (178) reads a machine's tools by; own value (chosen).
        DRILLING_MILLING,
        // The tool kinds the 4.1.0 CAM wrapper (067) reads a machine's tools by; own values (chosen).
        MainDrill,
        FixedTool,
        BendingTool,
        CircleMilling,
        DoubleCircleMilling,
        // Other-version members that 053's nesting preview (CurrentNestingPreview's tool tree) tells its tools by (the diameter-only
        // tools, and the punching cannon whose hole shape it reads); own values (chosen).
        IN,
        PrefRayon,
        Grabber,
        HighPressureWater,
        MagneticCrab,
        Canon,
    }
}
