namespace ElnoRa.ToolPath {
    /// <summary>
    /// Whether the info is an X value, a Y value or a distance.
    /// </summary>
    public enum ToolPathInfoType {
        X, Y, Distance,
        // Other-version kinds that 053's tool-path screen (FormToolPathManager) shows in its status line: the current
        // position, the rapid moves and the program time; own values (chosen).
        Current, Rapid, Time
    }
}
