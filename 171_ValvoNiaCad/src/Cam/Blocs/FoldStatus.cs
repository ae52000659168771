namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// DoNotMachine excludes a fold from machining.
    /// </summary>
    public enum FoldStatus {
        Normal,
        DoNotMachine
    }
}
