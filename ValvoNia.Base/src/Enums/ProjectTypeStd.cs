namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// Default is zero, so it is what a value that was never set reads as.
    /// </summary>
    public enum ProjectTypeStd
    {
        [TradKeyWord("Defaut")]
        Default = 0,
        [TradKeyWord("Standard")]
        Standard = 1,
        [TradKeyWord("Catalogue")]
        Catalog = 2,
        [TradKeyWord("Sous-traitance")]
        SubContracting = 3,
        // Other-version names that NormeLin.Plm (030: Assembly_Row.cs, Part_Row.DeleteScribings.cs) reads; no part gives their values: chosen.
        ModelePiece = 4,
        V = 5,
        // Other-version members that NormeLin.Plm (Nestdet_Row, PlateNestingHelper) names; own values (chosen).
        ConsultationOnly = 6,
        VisionSP = 7,
        WS = 8,
        // Other-version member that NormeLin.Plm's GestionT names; own value (chosen).
        AnPlm = 9,
        // Other-version member that NormeLin.Plm's Drawing_Row tests (a template project); own value (chosen).
        TemplateProject = 10,
        // Other-version kinds 053's main shipping manager keeps out of its project check; own values (chosen).
        InternalExit = 11,
        Trace = 12,
        // Other-version kinds 053's base nesting manager sorts part and stock lines by (COM_STD); own values (chosen).
        Base = 13,
        Material = 14,
        Irump = 15,
        Bureau_d_études = 16,
        // Other-version project kinds the affair screen tests (detail and book-of-arc projects, project/supervision/base kinds, national shipbuilding); own values (chosen).
        Detail = 17,
        BookOfArc = 18,
        Project = 19,
        Supervision = 20,
        NationalShipbuilding = 21
    }
}
