namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// The order differs from PathProbe: here Haut = 1 and Milieu = 2, while PathProbe has Haut = 2
    /// and Milieu = 1. Bas is 0 in both.
    /// </summary>
    public enum MacroRef {

        /// <summary>
        /// NULL = -1
        /// </summary>
        Null = -1,

        /// <summary>
        /// HAUT = 1
        /// </summary>
        Haut = 1,

        /// <summary>
        /// MILIEU = 2
        /// </summary>
        Milieu = 2,

        /// <summary>
        /// BAS = 0
        /// </summary>
        Bas = 0,
    }
}
