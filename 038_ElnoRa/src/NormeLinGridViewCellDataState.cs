namespace ElnoRa {

    /// <summary>
    /// Edit state of a cell's data.
    /// </summary>
    public enum NormeLinGridViewCellDataState {
        DataReadOnly,
        DataFound,
        DataEditStandard,
        DataEditMandatory,
        DataView
    }
}
