namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Null is 0, and the four face layers follow in order from 1 to 4. Text and the remaining
    /// layers continue from 5, so a new face layer inserted before Text would renumber them all.
    /// PlateLayer has the same tail but starts it at 2.
    /// </summary>
    public enum ProfileLayer {

        /// <summary>
        /// NULL
        /// </summary>
        Null = 0,

        /// <summary>
        /// DESSIN D'AME
        /// </summary>
        Web,

        /// <summary>
        /// DESSIN D'AILE SUPERIEURE
        /// </summary>
        TopFlange,

        /// <summary>
        /// DESSIN D'AILE INFERIEURE
        /// </summary>
        BottomFlange,

        /// <summary>
        /// DESSIN D'AME ARRIERE
        /// </summary>
        BackWeb,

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
