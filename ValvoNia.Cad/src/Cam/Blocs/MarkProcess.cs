namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Null is -1, so the default 0 is Undefined.
    /// </summary>
    public enum MarkProcess {

        /// <summary>
        /// NULL
        /// </summary>
        Null = -1,

        Undefined,

        Punching,

        Scribing,

        Leadcut,

        Inkjet,

        DotMarking,
        // Other-version names that NormeLin.Plm (030: PrivoVik3DPartHoleExtensions.cs) reads; no part gives their values: chosen.
        Embossing = 6,
        Marking = 7,
        None = 8,
        Other = 9,
        Transfer = 10
    }
}
