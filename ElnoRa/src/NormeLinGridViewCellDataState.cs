namespace ElnoRa {

    /// <summary>
    /// Edit state of a cell's data.
    /// </summary>
    public enum NormeLinGridViewCellDataState {
        DataReadOnly,
        DataFound,
        DataEditStandard,
        DataEditMandatory,
        DataView,
        // Another version's state of a selected cell, which 112's translation screen (FormTradManager) leaves unhighlighted; nothing in this version sets it (chosen).
        Selected
    }
}
