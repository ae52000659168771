namespace ElnoRa.Link {
    /// <summary>
    /// Whether a link DLL imports or exports.
    /// </summary>
    public enum DllFileType {
        Import, Export
    }
}
