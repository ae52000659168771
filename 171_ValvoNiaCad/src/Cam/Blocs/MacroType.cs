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
    }
}
