namespace ElnoRa {

    /// <summary>
    /// The values 0 to 2 are explicit and so stay fixed.
    /// </summary>
    public enum AutoDocShareMode {
        ShareNone = 0,
        ShareTab = 1,
        ShareSite = 2
    }
}
