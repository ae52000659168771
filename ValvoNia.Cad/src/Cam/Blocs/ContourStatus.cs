namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// DoNotMachine excludes a contour from machining.
    /// </summary>
    public enum ContourStatus {
        Normal,
        DoNotMachine,
        // Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
        ToDelete = 2,
    }
}
