namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// Normal = 0 is the default.
    /// </summary>
    public enum PathStatus {
        Normal = 0,
        DoNotMachine
    }
}
