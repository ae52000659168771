namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// DoNotMachine excludes a macro from machining.
    /// </summary>
    public enum MacroStatus {
        Normal,
        DoNotMachine,
        // States named by NormeLin.Plm's PartView (another version); own values (chosen).
        Deleted,
        Manual,
        // State that 116's Excel import (another version) gives the macros of a coped part; own value (chosen).
        Coping
    }
}
