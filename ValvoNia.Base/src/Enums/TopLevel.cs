namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Contract is the zero default.
    /// </summary>
    public enum TopLevel
    {
        Contract = 0,
        Phase = 1,
        Mef = 2,
        /// <summary>Project budget and resources top level (NormeLin.Base LockManager, another version); no part gives its value.</summary>
        ProjectBudgetRessource = 3,
        /// <summary>Dimensions top level (NormeLin.Plm JobDetails_Row, another version); own value (chosen).</summary>
        Dimensions = 4,
        // Other-version names that NormeLin.Plm (030: Part.Factory.Part.cs) reads; no part gives their values: chosen.
        TopLevel = 5,
        // Other-version name that 141's copy dialogs (FrmAssemblyCopie, FrmPartCopie, FrmDrawingCopie) accept a selection under (no top level); own value (chosen).
        None = 6,
        // Other-version (Core.Base) top levels that 053's part-selection control (SelectionPart.OnStartOptimizeCutting) compares a dropped element's top level with; own values (chosen).
        Part = 7,
        Assembly = 8,
        // Other-version top level that 053's send-to-production screen builds its part element definition with; own value (chosen).
        Gantry = 9,
        // Other-version top level the affair screen never restores as its starting view (it falls back to the contract tab); own value (chosen).
        Production = 10
    }
}
