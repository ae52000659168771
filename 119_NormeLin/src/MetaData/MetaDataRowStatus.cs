namespace NormeLin.MetaData
{
    /// <summary>
    /// Etat de verrouillage des métadonnées d'une ligne
    /// </summary>
    public enum MetaDataRowStatus
    {
        /// <summary>
        /// Déverrouillée
        /// </summary>
        Unlocked,
        /// <summary>
        /// Verrouillée
        /// </summary>
        Locked
    }
}
