namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Linéaire avec Jalvavel.CAD.Base.Enums.EPercageRef
    /// </summary>
    public enum PathProbe {

        /// <summary>
        /// NULL = -1
        /// </summary>
        Null = -1,

        /// <summary>
        /// HAUT = 2
        /// </summary>
        Haut = 2,

        /// <summary>
        /// MILIEU = 1
        /// </summary>
        Milieu = 1,

        /// <summary>
        /// BAS = 0
        /// </summary>
        Bas = 0,
    }
}
