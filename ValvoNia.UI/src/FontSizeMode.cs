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
        Control,

        /// <summary>
        /// Named by the profile category editing control (another version); own value, handled as Control is not.
        /// </summary>
        Apply6Interval,

        /// <summary>
        /// Named by the profile category combo boxes (another version); own value, handled as Control is not.
        /// </summary>
        Relative,

        /// <summary>
        /// Named by 010's plate-nesting export options (another version); own value, handled as Control is not.
        /// </summary>
        Large,

        /// <summary>
        /// Named by 153's transmission export options (another version); own value, handled as Control is not.
        /// </summary>
        CanGrow,

        /// <summary>
        /// Named by 011's WA handling export options (another version); own value, handled as Control is not.
        /// </summary>
        Smallest,

        /// <summary>
        /// Named by 085's main window (another version); own value, handled as Control is not.
        /// </summary>
        AllWidth
    }
}
