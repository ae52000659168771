namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Undefined is 0, the default hole origin.
    /// </summary>
    public enum HoleType {

        Undefined,

        Manual,

        Macro,

        ScribingToPointing,

        Probing,

        LeadIn
    }
}
