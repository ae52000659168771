namespace ValvoNia.UI
{
    /// <summary>
    /// Défini le type de modification de la police de caractères.
    /// </summary>
    public enum FontSizeMode
    {
        /// <summary>
        /// Modifier la police de caractères globalement.
        /// </summary>
        Global,

        /// <summary>
        /// Modifier la police de caractères pour un contrôle.
        /// </summary>
        Control
    }
}
