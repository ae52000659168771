namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// Normal = 0 is the default.
    /// </summary>
    public enum PathStatus {
        Normal = 0,
        DoNotMachine,
        // States named by NormeLin.Plm's Part folders (PartTool_Factory, PartView, another version); own values (chosen).
        Manual,
        Deleted,
        // Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
        ToDelete = 4,
    }
}
