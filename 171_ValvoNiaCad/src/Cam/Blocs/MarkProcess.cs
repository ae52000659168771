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

        DotMarking
    }
}
