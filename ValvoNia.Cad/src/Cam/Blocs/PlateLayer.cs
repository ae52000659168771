namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Null is 0. Each layer's value follows declaration order, so inserting a member shifts every
    /// later layer's number.
    /// </summary>
    public enum PlateLayer {

        /// <summary>
        /// NULL
        /// </summary>
        Null=0,

        /// <summary>
        /// DESSIN
        /// </summary>
        Web,

        /// <summary>
        /// TEXTE D'INFORMATION
        /// </summary>
        Text,

        /// <summary>
        /// TRAIT DE CONSTRUCTION
        /// </summary>
        Construction,

        /// <summary>
        /// ZONE DE PINCE
        /// </summary>
        Gripper,

        /// <summary>
        /// LIGNE DE GABARIT
        /// </summary>
        GaugeLine,

        /// <summary>
        /// LIGNE DE PLIAGE
        /// </summary>
        Bending,

        /// <summary>
        /// LIGNE DE TRACE
        /// </summary>
        Scribing,

        /// <summary>
        /// LIGNE DE CHAMPFREINAGE
        /// </summary>
        Pocketing
    }
}
