namespace ElnoRa.ToolPath {
    /// <summary>
    /// Whether the info is an X value, a Y value or a distance.
    /// </summary>
    public enum ToolPathInfoType {
        X, Y, Distance
    }
}
