namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// DoNotMachine excludes a hole from machining.
    /// </summary>
    public enum HoleStatus {
        Normal,
        DoNotMachine
    }
}
