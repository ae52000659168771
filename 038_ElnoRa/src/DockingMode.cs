namespace ElnoRa {
    /// <summary>
    /// Tells whether a panel is docked inside its host or outside it.
    /// </summary>
    public enum DockingMode {
        Internal,
        External
    }
}
