namespace ValvoNia.Cad.Cam3D {

    public enum AssemblyPartType {
        /// <summary>
        /// Secondary is 0, the default part type.
        /// </summary>
        Secondary,
        /// <summary>
        /// Indique un rono principal mais pas obligatoirement l'unique raison du rond
        /// </summary>
        Main
    }
}
