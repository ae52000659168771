namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Mode du fichier a creer
    /// </summary>
    public enum FileCreationMode
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Sauvegarde temporaire (configuration bornier manipulation
        /// </summary>
        Temporary = 1,

        /// <summary>
        /// Backup
        /// </summary>
        Backup = 2,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Definitive,
        Keep,
        New,
        SaveNewSubject,
        Working,
        // Other-version modes that 053's plate nesting manager gives its part creator (.AfterOpenAndNew Add for a new nesting,
        // .Cancel Cutting, .OnNestdetAdded WholeManager/WholeAuto/Auto); own values (chosen).
        Add = 380,
        Cutting = 381,
        WholeManager = 382,
        WholeAuto = 383,
        Auto = 384,
    }
}
