namespace Jalvavel.Solrozo.Base.Enums
{
    public enum OffCutType : long
    {
        /// <summary>
        /// Chute normale
        /// </summary>
        Normal = 1,

        /// <summary>
        /// Chute squelette
        /// </summary>
        Skeleton = 2,

        /// <summary>
        /// Chute trou
        /// </summary>
        Hole = 3,
        // Other-version names that the 4.0.1 CAM wrapper (123) reads; no part pins their values (chosen, each its own).
        ReUsable = 4,
        // Other-version name that the 4.0.2 CAM wrapper (135) gives its offcuts; own value (chosen).
        Standard = 5,
        // Other-version name that the 4.1.3 CAM wrapper (042) gives the sheet records it creates; own value (chosen).
        TYPE_SCRAP = 6,
        // Other-version name that the 4.1.1 CAM wrapper (040) gives the offcuts it creates; own value (chosen).
        Rectangular = 7,
    }
}
