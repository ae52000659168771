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
        Backup = 2
    }
}
