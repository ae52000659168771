namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// DoNotMachine excludes a fold from machining.
    /// </summary>
    public enum FoldStatus {
        Normal,
        DoNotMachine,
        // State named by NormeLin.Plm's PartView (another version); own values (chosen).
        Selected
    }
}
