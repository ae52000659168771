namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Linéaire avec Jalvavel.CAD.Cam.Blocs.MacroCutType
    /// </summary>
    public enum MacroType {

        /// <summary>
        /// Macro Null
        /// </summary>
        Null = -1,

        /// <summary>
        /// Macro Inconnue
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Macro Oxycoupage
        /// </summary>
        Oxycutting = 1,

        /// <summary>
        /// Macro Plasma
        /// </summary>
        Plasma = 2,

        /// <summary>
        /// Macro Fraisage
        /// </summary>
        Milling = 3,

        /// <summary>
        /// Named by NormeLin.Base (MacroTechnologiesListExtensions: clears the process) and other parts of another version; own value.
        /// </summary>
        None = 4,
        // Other-version members that NormeLin.Plm (Nestdet_Row) names; own values (chosen).
        itUsiEnd = 5,
        itUsiHole = 6,
        itUsiMill = 7,
        itUsiRath = 8,
        // Frame and housing macros named by NormeLin.Plm's Part folders (PartTool_Factory, PartView, another version); own values (chosen).
        Cadre,
        Logement_Timide,
        Logement_Timide_Monte,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Laser = 12,
        Oxycut = 13,
        Saw = 14,
        // Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
        Drilling = 15,
        // Other-version members whose names 116's ZalmeTix export compares its part macros' names with; own values.
        MCRindustrie = 16, // chosen
        MCRindustrieD = 17, // chosen
    }
}
