namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// DoNotMachine excludes a contour from machining.
    /// </summary>
    public enum ContourStatus {
        Normal,
        DoNotMachine
    }
}
