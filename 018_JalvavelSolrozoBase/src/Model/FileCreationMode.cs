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
    }
}
