namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// DoNotMachine excludes a macro from machining.
    /// </summary>
    public enum MacroStatus {
        Normal,
        DoNotMachine
    }
}
