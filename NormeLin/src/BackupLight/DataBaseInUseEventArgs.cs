using System;
namespace NormeLin.BackupLight
{
    /// <summary>
    /// Action de la base de données si en cours d'utilisation
    /// </summary>
    public enum DataBaseInUseAction
    {
        /// <summary>
        /// Refaire
        /// </summary>
        Retry,
        /// <summary>
        /// Annulé
        /// </summary>
        Cancel,
    }
    /// <summary>
    /// gère l'evenement relatif à l'utilisation de la base de données
    /// </summary>
    public delegate void DataBaseInUseEventHandler(object sender, DataBaseInUseEventArgs e);
}
