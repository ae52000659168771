namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// Null is -1, so the default 0 is Undefined rather than Null.
    /// </summary>
    public enum ContourProcess {
        Null = -1,

        Undefined,

        Oxycutting,

        Plasma,

        PlasmaHD,

        Milling,

        Notch,

        Shear
    }
}
