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
        Locked,
        // Other-version members that NormeLin.Plm (PlateOffcut_Row, NestdetRow, NestBar_Row, WsBench_Row) names; own values (chosen).
        Default = 2,
        BeforeCreate = 3,
        New = 4,
        Success = 5,
        // Other-version member that NormeLin.Plm's Transmittal_Row reports once its action table is loaded; own value (chosen).
        Table = 6,
        // Other-version members that NormeLin.Plm's Part_Base_Row reports when its Cam3D manager is loaded and reloaded; own values (chosen).
        Loaded = 7,
        Reloaded = 8
    }
}
